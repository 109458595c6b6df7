using System;
using System.Threading.Tasks;
using TaldeTec;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Plays one clip at a time on an AudioSource of its own, reports progress each frame and
    /// calls the end callback when the clip has played out (not on Pause or Stop).
    /// </summary>
    public class AudioHelper : MonoBehaviour
    {
        /// <summary>
        /// Gets the played fraction, 0 to 1, every frame while playing.
        /// </summary>
        public Action<float> ProgressCallback;

        private AudioSource _source;
        private Action _onEnd;
        private bool _started;
        private bool _loading;
        private int _loads;

        public bool IsPause { get; private set; }

        public bool IsPlaying
        {
            get { return Source.isPlaying; }
        }

        /// <summary>
        /// Seconds into the clip.
        /// </summary>
        public float Time
        {
            get { return Source.time; }
        }

        public bool IsMute
        {
            get { return Source.mute; }
            set { Source.mute = value; }
        }

        private AudioSource Source
        {
            get { return _source != null ? _source : (_source = gameObject.AddComponent<AudioSource>()); }
        }

        /// <summary>
        /// Plays clip from the start; a null clip counts as ended at the next frame.
        /// </summary>
        public void Play(AudioClip clip, bool loop, Action onEnd)
        {
            Cancel();
            Source.clip = clip;
            Source.loop = loop;
            Source.Play();
            _onEnd = onEnd;
            _started = true;
        }

        /// <summary>
        /// Loads the named clip from the app's resources and plays it once.
        /// </summary>
        public void PlayAsync(string clipName)
        {
            PlayLoaded(ResourceService.Instance.LoadAudioClipAsync(clipName), false, null);
        }

        /// <summary>
        /// Resumes after Pause; otherwise plays the last clip again from the start. While a clip
        /// is still loading it only takes the new end callback.
        /// </summary>
        public void PlayAtferPause(Action onEnd)
        {
            if (_loading)
            {
                _onEnd = onEnd;
            }
            else if (IsPause)
            {
                Source.UnPause();
                IsPause = false;
                _onEnd = onEnd;
            }
            else
            {
                Play(Source.clip, Source.loop, onEnd);
            }
        }

        public void Pause()
        {
            var pause = IsPlaying || IsPause;
            Cancel();
            if (pause)
            {
                Source.Pause();
                IsPause = true;
            }
        }

        public void Stop()
        {
            Cancel();
            Source.Stop();
            _started = false;
        }

        /// <summary>
        /// Plays the clip when loading ends, unless Play, Pause or Stop came first.
        /// </summary>
        internal async void PlayLoaded(Task<AudioClip> loading, bool loop, Action onEnd)
        {
            Cancel();
            var load = _loads;
            _loading = true;
            _onEnd = onEnd;
            var clip = await loading;
            if (load == _loads)
            {
                Play(clip, loop, _onEnd);
            }
        }

        private void Cancel()
        {
            _loads++;
            _loading = false;
            IsPause = false;
        }

        private void Update()
        {
            if (!_started || IsPause)
            {
                return;
            }

            if (Source.isPlaying)
            {
                if (ProgressCallback != null && Source.clip != null && Source.clip.length > 0)
                {
                    ProgressCallback(Source.time / Source.clip.length);
                }

                return;
            }

            _started = false;
            if (_onEnd != null)
            {
                _onEnd();
            }
        }
    }
}
