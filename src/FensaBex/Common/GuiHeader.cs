using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// Title bar of a screen, made by GuiManager.CreateHeaderAsync. Expects GameObjectRef entries
    /// "Title" (a Text), "BackBtn", which closes the owner screen, and "Type01" and "Type02", the
    /// two looks of the bar.
    /// </summary>
    public class GuiHeader : MonoBehaviour
    {
        public enum HeaderType
        {
            Type01,
            Type02,
        }

        private BaseGui _owner;

        public bool HasBackBtn
        {
            get { return Refs["BackBtn"].activeSelf; }
            set { Refs["BackBtn"].SetActive(value); }
        }

        private GameObjectRef Refs
        {
            get { return GetComponent<GameObjectRef>(); }
        }

        public void Awake()
        {
            EventTriggerListener.Get(Refs["BackBtn"]).OnClick += Back_OnClick;
        }

        /// <summary>
        /// Shows only the look of the given type.
        /// </summary>
        public void Init(BaseGui owner, string title, HeaderType type = HeaderType.Type01)
        {
            _owner = owner;
            var refs = Refs;
            refs["Title"].GetComponent<Text>().text = title;
            refs["Type01"].SetActive(type == HeaderType.Type01);
            refs["Type02"].SetActive(type == HeaderType.Type02);
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(_owner);
        }
    }
}
