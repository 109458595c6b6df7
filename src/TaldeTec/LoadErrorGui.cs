using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The start screen's notice that loading takes too long; its "Retry" button hides it and runs the action set.
    /// </summary>
    public class LoadErrorGui : MonoBehaviour
    {
        private Action _retryAction;

        private void Awake()
        {
            EventTriggerListener.Get(GetComponent<GameObjectRef>()["Retry"]).OnClick += Retry_OnClick;
        }

        public void SetAction(Action action)
        {
            _retryAction = action;
        }

        public void ShowThis()
        {
            gameObject.SetActive(true);
        }

        private void Retry_OnClick(GameObject obj)
        {
            gameObject.SetActive(false);
            _retryAction?.Invoke();
        }
    }
}
