// Stand-in for UnityEngine.UI.ScrollRect: a stored scroll position that raises onValueChanged; no physics.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted, Elastic }

        public class ScrollRectEvent : UnityEvent<Vector2> { }

        Vector2 _position = new Vector2(0, 1);

        public RectTransform content { get; set; }
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        /// <summary>(0, 1) is the top left; raises onValueChanged only when the position changes.</summary>
        public Vector2 normalizedPosition
        {
            get { return _position; }
            // Only the stored value changes here, and content is never moved. Unity's setter moves
            // content to match.
            set
            {
                if (_position == value) return;
                _position = value;
                onValueChanged.Invoke(value);
            }
        }

        public float verticalNormalizedPosition
        {
            get { return _position.y; }
            set { normalizedPosition = new Vector2(_position.x, value); }
        }

        public void StopMovement() { velocity = Vector2.zero; }

        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
