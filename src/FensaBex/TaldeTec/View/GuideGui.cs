/*
 * Runs the first-time guide: a cartoon intro, then a five-step walkthrough behind a shader mask
 * with cut-out holes. Init wires the scene objects, KernelLoaded resolves the personal-info
 * service, and the start button's CloseCartoon uses that service to choose a path. If a role
 * exists, ContinueGuide shows the Next button. If not, role creation opens. NextBtnOnClick then
 * steps through _guideSteps and publishes events that other views react to. Every frame, Update
 * feeds the screen positions of the hole markers to the mask material.
 */
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View {
    public class GuideGui : BaseGui {
        /// <summary>
        /// One-based current step. The first Next click makes it 2, and the fifth click reaches 6,
        /// which ends the guide.
        /// </summary>
        private int _stepIndex = 1;

        private PersonalInfoService PersonalInfoService;

        #region 引导界面的Transform
        private Transform _cartoonGuideTransform, _upDownGuideTransform, _touchGuideTransform;
        #endregion

        #region mask
        [SerializeField]
        private Image _maskImage;
        [SerializeField]
        private Material _maskMaterial;
        [SerializeField]
        private Transform[] _circleCenters;
        [SerializeField]
        private Transform[] _rectTransforms;
        #endregion

        #region cartoon
        private Transform _cartoonTransform, _upShowTransform;
        private GameObject _startBtnGB;
        private RectTransform _cartoonImage;
        #endregion

        #region 各个界面的引导
        private GameObject _ensureBtn;
        [SerializeField]
        private Transform[] _guideSteps;
        #endregion

        #region 触摸引导
        private Transform _hand;
        private RectTransform _halfMask;
        private GameObject _nextBtn;
        private Text _stepText;
        private RectTransform _upDownShow;
        private Transform _locationIcon1, _locationIcon2;
        #endregion

        /// <summary>
        /// Unscaled default. Init replaces it with 734 times the screen scale factor and applies it
        /// to both half-height panels.
        /// </summary>
        private float halfMaskHeight = 734;

        private Camera _uiCamera;
        private RectTransform _canvas;
        public override void Init() {
            _canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();

            var guiRef = GetComponent<GameObjectRef>();
            _upDownGuideTransform = guiRef["UpDownGuide"].transform;
            _touchGuideTransform = guiRef["TouchGuide"].transform;
            
            _cartoonGuideTransform = guiRef["CartoonGuide"].transform;
            _cartoonTransform = guiRef["CartoonTransform"].transform;
            _upShowTransform = guiRef["UpShow"].transform;
            _ensureBtn = guiRef["Ensure_Btn"];
            _startBtnGB = guiRef["Start_Btn"];
            _cartoonImage = guiRef["CartoonImage"].GetComponent<RectTransform>();

            _halfMask = guiRef["HalfMask"].GetComponent<RectTransform>();
            _upDownShow = guiRef["UpDownShow"].GetComponent<RectTransform>();

            _hand = guiRef["Hand"].transform;
            // Endless yoyo loop: the hand moves 40 units up over 0.5 s and back, starting from its
            // position at Init.
            _hand.DOLocalMoveY(_hand.localPosition.y + 40, 0.5f).SetLoops(-1, LoopType.Yoyo);

            _nextBtn = guiRef["NextBtn"];
            // Kept hidden until ContinueGuide reveals it for step 1.
            _nextBtn.SetActive(false);

            // NextBtn was just hidden: its label is found among inactive children too, else the guide's
            // first step fails on a missing label and the Next button never shows.
            _stepText = _nextBtn.transform.GetComponentInChildren<Text>(true);
              // DisposeWith ties the subscription to this view, so the handler stops when the view
              // is disposed.
              this.OnEvent<ContinueGuideEvent>().Subscribe(ContinueGuide).DisposeWith(this);

            _locationIcon1 = guiRef["UserLocation1"].transform;
            _locationIcon2 = guiRef["UserLocation2"].transform;

            //初始引导界面

            _upShowTransform.GetComponent<UIOnClick>().OnClick += () => _upShowTransform.localScale = Vector3.zero;
            _startBtnGB.GetComponent<UIOnClick>().OnClick += CloseCartoon;
            EventTriggerListener.Get(_nextBtn).OnClick += NextBtnOnClick;


            halfMaskHeight = 734 * ScreenUtils.OneSideLocalScale();
            _halfMask.sizeDelta = new Vector2(0, halfMaskHeight);
            _upDownShow.sizeDelta = new Vector2(0, halfMaskHeight);

            _uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
            // The float cast keeps the fraction: a 1920×1080 screen gives about 1.78, where
            // integer division would give 1.
            _maskImage.material.SetFloat("_Ratio", (float)Screen.height / Screen.width);
        }

        public override void KernelLoaded() {
            base.KernelLoaded();
            // CloseCartoon dereferences this service, so it must be resolved before the start
            // button is pressed.
            PersonalInfoService = uFrameKernel.Container.Resolve<PersonalInfoService>();
        }

        public override void Open() {
            base.Open();
            this.Publish(new ShowMainViewDragEvent { IsShowPanel = true });
        }

        private void ContinueGuide(ContinueGuideEvent evt) {
            this.Publish(new HidePointEvent { IsHide = true });
            this.Publish(new OpenMainFooterEvent { IsFull = false });
            // Label for step 1 of 5. NextBtnOnClick rewrites the counter from then on.
            _stepText.text = "下一步（1/5）";
            _nextBtn.SetActive(true);
            _upDownGuideTransform.rectTransform().anchoredPosition = Vector2.zero;
        }

        private void NextBtnOnClick(GameObject obj) {
            _stepIndex++;
            // Five clicks after ContinueGuide bring the index from 1 to 6. The guide then restores
            // the hidden points, closes itself and announces its end.
            if (_stepIndex == 6) {
                this.Publish(new HidePointEvent { IsHide = false });
                GuiManager.Instance.Close(this);
                this.Publish(new EndGuideEvent());
            }
            else {
                // Example at step 3: _guideSteps[1] is collapsed to zero scale and _guideSteps[2]
                // is moved to the local origin. Step 5 reads index 4, so at least five entries are
                // needed.
                _guideSteps[_stepIndex - 2].localScale = Vector3.zero;
                _guideSteps[_stepIndex - 1].localPosition = Vector3.zero;
                _stepText.text = string.Format("下一步（{0}/5）", _stepIndex);
                switch (_stepIndex) {
                    case 2:
                        this.Publish(new ShowMainViewDragEvent { IsShowPanel = false });
                        break;
                    case 3:
                        // Slides the first location icon 150 units left and 100 up over 2 seconds,
                        // from wherever it currently is.
                        _locationIcon1.DOLocalMove(
                            new Vector3(_locationIcon1.localPosition.x - 150, _locationIcon1.localPosition.y + 100, 0), 2);
                        break;
                    case 4:

                        this.Publish(new ShowMainViewDragEvent { IsShowPanel = true });
                        this.Publish(new GotoShopEvent());
                        break;
                    case 5:

                        this.Publish(new ShowMainViewDragEvent { IsShowPanel = false });
                        _locationIcon2.DOLocalMove(
                            new Vector3(_locationIcon2.localPosition.x - 150, _locationIcon2.localPosition.y + 100, 0), 2);
                        // On the last step the counter label is replaced by a closing label.
                        _stepText.text = "我知道了";
                        break;
                }
            }
        }

        private void Update() {
            // Each marker's world position goes through the UI camera into pixels and is then
            // divided by the screen size to give 0–1 shader coordinates. For example, x = 540 on a
            // 1080-wide screen becomes 0.5. At least five circle centers and four rect markers are
            // required.
            var positionOne = _uiCamera.WorldToScreenPoint(_circleCenters[0].position);
            _maskImage.material.SetFloat("_CircleOneX",  positionOne.x / Screen.width);
            _maskImage.material.SetFloat("_CircleOneY", positionOne.y / Screen.height);

            var positionTow = _uiCamera.WorldToScreenPoint(_circleCenters[1].position);
            _maskImage.material.SetFloat("_CircleTowX", positionTow.x / Screen.width);
            _maskImage.material.SetFloat("_CircleTowY", positionTow.y / Screen.height);

            var positionThree = _uiCamera.WorldToScreenPoint(_circleCenters[2].position);
            _maskImage.material.SetFloat("_CircleThreeX", positionThree.x / Screen.width );
            _maskImage.material.SetFloat("_CircleThreeY", positionThree.y / Screen.height);

            var positionFour = _uiCamera.WorldToScreenPoint(_circleCenters[3].position);
            _maskImage.material.SetFloat("_CircleFourX", positionFour.x / Screen.width );
            _maskImage.material.SetFloat("_CircleFourY", positionFour.y / Screen.height);

            var positionFive = _uiCamera.WorldToScreenPoint(_circleCenters[4].position);
            _maskImage.material.SetFloat("_CircleFiveX", positionFive.x / Screen.width);
            _maskImage.material.SetFloat("_CircleFiveY", positionFive.y / Screen.height);

            var Left = _uiCamera.WorldToScreenPoint(_rectTransforms[0].position);
            var right = _uiCamera.WorldToScreenPoint(_rectTransforms[1].position);
            var top = _uiCamera.WorldToScreenPoint(_rectTransforms[2].position);
            var bottom = _uiCamera.WorldToScreenPoint(_rectTransforms[3].position);

            // The left and right markers give only their x values, and the top and bottom markers
            // only their y values, to bound the rectangular hole.
            _maskImage.material.SetFloat("_RectLeft", Left.x / Screen.width);
            _maskImage.material.SetFloat("_RectRight", right.x / Screen.width);
            _maskImage.material.SetFloat("_RectTop", top.y / Screen.height);
            _maskImage.material.SetFloat("_RectBottom", bottom.y / Screen.height);

            // Recomputed every frame: the width is the canvas width plus 5, and the height is
            // seven times the canvas width.
            _cartoonImage.sizeDelta = new Vector2(_canvas.sizeDelta.x + 5, _canvas.sizeDelta.x * 7);
        }

        private async void CloseCartoon() {
            // The handler is detached and the button hidden before the await, so taps during the
            // request cannot start a second one.
            _startBtnGB.GetComponent<UIOnClick>().OnClick -= CloseCartoon;
            _startBtnGB.SetActive(false);
            var response = await  PersonalInfoService.GetPersonalInfo();
            // On a null response the cartoon stays on screen and the start button is shown again.
            if (response != null) {
                if (response.Created) {
                    // Raises the event this view itself handles in ContinueGuide, which starts
                    // step 1.
                    this.Publish(new ContinueGuideEvent());
                    // Slides the cartoon up by one screen height over 0.5 s, then collapses it so
                    // it no longer covers the guide.
                    _cartoonGuideTransform.DOLocalMoveY(Screen.height, 0.5f).OnComplete(() => { _cartoonGuideTransform.transform.localScale = Vector3.zero; });
                }
                else {
                    _cartoonGuideTransform.DOLocalMoveY(Screen.height, 0.5f).OnComplete(() => {
                        _cartoonGuideTransform.transform.localScale = Vector3.zero;
                    });
                    // No created role yet: role creation opens instead of the walkthrough, and
                    // only the map is shown.
                    GuiManager.Instance.Open<CreatRoleGui>();
                    this.Publish(new OnlyShowMapEvent {OnlyShowMap = true});
                }
            }
            else {
                _startBtnGB.SetActive(true);
                // Re-attached so that another tap can retry the request.
                _startBtnGB.GetComponent<UIOnClick>().OnClick += CloseCartoon;
            }
            
        }
    }
}
