/*
 * Forwards EasyTouch pinch gestures to onScaleChange, unless NoPinch is set. It forwards a pinch
 * only when the first UI element picked under the gesture is this object or one of its children.
 * Pinch-end and twist-end events go to their callbacks for any target.
 */
using UnityEngine;
using System;
using HedgehogTeam.EasyTouch;

public class QtPinch : MonoBehaviour
{
    public bool NoPinch;
    public delegate void OnScaleChange(Gesture gesture);
    public OnScaleChange onScaleChange = null;
    public Action OnPinchEnd;
    public Action OnTwistEnd;

    public void Awake()
    {
        // These handlers are on static EasyTouch events, so OnDestroy removes them to stop calls
        // into a destroyed object.
        EasyTouch.On_Pinch += On_Pinch;
        EasyTouch.On_PinchEnd += On_PinchEnd;
        EasyTouch.On_TwistEnd += On_TwistEnd;
    }

    public void OnDestroy()
    {
        EasyTouch.On_Pinch -= On_Pinch;
        EasyTouch.On_PinchEnd -= On_PinchEnd;
        EasyTouch.On_TwistEnd -= On_TwistEnd;
    }

    void On_Pinch(Gesture gesture)
    {
        if (NoPinch)
            return;
        UnityEngine.GameObject recipient = gesture.GetCurrentFirstPickedUIElement(true);
        if (recipient == null) return;

        if (recipient == this.gameObject || recipient.transform.IsChildOf(this.transform))
        {
            if (onScaleChange != null)
                onScaleChange(gesture);
        }
    }

    void On_PinchEnd(Gesture gesture)
    {
        if (OnPinchEnd != null)
        {
            OnPinchEnd();
        }
    }

    void On_TwistEnd(Gesture gesture)
    {
        if (OnTwistEnd != null)
        {
            OnTwistEnd();
        }
    }
}
