/*
 * Presents a tape for one explore id. SetArgs resets the panel and slides it in, the listen button
 * swaps the intro for the player, and the player toggles play and pause, loading the audio clip
 * the first time it starts. While audio plays, Update shows the remaining seconds and spawns
 * music-note effects drawn from a pool that _activeNotes and _removeNotes share. When the clip
 * ends or the close button is pressed, TapToPocket publishes CompleteTapEvent and animates the
 * player into the pocket, then opens FigureGui with the same id and closes this screen. Close
 * resets the layout, stops the audio and returns the notes to the pool.
 */
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ExploreTapGui : BaseGui
    {
        private AudioHelper _audioHelper;
        private GameObject _rolePanel;
        private GameObject _tapPanel;
        private GameObject _bgLight;
        private GameObject _readyToPlay;
        private GameObject _notPrefab1;
        private GameObject _notPrefab2;
        private Image _playBtnImage;
        private Image _playerTouch;
        private Text _clipTime;
        private Text _audioName;
        private Transform _pocket;
        private Transform _noteShowParent;
        /// <summary>
        /// CreateNote takes hidden notes from _removeNotes and adds them to _activeNotes;
        /// DelayToDestory and ClearNotes move notes back.
        /// </summary>
        private readonly List<GameObject> _removeNotes = new List<GameObject>();
        private readonly List<GameObject> _activeNotes = new List<GameObject>();
        /// <summary>
        /// Anchored positions for the tape name: index 0 for the intro layout, index 1 once the
        /// player is shown.
        /// </summary>
        private readonly Vector2[] _audioNamePos = { new Vector2(0, 124.61f), new Vector2(0, 186.9f) };
        private readonly string[] _says = { "诶！这个好像是爷爷的录音带", "这里好像有爷爷留下的线索", "爷爷好像有话对我们说", "这是爷爷留下的录音带", "来听听爷爷说什么吧" };
        [SerializeField]
        private Sprite[] _playBtnSprites;
        [SerializeField]
        private TapView _view;

        private bool _isPlay;
        private bool _isFirstIn;
        private AudioClip _clip;
        private int _routeId;
        private int _exploreId;
        /// <summary>
        /// Holds the previous explore id so SetArgs can tell a new tape from a reopened one.
        /// </summary>
        private int _lastExploreId;
        private int _tapeLength;
        private float _effectTime;

        private const string NameFormat = "录音带{0}";
        private const string TimeFormat = "{0}s";
        /// <summary>
        /// Timings in seconds for the pocket animation, the gap between notes and each note's life;
        /// NoteMoveRate is the distance a note moves per frame.
        /// </summary>
        private const float GotoPocketTime = 1.3f;
        private const float NoteCreateTime = 2.8f;
        private const float NoteLifeTime = 2f;
        private const float NoteMoveRate = 3f;

        public override void Init()
        {
            base.Init();
            _audioHelper = GetComponent<AudioHelper>();
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            // Random.Range with int bounds excludes the upper bound, so this picks one of the five
            // lines in _says.
            gameObjectRef["Say"].GetComponent<Text>().text = _says[Random.Range(0, 5)];
            _tapPanel = gameObjectRef["TapPanel"];
            _rolePanel = gameObjectRef["RolePanel"];
            _bgLight = gameObjectRef["Light"];
            _readyToPlay = gameObjectRef["ReadyToPlay"];
            _playBtnImage = gameObjectRef["PlayBtn"].GetComponent<Image>();
            _playerTouch = gameObjectRef["Player"].GetComponent<Image>();
            _clipTime = gameObjectRef["Time"].GetComponent<Text>();
            _audioName = gameObjectRef["AudioName"].GetComponent<Text>();
            _pocket = gameObjectRef["Pocket"].transform;
            _noteShowParent = gameObjectRef["NoteShow"].transform;
            _notPrefab1 = gameObjectRef["Note_0"];
            _notPrefab2 = gameObjectRef["Note_1"];
            EventTriggerListener.Get(gameObjectRef["ListenBtn"]).OnClick += ListenBtn_OnClick;
            EventTriggerListener.Get(_playerTouch.gameObject).OnClick += Play_OnClick;
            EventTriggerListener.Get(gameObjectRef["CloseBtn"]).OnClick += Close_BtnClick;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a boxed int. With _lastExploreId starting at 0, the first open of id
            // 3 sets _isFirstIn, and reopening id 3 clears it; an id of 0 on the very first open
            // does not count as new.
            _exploreId = (int)args[0];
            _isFirstIn = _exploreId != _lastExploreId;
            _lastExploreId = _exploreId;
            Publish<RefreshTapEvent>(new RefreshTapEvent { ExploreId = _exploreId });
            _audioName.text = string.Format(NameFormat, "名称");
            _playerTouch.transform.localScale = Vector3.one;
            // The player ignores touches until ListenBtn_OnClick reveals it.
            _playerTouch.raycastTarget = false;
            _playerTouch.transform.rectTransform().anchoredPosition = Vector2.zero;
            _tapPanel.transform.localScale = Vector3.zero;
            // The tape panel scales up only after the role panel has slid back to x 0, each step
            // taking 0.5 s.
            _rolePanel.transform.DOLocalMoveX(0, 0.5f).onComplete = () =>
            {
                _tapPanel.transform.DOScale(Vector3.one, 0.5f).onComplete = () => { };
            };
            _playBtnImage.transform.localScale = Vector3.zero;
            SetPlay(false);
        }

        public override void Close()
        {
            base.Close();
            _isPlay = false;
            _isFirstIn = false;
            _readyToPlay.transform.localScale = Vector3.zero;
            _playBtnImage.transform.localScale = Vector3.zero;
            _bgLight.transform.localScale = Vector3.one;
            _audioName.rectTransform.anchoredPosition = _audioNamePos[0];
            _clipTime.text = string.Format(TimeFormat, 0);
            _audioHelper.Stop();
            ClearNotes();
        }

        private void ListenBtn_OnClick(GameObject obj)
        {
            _rolePanel.transform.DOLocalMoveX(-Screen.width, 0.3f).onComplete = () =>
            {
                _readyToPlay.transform.localScale = Vector3.one;
                _playBtnImage.transform.localScale = Vector3.one;
                _bgLight.transform.localScale = Vector3.zero;
                _playBtnImage.transform.localScale = Vector3.one;
                _audioName.rectTransform.anchoredPosition = _audioNamePos[1];
                _playerTouch.raycastTarget = true;
                // Autoplay happens only on the first entry for a new explore id; Close also clears
                // the flag.
                if (_isFirstIn)
                {
                    Play_OnClick(null);
                }
            };
        }

        private async void Play_OnClick(GameObject obj)
        {
            // Toggles first, then acts on the new state: it resumes if the helper is paused, and
            // otherwise loads the clip and starts from the beginning.
            _isPlay = !_isPlay;
            if (_isPlay)
            {
                if (_audioHelper.IsPause)
                {
                    _audioHelper.PlayAtferPause(AudioCallback);
                }
                else
                {
                    _clip = await ResourceService.Instance.LoadAudioClipAsync(_view.Tap.Audio);
                    _audioHelper.Play(_clip, false, AudioCallback);
                }
            }
            else
            {
                _audioHelper.Pause();
            }
            // Sprite 1 shows while playing and sprite 0 while paused, since SetPlay receives the
            // negated state; on a fresh start this runs only after the clip has loaded.
            SetPlay(!_isPlay);
        }

        private void Close_BtnClick(GameObject obj)
        {
            TapToPocket();
        }

        private void SetPlay(bool enable)
        {
            _playBtnImage.sprite = _playBtnSprites[enable ? 0 : 1];
        }

        private void Update()
        {
            if (_clip != null && _audioHelper.IsPlaying)
            {
                // Remaining time is truncated to whole seconds: a 12.7 s clip at 3.2 s shows 9s.
                _clipTime.text = string.Format(TimeFormat, (int)(_clip.length - _audioHelper.Time));
                ShowAudioEffect();
            }
        }

        private void AudioCallback()
        {
            _isPlay = false;
            SetPlay(true);
            TapToPocket();
        }

        private void ShowAudioEffect()
        {
            if (_audioHelper.IsPlaying)
            {
                _effectTime += Time.deltaTime;
                // One note is spawned per 2.8 s of playback; the timer only advances while audio
                // plays, so it carries over across pauses.
                if (_effectTime > NoteCreateTime)
                {
                    _effectTime = 0;
                    //创建音符
                    GameObject obj = CreateNote();
                    int degree = Random.Range(0, 360);
                    Vector2 moveDir = new Vector2(Mathf.Cos(degree), Mathf.Sin(degree));
                    StartCoroutine(DelayToDestory(moveDir, obj));
                }
            }
        }

        private GameObject CreateNote()
        {
            GameObject obj;
            if (_removeNotes.Count > 0)
            {
                // Reused notes come from the front of the pool and are reset to the parent's
                // origin; new ones pick one of the two prefabs at random and keep their local
                // layout under the note parent.
                obj = _removeNotes[0];
                obj.transform.rectTransform().anchoredPosition = Vector3.zero;
                _removeNotes.RemoveAt(0);
            }
            else
            {
                obj = Instantiate(Random.Range(0, 2) == 0 ? _notPrefab1 : _notPrefab2);
                obj.transform.SetParent(_noteShowParent, false);
            }
            obj.SetActive(true);
            _activeNotes.Add(obj);
            return obj;
        }

        private IEnumerator DelayToDestory(Vector2 moveDir, GameObject obj)
        {
            float curLife = NoteLifeTime;
            while (curLife > 0)
            {
                // Movement is per frame while lifetime is in seconds: at 60 fps a note takes about
                // 120 steps of 3 units, 360 units in all.
                obj.transform.rectTransform().anchoredPosition += NoteMoveRate * moveDir;
                curLife -= Time.deltaTime;
                yield return 0;
            }
            // Any tweens on the note are killed, then it is hidden and moved from the active list
            // back to the pool.
            obj.transform.DOKill();
            obj.SetActive(false);
            _activeNotes.Remove(obj);
            _removeNotes.Add(obj);
        }

        private void ClearNotes()
        {
            // Hides every note in the active list and adds it to the pool.
            for (int i = 0; i < _activeNotes.Count; i++)
            {
                _activeNotes[i].SetActive(false);
                _removeNotes.Add(_activeNotes[i]);
            }
            _activeNotes.Clear();
        }

        private void TapToPocket()
        {
            // Completion is published before the animation. The switch to FigureGui waits for the
            // 1.3 s move into the pocket, which runs alongside the shrink.
            Publish<CompleteTapEvent>(new CompleteTapEvent { ExploreId = _exploreId });
            _playBtnImage.transform.localScale = Vector3.zero;
            _audioHelper.Stop();
            ClearNotes();
            _playerTouch.transform.DOScale(0, GotoPocketTime);
            _playerTouch.transform.DOMove(_pocket.position, GotoPocketTime).onComplete = () =>
            {
                GuiManager.Instance.Open<FigureGui>(_exploreId);
                GuiManager.Instance.Close(this);
            };
        }

    }
}
