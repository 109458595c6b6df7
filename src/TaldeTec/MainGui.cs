/*
 * Drives the main map screen: Init scales the panel heights to the screen, looks up child objects
 * by key in a GameObjectRef, hooks buttons to GUI opens and published events, and subscribes to
 * kernel events that switch between a scenic-spot mode and a public-place mode. In scenic-spot
 * mode the footer panel (_footerDrag) is tweened with DOTween between Hide, Half and FullScreen
 * heights. In public-place mode a QuickDrag list snaps between its own set of "Other" heights.
 * Both modes read and write the same _currentState, and topPlane decides which of them a close or
 * click acts on. Init must run first because it fills every reference the other members use, and
 * DisposeWith ties each subscription to this object's lifetime.
 */
using System;
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.TaldeTec.View.PageGui;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using Application = UnityEngine.Application;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    public class MainGui : BaseGui
    {
        public UserIconView UserIconView;
        public NewMessageView NewMessageView;

        /// <summary>
        /// Design-resolution heights. Init multiplies each one by ScreenUtils.OneSideLocalScale(),
        /// so these initial values only apply before Init runs.
        /// </summary>
        private float HideStateHight = 141.4f;
        private float HalfStateHight = 600f;
        private float FullScreenStateHight = 1100f;
        /// <summary>
        /// The "Other" heights belong to the public-place bottom list, not to the scenic-spot
        /// footer.
        /// </summary>
        private float HalfStateHightOther = 487.9f;
        private float FullScreenStateHightOther = 1120;
        private float ShowFunctoinPanelAnimDuration = 0.2f;
        /// <summary>
        /// The minimum change in anchored Y, compared with the position at drag start, for a
        /// release on the public-place list to count as a swipe rather than a tap.
        /// </summary>
        private readonly float sensitivity = 50f;


        /// <summary>
        /// Set near the end of CreateView to the scaled FullScreenStateHight.
        /// ShowFullScreenFunctionPanel animates to this value.
        /// </summary>
        private float PanelFullScreenStateHight;
        /// <summary>
        /// Has no initializer. Init sets it to zero, which is the list's fully lowered position.
        /// </summary>
        private float HideStateHightOther;
        private GameObject _arrow;

        /// <summary>
        /// One state value shared by the scenic footer and the public-place list. It is read by
        /// ResetMainFooterPanel, ClosePPlaceBottomList and OnDragEndByOjb.
        /// </summary>
        private MainpageFunctionPanelState _currentState;

        private GameObject _footer;
        private RectTransform _footerDrag;

        private GameObject _header;

        private GameObject _scenicSpotListsBtn;

        private MapControl mapControl;
        public GameObject mapControlObj;

        private GameObject _publicPlaceFooter;

        private GameObject _siderBtns;
        private GameObject _voiceIcon;
        private GameObject _functionRoot;
        private Transform _routeIntroPanel;

        /// <summary>
        /// Current top mode from SwitchTopEvent. Place selects the scenic footer, and
        /// CulturalCenter, Toilet or Traffic select the public-place list.
        /// </summary>
        private PlaceType topPlane;
        
        private RectTransform _stretchable;

        private QuickDrag _pPlaceBottomList;
        private PPlaceBottomViewGui _pPlaceBottomViewGui;

        private GuideHeaderList guideHeaderList;

        private GameObject _functionGo;

        /// <summary>
        /// The background-voice fields are written together by the VoiceBackGroundEvent handler and
        /// read when the voice icon is clicked.
        /// </summary>
        private bool _backGroundPlay;

        private int _voicePlaceId;

        private int _voiceJumpType;


        public override void Init()
        {
            base.Init();
            // Example: if OneSideLocalScale() returns 1.5, HideStateHight becomes 212.1,
            // HalfStateHight becomes 900 and FullScreenStateHight becomes 1650.
            HideStateHight = 141.4f * ScreenUtils.OneSideLocalScale();
            HalfStateHight = 600f * ScreenUtils.OneSideLocalScale();
            FullScreenStateHight = 1100f * ScreenUtils.OneSideLocalScale();
            HideStateHightOther = 0f * ScreenUtils.OneSideLocalScale();
            HalfStateHightOther = 487.9f * ScreenUtils.OneSideLocalScale();
            FullScreenStateHightOther = 1120 * ScreenUtils.OneSideLocalScale();

            // Keeps this screen alive across logout, so the Login and Logout handlers can refresh
            // it in place.
            IsReleaseWhenLogout = false;

            this.OnEvent<LoginEvent>().Subscribe(OnLogin).DisposeWith(this);
            this.OnEvent<LogoutEvent>().Subscribe(OnLogout).DisposeWith(this);
            this.OnEvent<NewMessageEvent>().Subscribe(HaveNewMessage).DisposeWith(this);

            // CreateView is a local function. C# allows the call before its declaration below.
            CreateView();

            
            void CreateView()
            {
                var refs = GetComponent<GameObjectRef>();

                // OpenHeader is async void, so CreateView carries on at once. HasBackBtn is set
                // only after the header has finished being created.
                OpenHeader(refs);
                _functionGo = refs["FunctionBtn"];
                _footerDrag = refs["FooterDag"].GetComponent<RectTransform>();
                _stretchable = refs["Stretchable"].GetComponent<RectTransform>();
                _header = refs["Header"];
                _footer = refs["Footer"];
                _footer.GetComponent<MainFooter>().Init();
                _arrow = refs["Arrow"];
                _scenicSpotListsBtn = refs["ScenicSpotListsBtn"];

                _publicPlaceFooter = refs["PublicPlaceFooter"];
                
                _siderBtns = refs["SiderBtns"];
                _voiceIcon = refs["VoiceIcon"];
                _functionRoot = refs["FunctionRoot"];



                EventTriggerListener.Get(_publicPlaceFooter).OnClick += PublicPlaceFooter_OnClick;
                
                
                // Assigning new event objects drops any listeners already on the QuickDrag before
                // the handlers are added.
                _pPlaceBottomList = refs["PPlaceBottomList"].GetComponent<QuickDrag>();
                _pPlaceBottomList.onDragStart = new QuickDrag.OnDragStart();
                _pPlaceBottomList.onDragStart.AddListener(OnBottomDragStart);
                _pPlaceBottomList.onDrag = new QuickDrag.OnDrag();
                _pPlaceBottomList.onDrag.AddListener(OnBottomDrag);
                _pPlaceBottomList.onDragEnd = new QuickDrag.OnDragEnd();
                _pPlaceBottomList.onDragEnd.AddListener(OnBottomDragEnd);
                _pPlaceBottomList.enablePickOverUI = true;
                _pPlaceBottomList.isStopOncollisionEnter = true;
                // Fixes the list height at 1206 design units, scaled like the other heights.
                _pPlaceBottomList.transform.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 1206f * ScreenUtils.OneSideLocalScale());

                // The map prefab is cloned and parented with worldPositionStays false, so it keeps
                // its local layout under MapRoot.
                mapControl = Object.Instantiate(mapControlObj).GetComponent<MapControl>();


                mapControl.transform.SetParent(refs["MapRoot"].transform, false);

                // Created here, so the null check in PublicPlace_OnClick only builds a new one
                // when this instance is gone.
                _pPlaceBottomViewGui = Object.Instantiate(GetComponent<GameObjectRef>()["PPlaceBottomView"]).GetComponent<PPlaceBottomViewGui>();
                _pPlaceBottomViewGui.transform.SetParent(_pPlaceBottomList.transform, false);
                _pPlaceBottomViewGui.Init();

                EventTriggerListener.Get(refs["UserCenterEntry"]).OnClick += UserCenterEntry_OnClick;
                EventTriggerListener.Get(refs["MessageCenterEntry"]).OnClick += MessageCenterEntry_OnClick;


                EventTriggerListener.Get(_scenicSpotListsBtn).OnClick += ScenicSpotListsBtn_OnClick;
                PressEventTriggerListener.Get(refs["LocateBtn"]).OnPointPressCallback += LocateBtn_OnPointPress;
                PressEventTriggerListener.Get(refs["LocateBtn"]).OnPressCallback += LocateBtn_OnPress;
                EventTriggerListener.Get(refs["ScanBtn"]).OnClick += Scan_OnPress;
                EventTriggerListener.Get(refs["SandTableBtn"]).OnClick += SandTableBtn_OnClick;
                EventTriggerListener.Get(_functionGo).OnClick += FunctionBtn_OnClick;
                EventTriggerListener.Get(refs["AdBtn"]).OnClick += o => { Application.OpenURL("https://sponsor.example/newarea.html"); };
                EventTriggerListener.Get(refs["SettingBtn"]).OnClick += o =>
                {
                    GuiManager.Instance.Open<PersonalSettingGui>();
                    
                };
                // Jump type 0 publishes ClickPlaceEvent for the playing place. Any other value
                // opens PlaceDetailGui with a PlaceDto that carries only the Id.
                EventTriggerListener.Get(_voiceIcon).OnClick += o =>
                {
                    if (_voiceJumpType == 0)
                    {
                        Publish(new ClickPlaceEvent(){PlaceId = _voicePlaceId});
                    }
                    else
                    {
                        GuiManager.Instance.Open<PlaceDetailGui>(new PlaceDto()
                        {
                            Id = _voicePlaceId
                        });
                    }
                };
                
                
                // Start in scenic-spot mode with the footer collapsed.
                topPlane = PlaceType.Place;
                _currentState = MainpageFunctionPanelState.Hide;
                this.OnEvent<SwitchTopEvent>().Subscribe(p => { SwitchTop(p); }).DisposeWith(this);

                this.OnEvent<PublicPlaceHideEvent>().Subscribe(p => { ClosePPlaceBottomList(p); }).DisposeWith(this);

                // The footer is hidden whatever the flag says. Side buttons, header and function
                // root take the inverse of OnlyShowMap.
                this.OnEvent<OnlyShowMapEvent>().Subscribe(p =>
                {
                    _siderBtns.SetActive(!p.OnlyShowMap);
                    _footer.SetActive(false);
                    _header.SetActive(!p.OnlyShowMap);
                    _functionRoot.SetActive(!p.OnlyShowMap);
                }).DisposeWith(this);

                this.OnEvent<ShowMainViewDragEvent>().Subscribe(p =>
                {
                    if (p.IsShowPanel)
                    {
                        ShowFunctionPanel();
                    }
                    else
                    {
                        HideFunctionPanel();
                    }
                }).DisposeWith(this);


                // Hides the guide header list while map-only mode is open.
                this.OnEvent<MapOnlyEvent_Send>().Subscribe(o =>
                {
                    guideHeaderList.gameObject.SetActive(!o.Open);
                }).DisposeWith(this);
                
                this.OnEvent<VoiceBackGroundEvent>().Subscribe(o =>
                {
                    _backGroundPlay = o.IsPlay;
                    _voiceIcon.SetActive(o.IsPlay);
                    _voicePlaceId = o.PlaceId;
                    _voiceJumpType = o.Type;
                }).DisposeWith(this);
                
                guideHeaderList = Object.Instantiate(refs["GuideHeaderList"]).GetComponent<GuideHeaderList>();
                guideHeaderList.transform.SetParent(refs["GuideHeaderListPlane"].transform, false);
                guideHeaderList.Init();
                
                //初始化位置
                var scrollRect = _footerDrag.GetComponent<RelationshipScrollRect>();
                // The scroll rect is given the full-screen height as its parent height. Ending a
                // drag on it hides the header.
                scrollRect.ParentHeight = FullScreenStateHight;
                scrollRect.OnDragEnd = () =>
                {
                    _header.SetActive(false);
                };
                // The drag area is made full-screen tall so the footer can slide up to the
                // FullScreen position.
                var sizeDelta = _footerDrag.sizeDelta;
                sizeDelta.y = FullScreenStateHight;
                _footerDrag.sizeDelta = sizeDelta;



                uFrameKernel.Instance.OnEvent<ShowGuideEvent>().Subscribe(p =>
                {
                }).DisposeWith(this);
                
                uFrameKernel.Instance.OnEvent<FirstInAppEvent>().Subscribe(p =>
                {
                }).DisposeWith(this);

                // If another mode is on top, returns to the scenic-spot layout and lets the map
                // show places. For Signet messages it then publishes ClickPlaceEvent with the
                // message's place id.
                uFrameKernel.Instance.OnEvent<ClickMessageEvent>().Subscribe(p =>
                {
                    
                    // 切换到景区导览
                    if (topPlane != PlaceType.Place)
                    {
                        ScenicSpot_OnClick();
                        mapControl.ShowPlaces(null);
                    }

                    // 跳到地点详情
                    if (p.messageType == MessageType.Signet)
                    {
                        uFrameKernel.Instance.Publish(new ClickPlaceEvent()
                        {
                            PlaceId = p.PlaceId
                        });
                    }
                }).DisposeWith(this);

                PanelFullScreenStateHight = FullScreenStateHight;
                // Shows the footer and the stretchable area, then opens the panel either full
                // screen or half depending on IsFull.
                this.OnEvent<OpenMainFooterEvent>().Subscribe(p =>
                {
                    _footer.SetActive(true);
                    _stretchable.gameObject.SetActive(true);
                    
                    if (p.IsFull)
                    {
                        ShowFullScreenFunctionPanel();
                    }
                    else
                    {
                        ShowFunctionPanel();
                    }
                }).DisposeWith(this);
                
                // The virtual-location button is shown only for this one user name, and the check
                // runs once during Init.
                if (UserService.Instance.UserName == "13200000000")
                {
                    refs["VirtualLocBtn"].gameObject.SetActive(true);
                }
            }
        }

        public override void Open()
        {
            base.Open();
            
            // Turns scan mode off in CameraHelper each time the main screen opens.
            CameraHelper.Instance.SetScan(false);
        }

        /// <summary>
        /// Removes the footer click handler and the list's drag listeners. The list listeners are
        /// removed only when the list reference was set.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            EventTriggerListener.Get(_publicPlaceFooter).OnClick -= PublicPlaceFooter_OnClick;

            if (_pPlaceBottomList != null)
            {
                _pPlaceBottomList.onDragStart.RemoveListener(OnBottomDragStart);
                _pPlaceBottomList.onDrag.RemoveListener(OnBottomDrag);
                _pPlaceBottomList.onDragEnd.RemoveListener(OnBottomDragEnd);
            }
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        private void Update()
        {
        }

        /// <summary>
        /// Failed logins change nothing. A successful login refreshes the icon and message badge,
        /// then asks the route panels to refresh.
        /// </summary>
        private void OnLogin(LoginEvent evt)
        {
            if (!evt.IsSuccess)
            {
                return;
            }

            Refresh();
            Publish(new ResetMainRouteLoginEvent()); //主界面路线面板归位
            Publish(new MainPageRouteProcessRefresEvent());
            Publish(new RefreshRouteExploreListEvent());
        }

        /// <summary>
        /// Logout does not check success. On top of the shared refresh, it also reloads the route
        /// list and the hot-collect list.
        /// </summary>
        private void OnLogout(LogoutEvent evt)
        {
            Refresh();
            Publish(new RefreshRouteListEvent());
            Publish(new MainPageRouteProcessRefresEvent());
            Publish(new RefreshRouteExploreListEvent());
            Publish(new HotCollectListRefreshEvent());
        }

        /// <summary>
        /// Reloads the user icon and the new-message marker. Login, logout and external Refresh
        /// calls all go through here.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            UserIconView.RefreshData();
            NewMessageView.HaveNewMessaga();
        }



        private void HaveNewMessage(NewMessageEvent evt)
        {
            NewMessageView.HaveNewMessaga();
        }

        private void UserCenterEntry_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<UserCenterGui>();
        }

        private void MessageCenterEntry_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<MessageCenterGui>();
        }

        #region 按钮触发

        /// <summary>
        /// Scenic-spot layout: the footer and spot list button are shown, the public-place list and
        /// its footer are hidden, and the map shows its active path. The voice icon appears only if
        /// background voice is playing. The panel then collapses.
        /// </summary>
        private void ScenicSpot_OnClick()
        {
            _footerDrag.gameObject.SetActive(true);

            _scenicSpotListsBtn.gameObject.SetActive(true);
            _voiceIcon.gameObject.SetActive(_backGroundPlay);
            _publicPlaceFooter.gameObject.SetActive(false);

            _pPlaceBottomList.gameObject.SetActive(false);

            mapControl.SetActivePath();
            
            HideFunctionPanel();
            _currentState = MainpageFunctionPanelState.Hide;
        }

        /// <summary>
        /// Public-place layout: the scenic footer, list button and voice icon are hidden, the map
        /// path is hidden, and the QuickDrag list is shown.
        /// </summary>
        private void PublicPlace_OnClick(PlaceType placeType)
        {
            if (_pPlaceBottomViewGui == null)
            {
                _pPlaceBottomViewGui =
                    Object.Instantiate(GetComponent<GameObjectRef>()["PPlaceBottomView"])
                        .GetComponent<PPlaceBottomViewGui>();
                _pPlaceBottomViewGui.transform.SetParent(_pPlaceBottomList.transform, false);
                _pPlaceBottomViewGui.Init();
            }


            _footerDrag.gameObject.SetActive(false);
            _scenicSpotListsBtn.gameObject.SetActive(false);
            _voiceIcon.gameObject.SetActive(false);
            _publicPlaceFooter.gameObject.SetActive(false);

            _pPlaceBottomList.gameObject.SetActive(true);
            mapControl.SetHidePath();
            
            HideFunctionPanel();
            // Trace: the state is set to Half, then drag start records the current position. Drag
            // end sees zero movement, which is not more than the sensitivity, so in Half it
            // animates the list to HalfStateHightOther and re-enables QuickDrag. The gestures are
            // null because neither handler reads them.
            _currentState = MainpageFunctionPanelState.Half;
            OnBottomDragStart(null);
            OnBottomDragEnd(null);

            // The chosen place type is handed to the bottom view without awaiting the call.
            _pPlaceBottomViewGui.SetRuleAsync(placeType);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.HasBackBtn = false;
        }

        /// <summary>
        /// Opens the route explore list and waits for it to finish opening.
        /// </summary>
        private async void ScenicSpotListsBtn_OnClick(GameObject obj)
        {
            await GuiManager.Instance.OpenAsync<RouteExploresGui>();
        }

        private void LocateBtn_OnPress(GameObject obj)
        {
            print("LocateBtn_OnPress");
        }

        private void LocateBtn_OnPointPress(GameObject obj)
        {
            print("LocateBtn_OnPointPress");
        }

        private void FunctionBtn_OnClick(GameObject obj)
        {
        }

        /// <summary>
        /// Hides every open GUI before showing the scanner. The sand table button below does the
        /// same before opening its view.
        /// </summary>
        private void Scan_OnPress(GameObject obj)
        {
            GuiManager.Instance.HideAll();
            GuiManager.Instance.Open<ScanGui>();
        }

        private void SandTableBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.HideAll();
            GuiManager.Instance.Open<SandTableGui>();
        }
        #endregion

        #region 帧监听触发

        /// <summary>
        /// The event's int is cast to PlaceType. Values other than Place, CulturalCenter, Toilet or
        /// Traffic only update topPlane and change no layout.
        /// </summary>
        private void SwitchTop(SwitchTopEvent p)
        {
            topPlane = (PlaceType)p.topPlane;

            if (topPlane == PlaceType.Place)
            {
                ScenicSpot_OnClick();
            }

            if (topPlane == PlaceType.CulturalCenter || topPlane == PlaceType.Toilet || topPlane == PlaceType.Traffic)
            {
                PublicPlace_OnClick(topPlane);
            }
        }

        /// <summary>
        /// In Place mode the explore list is closed even when the panel is already collapsed. The
        /// early return below skips only the panel move.
        /// </summary>
        private void ClosePPlaceBottomList(PublicPlaceHideEvent p)
        {
            // 关闭导览列表
            if (topPlane == PlaceType.Place)
            {
                Publish(new CloseExploreListEvent());
            }

            if (_currentState == MainpageFunctionPanelState.Hide)
            {
                return;
            }

            if (topPlane == PlaceType.Place)
            {
                HideFunctionPanel();
            }

            if (topPlane == PlaceType.CulturalCenter || topPlane == PlaceType.Toilet || topPlane == PlaceType.Traffic)
            {
                // In public-place mode the list slides down to zero. The state becomes Hide, the
                // public footer reappears and dragging is re-enabled only once the tween
                // completes.
                _pPlaceBottomList.GetComponent<RectTransform>().DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration)
                    .OnComplete(() =>
                    {
                        _currentState = MainpageFunctionPanelState.Hide;
                        _publicPlaceFooter.SetActive(true);

                        _pPlaceBottomList.enabled = true;
                    });
            }
        }
        #endregion

        #region 主底栏拖动

        /// <summary>
        /// Returns true when vertical travel is under 5 pixels and the gesture was not picked on
        /// the function button. Example: start y 300 and current y 302 give a travel of 2, so the
        /// result is true and OnDragStart and OnDragEnd return early.
        /// </summary>
        private bool CanDrag(Gesture gesture)
        {
            float deltaAxis = Mathf.Abs(gesture.startPosition.y - gesture.position.y);
            // 滚动列表时不拖动
            bool IsScroll = gesture.pickedUIElement == _functionGo;
            return deltaAxis < 5 && !IsScroll;
        }

        //拖动开始时，显示按钮
        public void OnDragStart(Gesture gesture)
        {
            if (CanDrag(gesture))
            {
                return;
            }

            // Reached only for moves of 5 pixels or more, or for gestures on the function button.
            _footer.SetActive(true);
            _stretchable.gameObject.SetActive(true);
        }

        //拖动时，进行范围限制
        public void OnDrag(Gesture gesture)
        {
            Vector2 v = _footerDrag.anchoredPosition;
            // Keeps the footer between 141.4 and the scaled FullScreenStateHightOther while it is
            // being dragged.
            v.y = Mathf.Clamp(v.y, 141.4f, FullScreenStateHightOther);
            _footerDrag.anchoredPosition = v;
        }

        //拖动结束时，进行区间判断，判定状态和区间。
        public void OnDragEnd(Gesture gesture)
        {
            if (CanDrag(gesture))
            {
                return;
            }
            ResetMainFooterPanel();
        }

        /// <summary>
        /// Picks the next footer state from the previous state and the release height. Example at
        /// scale 1: from Hide, a release at 700 (more than 600) goes full screen. From FullScreen,
        /// a release at 1150 snaps back to 1100, a release at 800 goes to Half and a release at 400
        /// collapses. From Half, anything above 600 goes full screen and anything else collapses.
        /// </summary>
        private void ResetMainFooterPanel()
        {
            bool isUpHalfScene = _footerDrag.anchoredPosition.y > HalfStateHight;
            bool isUpFullScene = _footerDrag.anchoredPosition.y > FullScreenStateHight;

            switch (_currentState)
            {
                case MainpageFunctionPanelState.Hide:
                    if (isUpHalfScene)
                    {
                        ShowFullScreenFunctionPanel();
                    }
                    else
                    {
                        ShowFunctionPanel();
                    }
                    break;
                case MainpageFunctionPanelState.Half:
                    HideFunctionPanel();
                    if (isUpHalfScene)
                    {
                        ShowFullScreenFunctionPanel();
                    }
                    else
                    {
                        HideFunctionPanel();
                    }
                    break;
                case MainpageFunctionPanelState.FullScreen:
                    if (isUpFullScene)
                    {
                        _footerDrag.DOKill();
                        _footerDrag.DOAnchorPosY(FullScreenStateHight, ShowFunctoinPanelAnimDuration);
                    }
                    else
                    {
                        if (isUpHalfScene)
                        {
                            ShowFunctionPanel();
                        }
                        else
                        {
                            HideFunctionPanel();
                        }
                    }

                    break;
                default:
                    // Any state outside the three known values throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        // 底栏：半展开
        private void ShowFunctionPanel()
        {
            // The state changes at once, before the tween ends. DOKill stops any running footer
            // tween so two moves never compete.
            _currentState = MainpageFunctionPanelState.Half;
            _footerDrag.DOKill();
            _footerDrag.DOAnchorPosY(HalfStateHight, ShowFunctoinPanelAnimDuration);

            _header.SetActive(true);
            _footer.SetActive(true);
            _stretchable.gameObject.SetActive(true);
            _arrow.SetActive(false);
        }

        // 底栏：收起
        private void HideFunctionPanel()
        {
            // The state changes at once, but the header, footer and arrow only change when the
            // tween completes. If a later call kills this tween with DOKill, the OnComplete does
            // not run.
            _currentState = MainpageFunctionPanelState.Hide;
            _footerDrag.DOKill();
            _footerDrag.DOAnchorPosY(HideStateHight, ShowFunctoinPanelAnimDuration)
                .OnComplete(() =>
                {
                    _header.SetActive(true);
                    _footer.SetActive(false);
                    _stretchable.gameObject.SetActive(false);

                    _arrow.SetActive(true);
                    
                });

            // Published at once, without waiting for the collapse animation.
            Publish(new ResetDragScrollContentPosEvent());
        }

        // 底栏：展开看攻略
        private void ShowFullScreenFunctionPanel()
        {
            // Full screen hides the header and leaves the footer and stretchable area visible.
            _currentState = MainpageFunctionPanelState.FullScreen;
            _footerDrag.DOKill();
            _footerDrag.DOAnchorPosY(PanelFullScreenStateHight, ShowFunctoinPanelAnimDuration);
            _header.SetActive(false);
            _footer.SetActive(true);
            _stretchable.gameObject.SetActive(true);
            _arrow.SetActive(false);
        }

        #endregion

        #region 热门景点列表拖动

        /// <summary>
        /// These three handlers only forward the public-place list's QuickDrag events to the shared
        /// ...ByOjb routines.
        /// </summary>
        public void OnBottomDragStart(Gesture gesture)
        {
            OnDragStartByOjb(_pPlaceBottomList, gesture);
        }

        public void OnBottomDrag(Gesture gestrue)
        {
            OnDragByOjb(_pPlaceBottomList, gestrue);
        }

        public void OnBottomDragEnd(Gesture gesture)
        {
            OnDragEndByOjb(_pPlaceBottomList, gesture);
        }

        #endregion

        #region 公共设施的拖动

        private void PublicPlaceFooter_OnClick(GameObject obj)
        {
            if (topPlane == PlaceType.Toilet || topPlane == PlaceType.Traffic || topPlane == PlaceType.CulturalCenter)
            {
                PublicPlace_OnClick(topPlane);
            }
        }

        private void PublicPlaceHeader_OnClick(GameObject obj)
        {
            if (topPlane == PlaceType.Toilet || topPlane == PlaceType.Traffic || topPlane == PlaceType.CulturalCenter)
            {
                _pPlaceBottomList.GetComponent<RectTransform>().DOAnchorPosY(0f, ShowFunctoinPanelAnimDuration)
                    .OnComplete(() =>
                    {
                        _publicPlaceFooter.SetActive(true);
                        _currentState = MainpageFunctionPanelState.Hide;
                        _pPlaceBottomList.enabled = true;
                    });
            }
        }

        /// <summary>
        /// Hides the public footer, makes sure the list is active, and saves its anchored position
        /// so drag end can measure how far it moved.
        /// </summary>
        private void OnDragStartByOjb(QuickDrag quickDrag, Gesture gesture)
        {
            _publicPlaceFooter.SetActive(false);
            quickDrag.gameObject.SetActive(true);
            preRectPosition = quickDrag.GetComponent<RectTransform>().anchoredPosition;
        }

        /// <summary>
        /// Written by OnDragStartByOjb and read by OnDragEndByOjb. A drag end without a matching
        /// start compares against a stale value.
        /// </summary>
        private Vector2 preRectPosition = new Vector2();

        /// <summary>
        /// Caps the list so it never rises above HalfStateHightOther while dragging. This uses
        /// localPosition, while the snapping code uses anchoredPosition.
        /// </summary>
        private void OnDragByOjb(QuickDrag quickDrag, Gesture gesture)
        {
            var quickDragRect = quickDrag.GetComponent<RectTransform>();

            if (quickDragRect.localPosition.y >= HalfStateHightOther)
            {
                quickDragRect.localPosition = new Vector3(quickDragRect.localPosition.x, HalfStateHightOther,
                    quickDragRect.localPosition.z);
            }
        }

        /// <summary>
        /// A move of at most sensitivity restores the position for the current state. A larger move
        /// above the half height goes to HalfStateHightOther, marks FullScreen and disables
        /// QuickDrag. A lower large move goes from Hide to Half, or from any other state to Hide.
        /// Example at scale 1: start 0, release 120, state Hide gives a travel of 120, more than 50
        /// and below 487.9, so the list moves to 487.9 and becomes Half.
        /// </summary>
        private void OnDragEndByOjb(QuickDrag quickDrag, Gesture gesture)
        {
            RectTransform currentItemRect = quickDrag.GetComponent<RectTransform>();

            bool isUpHalfScene = currentItemRect.anchoredPosition.y > HalfStateHightOther;
            // Example: start 0 and release 30 give a travel of 30, which is not more than 50, so
            // this branch runs and, in Hide, the list returns to 0.
            if (!(Mathf.Abs(currentItemRect.anchoredPosition.y - preRectPosition.y) > sensitivity))
            {
                if (_currentState == MainpageFunctionPanelState.FullScreen)
                {
                    currentItemRect.DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _currentState = MainpageFunctionPanelState.FullScreen;
                            quickDrag.enabled = false;
                        });
                }
                else if (_currentState == MainpageFunctionPanelState.Hide)
                {
                    currentItemRect.DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _publicPlaceFooter.SetActive(true);
                            quickDrag.enabled = true;
                        });
                }
                else if (_currentState == MainpageFunctionPanelState.Half)
                {
                    currentItemRect.DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            quickDrag.enabled = true;
                        });
                }
            }
            else
            {
                // In this branch _currentState changes only inside OnComplete, so it keeps its old
                // value during the 0.2-second tween.
                if (isUpHalfScene)
                {
                    currentItemRect.DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration)
                        .OnComplete(() =>
                        {
                            _currentState = MainpageFunctionPanelState.FullScreen;
                            quickDrag.enabled = false;
                        });
                }
                else
                {
                    if (_currentState == MainpageFunctionPanelState.Hide)
                    {
                        currentItemRect.DOAnchorPosY(HalfStateHightOther, ShowFunctoinPanelAnimDuration)
                            .OnComplete(() =>
                            {
                                _currentState = MainpageFunctionPanelState.Half;
                                quickDrag.enabled = true;
                            });
                    }
                    else
                    {
                        currentItemRect.DOAnchorPosY(HideStateHightOther, ShowFunctoinPanelAnimDuration)
                            .OnComplete(() =>
                            {
                                _publicPlaceFooter.SetActive(true);
                                _currentState = MainpageFunctionPanelState.Hide;
                                quickDrag.enabled = true;
                            });
                    }
                }
            }
        }

        #endregion
    }
}
