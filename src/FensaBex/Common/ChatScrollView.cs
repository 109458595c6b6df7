using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A chat list: each line is a copy of the Template child, drawn by InitItemCallBack with its index, newest
    /// at the bottom.
    /// </summary>
    public class ChatScrollView : MonoBehaviour
    {
        public GameObject Template;
        public ScrollRect ScrollRect;
        public Delegates.NotifierGoInt InitItemCallBack;

        private readonly List<GameObject> _items = new List<GameObject>();

        /// <summary>
        /// Drops the shown lines and shows the given ones.
        /// </summary>
        public void Init(List<string> lines)
        {
            _items.ForEach(Destroy);
            _items.Clear();
            lines.ForEach(Add);
        }

        public void Add(string line)
        {
            var item = Template != null ? Instantiate(Template, Template.transform.parent, false) : new GameObject(line);
            item.SetActive(true);
            _items.Add(item);
            InitItemCallBack?.Invoke(item, _items.Count - 1);
            if (ScrollRect != null)
            {
                ScrollRect.verticalNormalizedPosition = 0;
            }
        }
    }
}
