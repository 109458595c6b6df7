// Stand-in for EasyTouch's QuickDrag: the object follows a one-finger drag and reports it through its events.
// There is no picking here, so no drag starts.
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
    }
}
