using System;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Plays the app's sounds by name and music files from the resource server, each on an
    /// AudioHelper of this object.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        private static AudioManager _instance;

        private readonly Dictionary<string, AudioHelper> _sounds = new Dictionary<string, AudioHelper>();
        private AudioHelper _music;

        public static AudioManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("AudioManager");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<AudioManager>();
                }

                return _instance;
            }
        }

        private void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// Plays a sound of the app's resources. Each name has its own helper, so StopAudio can
        /// end a looping one and a sound replayed restarts.
        /// </summary>
        public void PlayAudio(string audioName, bool loop = false)
        {
            AudioHelper helper;
            if (!_sounds.TryGetValue(audioName, out helper))
            {
                helper = gameObject.AddComponent<AudioHelper>();
                _sounds[audioName] = helper;
            }

            helper.PlayLoaded(ResourceService.Instance.LoadAudioClipAsync(audioName), loop, null);
        }

        public void StopAudio(string audioName)
        {
            AudioHelper helper;
            if (_sounds.TryGetValue(audioName, out helper))
            {
                helper.Stop();
            }
        }

        /// <summary>
        /// Plays a file of the resource server's Audio folder, once it has downloaded. With single
        /// it plays on the one shared music helper, replacing what that played; otherwise on a new
        /// helper that the caller keeps to pause and resume. Null when there is no file name.
        /// </summary>
        public AudioHelper PlayMusicServer(string fileName, bool loop, bool single = true, Action onEnd = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            AudioHelper helper;
            if (!single)
            {
                helper = gameObject.AddComponent<AudioHelper>();
            }
            else
            {
                helper = _music != null ? _music : (_music = gameObject.AddComponent<AudioHelper>());
            }

            helper.PlayLoaded(AssetCacheService.Instance.LoadAudioAssetFromServer(fileName), loop, onEnd);
            return helper;
        }
    }
}
