/*
 * Moves this ScrollRect's content every frame so it follows the content of a child ScrollRect. It
 * keeps the offset the two had when Init ran and clamps the vertical position to a range built
 * from three marker transforms. Nothing moves until Init has been called.
 */
namespace FensaBex.Common
{
    using UnityEngine;
    using UnityEngine.UI;

    public class NestedScrollRect : MonoBehaviour
    {
        #region [Inspector] show fields

        [SerializeField]
        private ScrollRect _childScrollRect;
        [SerializeField]
        private Transform _mainViewBottom;
        [SerializeField]
        private Transform _mainScrollTop;
        [SerializeField]
        private Transform _mainScrollBottom;

        #endregion

        #region [Private] private field

        private ScrollRect _myScrollRect;
        private Vector3 _scrollPosOffset;
        private Vector3 _mainScrollRange;
        private const float ChildTopSpace = 100;

        private bool _isInit = false;

        #endregion

        public void Init()
        {
            _myScrollRect = GetComponent<ScrollRect>();
            // This world-space offset is captured once, and LateUpdate adds it back so the two
            // contents keep this spacing.
            _scrollPosOffset = _myScrollRect.content.position - _childScrollRect.content.position;
            _mainScrollRange.x = _mainScrollTop.position.y;
            // The upper clamp limit is the view-bottom marker's y, raised by the height between
            // the scroll-top and scroll-bottom markers.
            _mainScrollRange.y = _mainViewBottom.position.y + (_mainScrollTop.position.y - _mainScrollBottom.position.y);
            _isInit = true;
        }

        private void LateUpdate()
        {
            if (!_isInit)
            {
                return;
            }

            var childPos = _childScrollRect.content.position + _scrollPosOffset;
            // The lower limit lets the content sit up to ChildTopSpace units below the top marker.
            childPos.y = Mathf.Clamp(childPos.y, _mainScrollRange.x - ChildTopSpace, _mainScrollRange.y);
            _myScrollRect.content.position = childPos;
        }
    }
}
