/*
 * Countdown singleton where the last instance to wake becomes Instance. While StartCount is set,
 * Count drops by frame time, and at zero or below it snaps to 0 and stops. For example, Count = 60
 * runs about a minute.
 */
using UnityEngine;

namespace FensaBex.TaldeTec.View {
    public class LoginCodeUpdate : MonoBehaviour {
        public static LoginCodeUpdate Instance { get; private set; }
        public float Count { get; set; }
        public bool StartCount { get; set; }

        private void Awake() {
            Instance = this;
        }

        private void Update() {
            if (StartCount) {
                if (Count > 0) {
                    Count -= Time.deltaTime;
                }
                else {
                    Count = 0;
                    StartCount = false;
                }
            }
        }
    }
}
