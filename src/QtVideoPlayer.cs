/*
 * Wraps a VideoPlayer with its own controls, found by name through a GameObjectRef: play and pause
 * buttons, a progress bar, current and total time labels, and a full-screen QtButton. LoadVideo
 * points the player at a server .mp4, prepares it in a coroutine and plays it on either the GUI
 * render texture or a mesh's material. SetUrl loads a resolved URL and leaves it paused. Update
 * keeps the time labels and progress bar in step. Play, pause and end are reported through
 * OnPlayerStateChanged, with OnPlayerEnd and OnPlayerFull as extra callbacks.
 */
using System;
using System.Collections;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

[RequireComponent(typeof(VideoPlayer))]
public class QtVideoPlayer : MonoBehaviour
{
    /// <summary>
    /// Uniform scale that is restored when leaving full-screen mode.
    /// </summary>
    [HideInInspector]
    public float Size = 1;

    //外部挂接的参数
    [SerializeField]
    public GameObject mVideoCanvas;
    [SerializeField]
    public Transform StartPos;     //正常video类型的位置。
    [SerializeField]
    public Transform StartFullPos; //全屏显示的开始位置。

    private Text mCurrentTime; //当前播放时间
    private QtButton mFullScreenBtn; //全部显示按钮
    private Text mMaxTime; //最长播放时间
    private GameObject mBg;
    private GameObject mPauseBtn;
    private GameObject mPlayMask;
    private Slider mProgressBar;
    /// <summary>
    /// Last state set by this class. LoadVideo uses it to decide whether a repeat call with the
    /// same URL can return early.
    /// </summary>
    private PlayerState _videoState;

    public VideoPlayer VideoPlayer { get; private set; }

    public event Action<PlayerState> OnPlayerStateChanged;

    /// <summary>
    /// 播放完成
    /// </summary>
    public Action OnPlayerEnd;

    /// <summary>
    /// 视频控制器是否全屏，true为全屏，false为正常
    /// </summary>
    public Action<bool> OnPlayerFull;

    /// <summary>
    /// 是否全屏
    /// </summary>
    private bool isFull = false;
    private DragObject dragOjbect;

    private void Awake()
    {
        Init();
    }

    public void Init()
    {
        VideoPlayer = GetComponent<VideoPlayer>();
        var gameObjectRef = GetComponent<GameObjectRef>();
        // Each lookup needs an entry of that exact name in the GameObjectRef on this object.
        mBg = gameObjectRef["Bg"];
        mPauseBtn = gameObjectRef["Pause"];
        mPlayMask = gameObjectRef["PlayMask"];
        mCurrentTime = gameObjectRef["CurrentTime"].GetComponent<Text>();
        mMaxTime = gameObjectRef["MaxTime"].GetComponent<Text>();
        mProgressBar = gameObjectRef["ProgressBar"].GetComponent<Slider>();
        mFullScreenBtn = gameObjectRef["FullScreen"].GetComponent<QtButton>();
        mFullScreenBtn.OnClick += FullScreenBtn_OnClick;
        EventTriggerListener.Get(mPauseBtn).OnClick += Pause_OnClick;
        EventTriggerListener.Get(gameObjectRef["PlayBtn"]).OnClick += Play_OnClick;
        mMaxTime.text = string.Empty;
        VideoPlayer.loopPointReached += HandleOnLoopPointReached;
        dragOjbect = gameObject.GetComponent<DragObject>();
    }

    void Start()
    {
        // Width and height are swapped to match the -90 degree rotation used in full-screen mode.
        mBg.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height, Screen.width);//设置背景尺寸
    }

    public void SetUrl(string url)
    {
        Release();
        VideoPlayer.source = VideoSource.Url;
        var videoPlayerUrl = ResourceService.Instance.GetVideoUrl(url);
        print("videoPlayerUrl= " + videoPlayerUrl);
        print("Set Video Player URL Start");
        VideoPlayer.url = videoPlayerUrl;
        print("Set Video Player URL End");
        mMaxTime.text = string.Empty;

        // This is a simulated click. The QtButton passes its state from before flipping it, and
        // while in full screen that state leads FullScreenBtn_OnClick into the normal layout.
        if (isFull)
        {
            mFullScreenBtn.OnPointerClick(null);
        }

        // The state is set to Playing only so the next check takes the pause path. A new URL
        // therefore always ends paused, with the play mask shown.
        _videoState = PlayerState.Playing;
        if (_videoState == PlayerState.Playing)
        {
            Pause_OnClick(null);
        }
    }


    /// <summary>
    /// 加载视频
    /// </summary>
    /// <param name="url">url地址</param>
    /// <param name="isOnGui">是否在Gui上播放</param>
    /// <param name="meshRenderer">视频播放对象的网格渲染器</param>
    public void LoadVideo(string url, bool isOnGui, MeshRenderer meshRenderer = null)
    {
        //如果目标渲染器存在，则关闭其渲染效果
        if (meshRenderer)
        {
            // The renderer stays hidden until SetVideo finds the new video prepared.
            meshRenderer.enabled = false;
        }
        VideoPlayer.source = VideoSource.Url;
        if (isOnGui)
        {
            mVideoCanvas.SetActive(true);
            VideoPlayer.renderMode = VideoRenderMode.RenderTexture;
            VideoPlayer.aspectRatio = VideoAspectRatio.FitInside;
        }
        else
        {
            mVideoCanvas.SetActive(false);
            VideoPlayer.renderMode = VideoRenderMode.MaterialOverride;
            VideoPlayer.targetMaterialRenderer = meshRenderer;
        }

        if (_videoState == PlayerState.Playing)
        {
            // For the same URL while already playing, it only re-shows the mesh and returns, so
            // the video is not restarted.
            if (VideoPlayer.url == UrlHelper.GetResourceSeverUrl() + "/Videos/" + url + ".mp4")
            {
                if (!isOnGui && meshRenderer)
                {
                    meshRenderer.enabled = true;
                }
                return;
            }
            VideoPlayer.url = UrlHelper.GetResourceSeverUrl() + "/Videos/" + url + ".mp4";
        }
        else
        {
            VideoPlayer.url = UrlHelper.GetResourceSeverUrl() + "/Videos/" + url + ".mp4";
        }
        mMaxTime.text = string.Empty;
        _videoState = PlayerState.Playing;
        StartCoroutine(SetVideo(meshRenderer));
    }

    IEnumerator SetVideo(MeshRenderer meshRenderer)
    {
        VideoPlayer.Prepare();
        //待视频装载完毕
        while (!VideoPlayer.isPrepared)
        {
            // Polls once per frame until the player reports it is prepared.
            yield return null;
        }
        if (VideoPlayer.url != null)
        {
            if (meshRenderer)
            {
                meshRenderer.enabled = true;
            }
            VideoPlayer.Play();
        }
    }

    public void Release()
    {
        VideoPlayer.targetTexture.Release();
    }

    public void Update()
    {
        if (VideoPlayer.isPlaying)
        {
            // The format shows only the minutes and seconds parts, so 3725 seconds displays as
            // 02:05.
            mCurrentTime.text = new TimeSpan(0, 0, (int)VideoPlayer.time).ToString("mm\\:ss");
            // Progress is the fraction of frames played, e.g. frame 150 of 600 gives 0.25.
            mProgressBar.value = VideoPlayer.frame / (float)VideoPlayer.frameCount;
        }
        // An empty label means the length is not known yet. SetUrl and LoadVideo clear it so it is
        // recomputed for each new video.
        if (string.IsNullOrEmpty(mMaxTime.text))
        {
            var length = GetVideoLength();
            if (length != null)
            {
                mMaxTime.text = new TimeSpan(0, 0, (int)length).ToString("mm\\:ss");
            }
        }
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public void Pause_OnClick(GameObject obj)
    {
        // Dragging is turned off while paused and back on by the play handlers.
        if (dragOjbect)
            dragOjbect.enabled = false;
        _videoState = PlayerState.Pause;
        VideoPlayer.Pause();
        mPlayMask.SetActive(true);
        mPauseBtn.gameObject.SetActive(false);
        if (OnPlayerStateChanged != null)
            OnPlayerStateChanged(PlayerState.Pause);
    }

    /// <summary>
    /// 继续播放
    /// </summary>
    public void Play_OnClick(GameObject obj)
    {
        _videoState = PlayerState.Playing;
        // Without a URL the state still becomes Playing, but the player, buttons and listeners are
        // left untouched.
        if (VideoPlayer.url == null)
        {
            return;
        }
        if (dragOjbect)
            dragOjbect.enabled = true;
        VideoPlayer.Play();
        mPlayMask.SetActive(false);
        mPauseBtn.gameObject.SetActive(true);
        if (OnPlayerStateChanged != null)
            OnPlayerStateChanged(PlayerState.Playing);
    }

    /// <summary>
    /// 再次继续播放
    /// </summary>
    public void Play_OnClickAgain(GameObject obj)
    {
        _videoState = PlayerState.Playing;
        if (VideoPlayer.url == null)
        {
            return;
        }
        if (dragOjbect)
            dragOjbect.enabled = true;
        VideoPlayer.Play();
        mPlayMask.SetActive(false);
        mPauseBtn.gameObject.SetActive(true);

        //继续播放
        if (OnPlayerStateChanged != null)
            OnPlayerStateChanged(PlayerState.Playing);
    }

    public void StartFullPlay()
    {
        // Both this method and ResetFullPlay toggle the full-screen button rather than set it, so
        // they only give the expected layout when called in pairs.
        mFullScreenBtn.OnPointerClick(null);
        Play_OnClick(null);
        VideoPlayer.Play();
    }

    public void ResetFullPlay()
    {
        mFullScreenBtn.OnPointerClick(null);
        Pause_OnClick(null);
        VideoPlayer.Pause();
    }

    public void StopPlay()
    {
        if (VideoPlayer != null)
        {
            VideoPlayer.Stop();
        }
        // Unlike the end-of-video handler, this raises no OnPlayerStateChanged event.
        _videoState = PlayerState.PlayEnd;
    }

    /// <summary>
    /// 播放完成处理
    /// </summary>
    private void HandleOnLoopPointReached(UnityEngine.Video.VideoPlayer source)
    {
        //播放到目标时间，清除状态后重设
        if (dragOjbect)
            dragOjbect.enabled = false;
        // _videoState becomes PlayEnd and the listeners hear PlayEnd.
        _videoState = PlayerState.PlayEnd;
        if (OnPlayerStateChanged != null)
            OnPlayerStateChanged(PlayerState.PlayEnd);
        // Runs after the state listeners, so they already see PlayEnd.
        if (OnPlayerEnd != null)
        {
            OnPlayerEnd();
        }
    }

    /// <summary>
    /// 正常和全屏模式
    /// </summary>
    private void FullScreenBtn_OnClick(GameObject go, bool isActive)
    {
        if (OnPlayerFull != null)
        {
            // Subscribers are told before the transform changes.
            OnPlayerFull(isActive);
        }
        //是否正常和全屏 true，全屏 false，正常
        if (isActive)
        {
            isFull = true;
            transform.position = StartFullPos.position;
            transform.localEulerAngles = new Vector3(0, 0, -90);
            // Full-screen scale is fixed and does not use Size.
            transform.localScale = new Vector3(1.778667f, 1.778667f, 1);
            mBg.SetActive(true);
        }
        else
        {
            isFull = false;
            transform.localEulerAngles = Vector3.zero;
            transform.localScale = Vector3.one * Size;
            transform.position = StartPos.position;
            mBg.SetActive(false);
        }
    }

    //获取视频长度
    private float? GetVideoLength()
    {
        // While either value is zero the length is unknown, and null keeps the label empty so
        // Update tries again next frame. For example, 1800 frames at 30 fps gives 60 seconds,
        // shown as 01:00.
        if (VideoPlayer.frameCount == 0 || VideoPlayer.frameRate == 0f)
        {
            return null;
        }
        var length = (float)VideoPlayer.frameCount / VideoPlayer.frameRate;
        return length;
    }
}
