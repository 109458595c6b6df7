// Stand-in for UnityEngine.Video: a VideoPlayer that keeps its settings and state but shows no video.
namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public enum VideoRenderMode { RenderTexture = 2, MaterialOverride = 3 }

    public enum VideoAspectRatio { FitInside = 3 }

    /// <summary>Prepare makes it prepared at once when its source is a URL that it has (a clip is never loaded). There
    /// are no frames: a video played reaches its end in the next frame.</summary>
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        public string url { get; set; }
        public VideoSource source { get; set; }
        public VideoRenderMode renderMode { get; set; }
        public VideoAspectRatio aspectRatio { get; set; }
        public RenderTexture targetTexture { get; set; }
        public Renderer targetMaterialRenderer { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public long frame { get { return 0; } }
        public ulong frameCount { get { return 0; } }
        public float frameRate { get { return 0; } }
        public double time { get { return 0; } }

        public void Prepare() { isPrepared = source == VideoSource.Url && !string.IsNullOrEmpty(url); }

        public void Play()
        {
            Prepare();
            if (!isPrepared) return;
            isPlaying = true;
            Host.Post(() =>
            {
                if (!isPlaying || this == null) return;
                isPlaying = false;
                loopPointReached?.Invoke(this);
            });
        }

        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; isPrepared = false; }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }
    }
}
