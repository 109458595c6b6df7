// Stand-in for UnityEngine's AudioClip and AudioSource: nothing sounds; a source plays for the clip's length on the frame clock.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }

        /// <summary>Seconds of sound in a RIFF/WAVE file, 0 when the bytes are something else.</summary>
        internal static float WavLength(byte[] data)
        {
            if (data.Length < 12 || Tag(data, 0) != "RIFF" || Tag(data, 8) != "WAVE") return 0;
            var byteRate = 0;
            var at = 12;
            while (at + 8 <= data.Length)
            {
                var tag = Tag(data, at);
                var size = BitConverter.ToInt32(data, at + 4);
                if (tag == "fmt " && at + 20 <= data.Length) byteRate = BitConverter.ToInt32(data, at + 16);
                if (tag == "data") return byteRate > 0 ? (float)size / byteRate : 0;
                if (size < 0 || size > data.Length) break;
                at += 8 + size + (size & 1);
            }
            return 0;
        }

        static string Tag(byte[] data, int at) { return System.Text.Encoding.ASCII.GetString(data, at, 4); }
    }

    public class AudioSource : Behaviour
    {
        bool _playing;
        float _startedAt;
        float _pausedAt = -1;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }

        float Elapsed { get { return _pausedAt >= 0 ? _pausedAt : Time.time - _startedAt; } }
        bool Running { get { return _playing && (loop || (clip != null && Elapsed < clip.length)); } }

        /// <summary>Seconds into the clip; 0 once it has ended or stopped.</summary>
        public float time
        {
            get { return !Running ? 0 : loop && clip != null && clip.length > 0 ? Elapsed % clip.length : Elapsed; }
        }

        /// <summary>True from Play until the clip's length has passed (forever when looping), false while paused.</summary>
        public bool isPlaying { get { return Running && _pausedAt < 0; } }

        public void Play()
        {
            _playing = true;
            _startedAt = Time.time;
            _pausedAt = -1;
        }

        public void Pause()
        {
            if (_playing && _pausedAt < 0) _pausedAt = Time.time - _startedAt;
        }

        public void UnPause()
        {
            if (_pausedAt < 0) return;
            _startedAt = Time.time - _pausedAt;
            _pausedAt = -1;
        }

        public void Stop() { _playing = false; _pausedAt = -1; }
    }
}
