// Stand-in for EasyTouch's QuickDrag: the object follows a one-finger drag and reports it through its events.
// There is no picking here, so the host drives a drag with BeginDrag/DragTo/EndDrag (stand-in only).
using System;
using UnityEngine;
using UnityEngine.Events;

namespace HedgehogTeam.EasyTouch
{
    public class QuickDrag : MonoBehaviour
    {
        [Serializable] public class OnDragStart : UnityEvent<Gesture> { }
        [Serializable] public class OnDrag : UnityEvent<Gesture> { }
        [Serializable] public class OnDragEnd : UnityEvent<Gesture> { }

        public OnDragStart onDragStart = new OnDragStart();
        public OnDrag onDrag = new OnDrag();
        public OnDragEnd onDragEnd = new OnDragEnd();
        public bool enablePickOverUI;
        public bool isStopOncollisionEnter;

        Gesture gesture;

        /// <summary>A finger goes down on this object at a screen position; ignored while disabled.</summary>
        public void BeginDrag(Vector2 position, GameObject pickedUIElement = null)
        {
            if (!enabled) return;
            gesture = new Gesture { position = position, startPosition = position, pickedUIElement = pickedUIElement };
            onDragStart.Invoke(gesture);
        }

        /// <summary>The finger moves to a screen position; the object moves by the same amount.</summary>
        public void DragTo(Vector2 position)
        {
            if (!enabled || gesture == null) return;
            var delta = position - gesture.position;
            transform.position += new Vector3(delta.x, delta.y, 0);
            gesture.position = position;
            onDrag.Invoke(gesture);
        }

        public void EndDrag()
        {
            if (gesture == null) return;
            var last = gesture;
            gesture = null;
            onDragEnd.Invoke(last);
        }
    }
}
