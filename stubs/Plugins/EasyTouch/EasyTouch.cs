// Stand-in for EasyTouch's gesture data and static gesture events; nothing recognises gestures here, so the
// host raises them (Raise* are stand-in only).
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 position;
        public Vector2 startPosition;
        public float deltaPinch;
        /// <summary>The UI element under the finger, as the raiser gives it.</summary>
        public GameObject pickedUIElement;

        public GameObject GetCurrentFirstPickedUIElement(bool isTwoFinger = false) { return pickedUIElement; }
    }

    public static class EasyTouch
    {
        public delegate void GestureHandler(Gesture gesture);

        public static event GestureHandler On_Pinch;
        public static event GestureHandler On_PinchEnd;
        public static event GestureHandler On_TwistEnd;

        public static int GetTouchCount() { return Input.touchCount; }

        public static void RaisePinch(Gesture gesture) { if (On_Pinch != null) On_Pinch(gesture); }
        public static void RaisePinchEnd(Gesture gesture) { if (On_PinchEnd != null) On_PinchEnd(gesture); }
        public static void RaiseTwistEnd(Gesture gesture) { if (On_TwistEnd != null) On_TwistEnd(gesture); }
    }
}
