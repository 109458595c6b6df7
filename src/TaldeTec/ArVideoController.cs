/*
 * Streams a named MP4 from the resource server onto one of two mesh canvases placed in front of
 * the scan camera, and tracks its preparation. LoadAndPlayVideo picks the canvas, sets the URL,
 * prepares and calls StartPlay, which places both canvases and starts the WaitVideo coroutine. The
 * canvas object is shown and audio unmuted only once isPrepared is true. _isStartPlay is shared by
 * the delayed callback, FixedUpdate and ResetPrepare: OnPrepared(true) fires only if the video is
 * still unprepared when the Tools.Delay(1) callback runs, and OnPrepared(false) fires once it is
 * prepared or stopped. Reaching the clip end runs Stop, then OnPlayEnd.
 */
using System;
using System.Collections;
using DG.Tweening;
using FensaBex.Common;

using UnityEngine;
using UnityEngine.Video;

namespace TaldeTec
{
public class ArVideoController : MonoBehaviour
{
    [SerializeField]
    private VideoPlayer _videoPlayer;
    public Transform ArVideoPos;
    public GameObject PointVideoCanvas;
    public GameObject PointVideoCanvas2;
    private GameObject ExploreEventRoot;
    public Action OnPlayEnd;
    public Action<bool> OnPrepared;
    private DragObjectRorate DragObjectRorate;
    private AudioHelper audioHelper;
    [SerializeField]
    private float _refreshPreparedTime = 1;

    /// <summary>
    /// Assigned in Awake, so it refers to the last instance that woke.
    /// </summary>
    public static ArVideoController Instance { get; private set; }

    public bool IsPlaying { get; private set; }

    public event Action OnPlayStart;

    /// <summary>
    /// Needs a scene object named ExploreEventRoot; the audio helper is taken from it, or added to
    /// this object when it has none.
    /// </summary>
    public void Awake()
    {
        Instance = this;
        _videoPlayer.source = VideoSource.VideoClip;
        _videoPlayer.loopPointReached += HandleOnLoopPointReached;
        ExploreEventRoot = GameObject.Find("ExploreEventRoot");
        audioHelper = ExploreEventRoot.GetComponent<AudioHelper>();

        if (audioHelper == null)
        {
            audioHelper = gameObject.AddComponent<AudioHelper>();
        }
    }

    /// <summary>
    /// True from LoadAndPlayVideo until preparation or Stop clears it, whichever comes first.
    /// </summary>
    private bool _isStartPlay;
    private void HandleOnLoopPointReached(VideoPlayer source)
    {
        // Stop runs first so IsPlaying is false and the canvas is hidden by the time OnPlayEnd
        // handlers run.
        Stop();
        if (OnPlayEnd != null)
            OnPlayEnd();
    }

    public void LoadAndPlayVideo(string name, float scale = 1)
    {
        _isStartPlay = true;
        // A flag still set when this callback runs means the video is not yet prepared, so
        // listeners get true.
        Tools.Delay(1, () =>
        {
            if (_isStartPlay)
            {
                if (OnPrepared != null)
                    OnPrepared(_isStartPlay);
            }
        });
        _videoPlayer.targetMaterialRenderer.enabled = false;

        // Only the name "ArMv" uses the second canvas, whose extra "ArMvAudio" clip plays through
        // the audio helper while that canvas is active.
        if (name == "ArMv")
        {
            ChangeVideoCanvas(PointVideoCanvas2);
        }
        else
        {
            ChangeVideoCanvas(PointVideoCanvas);
        }

        _videoPlayer.enabled = true;
        // The source is set to Url, so the player uses the URL assigned below.
        _videoPlayer.source = VideoSource.Url;
        _videoPlayer.SetTargetAudioSource(0, gameObject.GetComponent<AudioSource>());
        // For example, the name "Intro" gives the server base URL followed by /Videos/Intro.mp4.
        _videoPlayer.url = UrlHelper.GetResourceSeverUrl() + "/Videos/" + name + ".mp4";

        _videoPlayer.targetMaterialRenderer.enabled = true;
        _videoPlayer.Prepare();
        // The drag component comes from the canvas just chosen in ChangeVideoCanvas, and is null
        // when that canvas has none.
        if (DragObjectRorate != null)
        {
            DragObjectRorate.enabled = true;
            DragObjectRorate.cam = CameraHelper.Instance.ScanCamera;
        }

        StartPlay(scale);
    }

    public void FixedUpdate()
    {
        if (_videoPlayer != null)
        {
            // Polled each fixed step; clearing the flag before notifying makes this report false
            // only once per load.
            if (_isStartPlay && _videoPlayer.isPrepared)
            {
                _isStartPlay = false;
                if (OnPrepared != null)
                    OnPrepared(_isStartPlay);
            }
        }
    }

    private void ResetPrepare()
    {
        if (_isStartPlay)
        {
            _isStartPlay = false;
            if (OnPrepared != null)
                OnPrepared(_isStartPlay);

        }
    }

    public void ChangeVideoCanvas(GameObject videoCanvas)
    {
        // The canvas must have a parent, since the parent's name is printed.
        print("ChangeVideoCanvas = " + videoCanvas.transform.parent.name);
        _videoPlayer.targetMaterialRenderer = videoCanvas.GetComponent<MeshRenderer>();
        DragObjectRorate = GetDrag();
    }

    public void Stop()
    {
        // Canvas-two audio is stopped before the target canvas object is hidden below, because the
        // stop helper skips inactive canvases.
        StopVideoCanvas2Audio();
        _videoPlayer.Stop();
        ResetPrepare();
		IsPlaying = false;

		// Stays muted until WaitShowVideo unmutes it after the next preparation.
		audioHelper.IsMute = true;

		_videoPlayer.targetMaterialRenderer.gameObject.SetActive(false); 
    }

    public void Pause()
    {
        if (DragObjectRorate != null)
            DragObjectRorate.enabled = false;
        _videoPlayer.Pause();
        PauseVideoCanvas2Audio();
        IsPlaying = false;
    }

    public void Play()
    {
        _videoPlayer.Play();
        IsPlaying = true;
        if (DragObjectRorate != null)
            DragObjectRorate.enabled = true;
        // Runs after IsPlaying is set, since PlayVideoCanvas2Audio returns early while it is
        // false.
        PlayVideoCanvas2Audio();
    }

    private void StartPlay(float scale = 1)
    {
        _videoPlayer.Play();
        IsPlaying = true;
        var cam = CameraHelper.Instance.ScanCamera;
        SetPointVideoCanvas(cam, scale);
        SetPointVideoCanvas2(cam);
        StartCoroutine(WaitVideo());
        if (OnPlayStart != null)
            OnPlayStart();
    }

    private void SetPointVideoCanvas(Camera cam, float scale = 1)
    {
        // Parenting to the camera places the canvas at a fixed camera-space offset; reparenting
        // keeps that world pose, so the canvas stays put as the camera moves. A scale of 0.5 gives
        // a local scale of (0.5, 2, 1).
        PointVideoCanvas.transform.SetParent(cam.transform);
        PointVideoCanvas.transform.localPosition = new Vector3(0.008f, -1f, 2.2f);
        PointVideoCanvas.transform.localRotation = Quaternion.identity;
        PointVideoCanvas.transform.localScale = new Vector3(scale, 4f * scale, 1);
        PointVideoCanvas.transform.SetParent(ExploreEventRoot.transform);
        PointVideoCanvas.transform.rotation = cam.transform.rotation;
    }

    /// <summary>
    /// Unlike the first canvas, this one ignores the scale argument.
    /// </summary>
    private void SetPointVideoCanvas2(Camera cam)
    {
        PointVideoCanvas2.transform.SetParent(cam.transform);
        PointVideoCanvas2.transform.localPosition = new Vector3(0.008f, -0.7f, 1.9f);
        PointVideoCanvas2.transform.localRotation = Quaternion.identity;
        PointVideoCanvas2.transform.localScale = new Vector3(1, 2.68f, 1);
        PointVideoCanvas2.transform.SetParent(ExploreEventRoot.transform);
        PointVideoCanvas2.transform.rotation = cam.transform.rotation;
    }

    private void WaitShowVideo()
    {
        _videoPlayer.targetMaterialRenderer.gameObject.SetActive(true);
		audioHelper.IsMute = false;
        PlayVideoCanvas2Audio();
    }

    #region PointCanvas2
    private void PlayVideoCanvas2Audio()
    {
        // Also called from WaitShowVideo, so if the video is paused before preparation finishes,
        // the extra clip does not start.
        if (!IsPlaying)
            return;

        if (PointVideoCanvas2 != null && PointVideoCanvas2.activeSelf)
        {
            audioHelper.PlayAsync("ArMvAudio");
        }
    }

    private void PauseVideoCanvas2Audio()
    {
        if (PointVideoCanvas2 != null && PointVideoCanvas2.activeSelf)
        {
            audioHelper.Pause();
        }
    }
    private void StopVideoCanvas2Audio()
    {
        if (PointVideoCanvas2 != null && PointVideoCanvas2.activeSelf)
        {
            audioHelper.Stop();
        }
    }
    #endregion
    private IEnumerator WaitVideo()
    {
        yield return new WaitUntil(() =>
        {
            return Prepared();
        });

        // One extra frame passes after preparation before the canvas is shown.
        yield return 0;

        WaitShowVideo();
    }

    private bool Prepared()
    {
        return _videoPlayer.isPrepared;
    }

    private DragObjectRorate GetDrag()
    {
        if (_videoPlayer.targetMaterialRenderer != null)
        {
            return _videoPlayer.targetMaterialRenderer.gameObject.GetComponent<DragObjectRorate>();
        }
        return null;
    }
}
}
