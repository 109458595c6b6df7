using System.Collections.Generic;
using FensaBex.Common.Delegates;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A recycling vertical list on a ScrollRect. The first child of the content is the row
    /// template; only the rows in view exist as clones of it, and a row that scrolls out is reused
    /// for the next one that scrolls in. SetItemCallBack draws a row for its index, and
    /// SetOnClickBack reports a tapped row with its index.
    /// </summary>
    public class TableView : MonoBehaviour
    {
        public ScrollRect scrollRect;
        public RectTransform content;
        public NotifierGoInt SetItemCallBack;
        public NotifierGoInt SetOnClickBack;

        private GameObject _template;
        private Vector2 _origin;
        private float _itemHeight;
        private int _count;
        private float _shownAt;
        private readonly List<GameObject> _items = new List<GameObject>();
        private readonly Dictionary<int, GameObject> _shown = new Dictionary<int, GameObject>();
        private readonly Dictionary<GameObject, int> _indexOf = new Dictionary<GameObject, int>();

        /// <summary>
        /// Call once, after setting the callbacks; later data goes through ReLoad.
        /// </summary>
        public void InitList(int count = 0)
        {
            if (scrollRect == null)
            {
                scrollRect = GetComponent<ScrollRect>();
            }

            if (content == null)
            {
                content = scrollRect.content;
            }

            _template = content.GetChild(0).gameObject;
            var rect = _template.GetComponent<RectTransform>();
            _origin = rect.anchoredPosition;
            _itemHeight = Mathf.Max(1f, rect.rect.height);
            _template.SetActive(false);
            ReLoad(count);
        }

        /// <summary>
        /// Sets the row count and redraws the rows in view, as rows may have gone in anywhere;
        /// resetPos first scrolls back to the top. With redraw false, only rows that come into
        /// view are drawn.
        /// </summary>
        public void ReLoad(int count, bool resetPos = true, bool redraw = true)
        {
            _count = count;
            content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, count * _itemHeight);
            if (resetPos)
            {
                scrollRect.StopMovement();
                scrollRect.verticalNormalizedPosition = 1;
            }

            Layout(resetPos || redraw);
        }

        /// <summary>
        /// Every row object made so far, shown or not.
        /// </summary>
        public IEnumerable<GameObject> GetAllItem()
        {
            return _items;
        }

        private void Update()
        {
            if (_template != null && scrollRect.verticalNormalizedPosition != _shownAt)
            {
                Layout(false);
            }
        }

        private void Layout(bool redraw)
        {
            _shownAt = scrollRect.verticalNormalizedPosition;
            var viewHeight = GetComponent<RectTransform>().rect.height;
            var scrolled = (1 - scrollRect.verticalNormalizedPosition) * Mathf.Max(0, _count * _itemHeight - viewHeight);
            var first = Mathf.Max(0, Mathf.FloorToInt(scrolled / _itemHeight));
            var last = Mathf.Min(_count - 1, Mathf.FloorToInt((scrolled + viewHeight) / _itemHeight));

            foreach (var index in new List<int>(_shown.Keys))
            {
                if (index < first || index > last)
                {
                    _shown[index].SetActive(false);
                    _shown.Remove(index);
                }
            }

            for (var i = first; i <= last; i++)
            {
                GameObject item;
                var fresh = !_shown.TryGetValue(i, out item);
                if (fresh)
                {
                    item = FreeItem();
                    _shown[i] = item;
                    _indexOf[item] = i;
                    item.GetComponent<RectTransform>().anchoredPosition = _origin - new Vector2(0, i * _itemHeight);
                }

                // Callers may have hidden the rows (GetAllItem) while closing.
                item.SetActive(true);
                if ((fresh || redraw) && SetItemCallBack != null)
                {
                    SetItemCallBack(item, i);
                }
            }
        }

        private GameObject FreeItem()
        {
            foreach (var item in _items)
            {
                if (!_shown.ContainsValue(item))
                {
                    return item;
                }
            }

            var clone = Instantiate(_template, content);
            EventTriggerListener.Get(clone).OnClick += go =>
            {
                if (SetOnClickBack != null)
                {
                    SetOnClickBack(go, _indexOf[go]);
                }
            };
            _items.Add(clone);
            return clone;
        }
    }
}
