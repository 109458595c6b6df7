/*
 * Runs an AR sand-table scan page. Open turns on camera scanning when access is granted, and
 * ImageFound, fed by ImageTargetsHelp, looks up the recognised image name in place data loaded at
 * Init. A match hides the scan view, fills the introduction panel and shows it after
 * Tools.Delay(0.3f). _isScaning gates recognition: it is false while help or an introduction is
 * open, and set true when either closes. The music button plays, pauses and resumes the place
 * audio through an AudioHelper from AudioManager and draws progress into a fill image; closing the
 * introduction stops and resets it.
 */
using System.Collections.Generic;
using Assets.Code.Common;
using Assets.Code.Common.SimpleClasses;
using DG.Tweening;

using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SandTableGui : BaseGui
    {
        private GameObject _lockPermission;
        private GameObject _usingHelp;
        private bool _isScaning;
        private RectTransform _scanLine;
        private Vector3 _linePos;
        private GameObject _scan;
        private RectTransform _scanFrame;
        private GameObject _placeIntroduce;
        private Text _placeName;
        private Image _placeImage;
        private Text _introductionText;
        private Dictionary<string, SandTablePlaceDto> _sandTablePlaces;
        #region 音频播放
        private AudioHelper _audioHelper;
        private string _audioName;
        /// <summary>
        /// False while no audio helper exists, so the first click always takes the play branch.
        /// </summary>
        private bool _isPlay
        {
            get
            {
                return _audioHelper != null && _audioHelper.IsPlaying;
            }
        }
        private GameObject _music;
        private GameObject _playIcon;
        private GameObject _pauseIcon;
        private Image _processImg;
        #endregion
        public override void Init()
        {
            base.Init();
            var goRef = GetComponent<GameObjectRef>();
            _scan = goRef["Scan"];
            _scanFrame = goRef["ScanFrame"].GetComponent<RectTransform>();
            _scanLine = goRef["ScanLine"].GetComponent<RectTransform>();
            // Start position of the line; its x and z stay fixed in the scan tween.
            _linePos = _scanLine.anchoredPosition3D;
            _usingHelp = goRef["UsingHelp"];
            _lockPermission = goRef["LackPermission"];
            _placeIntroduce = goRef["PlaceIntroduce"];
            _placeIntroduce.SetActive(false);
            _placeName = goRef["PlaceName"].GetComponent<Text>();
            _placeImage = goRef["PlaceImage"].GetComponent<Image>();
            _introductionText = goRef["IntroductionText"].GetComponent<Text>();
            _music = goRef["Music"];
            _playIcon = goRef["Play"];
            _pauseIcon = goRef["Pause"];
            _processImg = goRef["Process"].GetComponent<Image>();
            // This is the stopped state: the object under the key Pause is shown and the one under
            // Play is hidden.
            PlayIcon(false);

            _music.EventTriggerListener().OnClick += PlayOnClick;
            goRef["Back"].EventTriggerListener().OnClick += Back_OnClick;
            // Opening help stops recognition; closing it resumes recognition.
            goRef["Info"].EventTriggerListener().OnClick += o => UsingHelp_OnClick(true);
            goRef["CloseHelp"].EventTriggerListener().OnClick += o => UsingHelp_OnClick(false);
            goRef["CloseView"].EventTriggerListener().OnClick += CloseIntroduce;

            // Loading is asynchronous; until it finishes _sandTablePlaces is null, so a target
            // found earlier is not recognised in ImageFound.
            GetData();
            ScanAnim();
            ImageTargetsHelp.Instance.OnChange2 += ImageFound;
        }
        private async void GetData()
        {
            // Keyed by image target name, since ImageFound looks places up by that name.
            _sandTablePlaces = await PlaceService.Instance.GetSandTablePlacesInfo();
            foreach(var d in _sandTablePlaces)
            {
                print("key: "+d);
            }
        }
        public override void Open()
        {
            base.Open();
            // Without camera access, only the permission notice shows; Close still publishes
            // ExitArScanMode and turns scanning off.
            if (PhoneAccess.Instance.HasCameraAccess)
            {
                _lockPermission.SetActive(false);
                StartVuforia();
                Publish(new EnterArScanMode());
                FirstEnterARSand();
            }
            else
            {
                _lockPermission.SetActive(true);
                return;
            }
        }

        public override void Close()
        {
            base.Close();

            Publish(new ExitArScanMode());

            StopVuforia();
        }

        private void Destroy()
        {
            ImageTargetsHelp.Instance.OnChange2 -= ImageFound;
        }

        private void ScanAnim()
        {
            // Recognition stays off until help is closed, either directly or through
            // FirstEnterARSand.
            _isScaning = false;
            var endPosY = _scanFrame.position.y - _scanFrame.rect.height;
            // Moves the line to endPosY over 2 seconds, restarting without end.
            _scanLine.DOAnchorPos3D(new Vector3(_linePos.x, endPosY, _linePos.z), 2).SetLoops(-1);
        }

        private void FirstEnterARSand()
        {
            // A missing key reads as 0, so help opens on the first visit. On later visits the
            // stored 1 closes help, which enables recognition.
            if (PlayerPrefs.GetInt("FirstEnterARSand") == 0)
            {
                UsingHelp_OnClick(true);
                PlayerPrefs.SetInt("FirstEnterARSand", 1);
            }
            else
            {
                UsingHelp_OnClick(false);
            }
        }

        private void StartVuforia()
        {
            CameraHelper.Instance.SetScan(true);
        }

        private void StopVuforia()
        {
            CameraHelper.Instance.SetScan(false);
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
            GuiManager.Instance.Open<MainGui>();
        }

        private void UsingHelp_OnClick(bool open)
        {
            _isScaning = !open;
            _scanLine.gameObject.SetActive(!open);
            _usingHelp.SetActive(open);
        }

        private void CloseIntroduce(GameObject obj)
        {
            _placeIntroduce.SetActive(false);
            _scan.SetActive(true);
            _isScaning = true;
            if (_audioHelper != null)
                _audioHelper.Stop();
            // Dropping the helper and name makes the music button ignore clicks until another
            // place sets audio. The next play then asks AudioManager for a new helper.
            _audioHelper = null;
            _audioName = null;
            _processImg.fillAmount = 0;
            PlayIcon(false);
        }

        private void ImageFound(Transform pos, bool isFound, string imageName)
        {
            // Targets found while this page's object is inactive are ignored.
            if (!gameObject.activeSelf)
                return;

            // Lost targets are ignored, and clearing _isScaning below means only the first match
            // acts until the panel is closed.
            if (_isScaning && isFound)
            {
                //扫描到内容
                if (_sandTablePlaces != null && _sandTablePlaces.ContainsKey(imageName))
                {
                    _scan.SetActive(false);
                    _isScaning = false;
                    SetViewData(_sandTablePlaces[imageName]);

                    Tools.Delay(0.3f, () =>
                    {
                        _placeIntroduce.SetActive(true);
                    });
                }
                else
                {
                    Debug.Log("识别错误");
                }
            }
        }

        private async void SetViewData(SandTablePlaceDto dto)
        {
            if (dto == null)
                return;
            _placeName.text = dto.Name;
            // The name shows at once, but the introduction and audio are set only after the
            // awaited icon load completes. A place without audio keeps the earlier audio name,
            // which CloseIntroduce clears.
            await ServiceTools.ShowIcon(_placeImage, dto.ImageName);
            _introductionText.text =  dto.Introduction;
            if(dto.Audio!=null)
            _audioName = dto.Audio;
        }


        #region  播放

        private void PlayOnClick(GameObject obj)
        {
            if (string.IsNullOrEmpty(_audioName))
                return;
            if (_isPlay)
            {
                _audioHelper.Pause();
                PlayIcon(false);
            }
            else
            {
                // A first play requests the audio from AudioManager; later plays resume the
                // existing helper.
                if (_audioHelper == null)
                {
                    _audioHelper = AudioManager.Instance.PlayMusicServer(_audioName, false, false, AudioEndCallBack);
                }
                else
                {
                    _audioHelper.PlayAtferPause(AudioEndCallBack);
                }
                // The progress callback is attached only when none is set. AudioEndCallBack clears
                // it, so a replay after the end attaches it again.
                if (_audioHelper != null && _audioHelper.ProgressCallback == null)
                    _audioHelper.ProgressCallback = OnProgress;
                PlayIcon(true);
            }
        }

        private void PlayIcon(bool isplay)
        {
            _playIcon.gameObject.SetActive(isplay);
            _pauseIcon.gameObject.SetActive(!isplay);
        }

        private void OnProgress(float value)
        {
            _processImg.fillAmount = value;
        }

        /// <summary>
        /// The helper is kept, so the next click resumes it with PlayAtferPause rather than
        /// requesting it again.
        /// </summary>
        private void AudioEndCallBack()
        {
            if (_audioHelper != null)
            {
                _audioHelper.ProgressCallback = null;
                _processImg.fillAmount = 0;
                PlayIcon(false);
            }
        }

        #endregion
    }
}
