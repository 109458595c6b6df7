using FensaBex.Common.Delegates;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// A component timer ticked by its own Update while enabled and playing: every interval
    /// seconds it counts one tick and raises onTimer. It stops by itself after repeatCount ticks;
    /// a repeatCount of 0 or less repeats until stopped. TimerService pools these.
    /// </summary>
    public class Timer : MonoBehaviour
    {
        public event Notifier onTimer;
        public float interval;
        public int repeatCount;
        public int count;

        private bool _playing;
        private float _elapsed;

        public void Play()
        {
            _playing = true;
        }

        /// <summary>
        /// Pauses; the elapsed time and count are kept for the next Play.
        /// </summary>
        public void Stop()
        {
            _playing = false;
        }

        public void Reset()
        {
            _elapsed = 0;
            count = 0;
        }

        public void ClearNotifiers()
        {
            onTimer = null;
        }

        public void Dispose()
        {
            Stop();
            ClearNotifiers();
        }

        private void Update()
        {
            if (!_playing)
            {
                return;
            }

            _elapsed += Time.deltaTime;
            // A handler may stop, reset or return the timer, so each tick re-checks _playing.
            while (_playing && _elapsed >= interval)
            {
                _elapsed = interval > 0 ? _elapsed - interval : 0;
                count++;
                if (repeatCount > 0 && count >= repeatCount)
                {
                    _playing = false;
                }

                if (onTimer != null)
                {
                    onTimer();
                }

                // Without a positive interval the timer ticks once per frame.
                if (interval <= 0)
                {
                    break;
                }
            }
        }
    }
}
