/*
 * Forwards Refresh button clicks to one callback set by SetRefreshCallback. A later call replaces
 * the earlier callback, and a click with no callback does nothing.
 */
using FensaBex.Common;
using UnityEngine;

namespace FensaBex.TaldeTec.View {
  
    public class LoadingResGui : MonoBehaviour {
        private System.Action mCallback;

        [SerializeField]
        private GameObject mRefreshBtn;

        [HideInInspector]
        public GameObject RefreshGuiGo;

        private void Awake() {
            EventTriggerListener.Get(mRefreshBtn).OnClick += Refresh_Onclick;
        }

        public void SetRefreshCallback(System.Action action) {
            mCallback = action;
        }

        private void Refresh_Onclick(GameObject obj) {
            mCallback?.Invoke();
        }
    }
}
