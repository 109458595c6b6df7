/*
 * Logout confirmation panel. Arrow logs out, hides the panel, releases every GUI and then opens
 * the user center. Close only hides the panel.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;

namespace FensaBex.TaldeTec.View {
    public class LogoutGui : MonoBehaviour {
        public void Awake() {
            var uiRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(uiRef["Arrow"]).OnClick += StartBtn_OnClick;
            EventTriggerListener.Get(uiRef["Close"]).OnClick += CancelBtn_OnClick;
        }

        private void StartBtn_OnClick(GameObject obj) {
            UserService.Instance.Logout();
            gameObject.SetActive(false);
            // Releases everything before opening UserCenterGui, so the newly opened view is not
            // released along with the rest.
            GuiManager.Instance.ReleaseAllGui();
            GuiManager.Instance.Open<UserCenterGui>();
        }

        private void CancelBtn_OnClick(GameObject obj) {
            gameObject.SetActive(false);
        }
    }
}
