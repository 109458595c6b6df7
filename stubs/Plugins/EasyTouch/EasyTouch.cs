// Stand-in for EasyTouch's gesture data and static gesture events; nothing recognises gestures here, so the
// events never fire.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 position;
        public Vector2 startPosition;
        public float deltaPinch;
        /// <summary>The UI element under the finger.</summary>
        public GameObject pickedUIElement;

        public GameObject GetCurrentFirstPickedUIElement(bool isTwoFinger = false) { return pickedUIElement; }
    }

    public static class EasyTouch
    {
        public delegate void GestureHandler(Gesture gesture);

        public static event GestureHandler On_Pinch { add { } remove { } }
        public static event GestureHandler On_PinchEnd { add { } remove { } }
        public static event GestureHandler On_TwistEnd { add { } remove { } }

        public static int GetTouchCount() { return Input.touchCount; }
    }
}
