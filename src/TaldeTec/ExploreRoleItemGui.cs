/*
 * Runs one AR role-discovery sequence. StartInit wires the view and spawns the person and ring
 * models. While the collect panel is up, FixedUpdate times a press held on the ring. The player
 * then throws the ring at the person while Update pulses a circle; WakeUpModel, EndPress and
 * WakeUpReulst chain through callbacks and delays, and a failed throw loops back to WakeUpModel. A
 * successful throw reaches RoleInfo, which reports completion and shows the role card; dialog
 * lines then arrive by event and advance one per click. Close unhooks the clicks and destroys the
 * spawned models.
 */
using System.Collections.Generic;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using FensaBex.Common;
using DG.Tweening;

namespace TaldeTec
{
    public partial class ExploreRoleItemGui : uFrameComponent
    {

        #region Views
        protected ExploreRoleView exploreRoleView;
        #endregion Views

        #region Public Members

        [Inject]
        public ExploreARController ExploreRoleController;

        GameObject _models;
        GameObject _collectEventPlane;
        GameObject _wakeUpEventPlane;
        GameObject _rolePlane;
        GameObject _dialogPlane;
        GameObject _collectEventBG;
        GameObject _wakeUpEventBG;

        GameObject _circle;
        GameObject _circleBG;

        GameObject _ringModel;
        GameObject _personModel;

        GameObject _quan;
        GameObject _guangbo;
        GameObject _guangboFail;
        GameObject _juji;
        Animator _dizuo;
        GameObject _roleComeon;
        GameObject _roleDialogComeon;
        GameObject _tip;
        /// <summary>
        /// DragObject on the ring model, found in CreateModels; its EnableDrag flag and end-press
        /// callback gate the throw.
        /// </summary>
        DragObject dragObj;
        Text _roleName;
        Text _roleContent;

        ChatScrollView _chatScrollView;
        #endregion

        #region Private Memberss
        /// <summary>
        /// Set on the first FixedUpdate step of a hold and cleared on release or after a wake-up,
        /// so _downMouseTime is reset once per hold rather than every step.
        /// </summary>
        bool _isPress = false;
        /// <summary>
        /// Per-frame scale step for the pulsing circle, switched to +0.01 or -0.01 in Update; the
        /// starting 0.1 is replaced only once the scale crosses a bound.
        /// </summary>
        float _circleChangeValue = 0.1f;
        int _routeId;
        /// <summary>
        /// Ring position captured when dragging is enabled; EndPress compares against it to ignore
        /// releases that did not move the ring.
        /// </summary>
        Vector3 _startPoint = Vector3.zero;
        int _exploreId = 0;
        int _curDialogNums = 0;
        float _downMouseTime = 0;
        float _progressTime = 0;
        /// <summary>
        /// Set once a real throw is released; while isLeft is false, Update then stops pulsing the
        /// circle.
        /// </summary>
        bool isEndDrag = false;
        /// <summary>
        /// Becomes true when a RreshMapPointInfoEvent_Receive arrives after Init; Close then opens
        /// FigureGui for this explore id.
        /// </summary>
        bool isComplete = false;

        ExploreRoleDto _roleItem;
        List<ExploreRoleDialogDto> _roleDialogItems;
        ExploreARGui _exploreARGui;
        #endregion        

        /// <summary>
        /// Init must run first because it resolves exploreRoleView, which _ExploreId is written to,
        /// and OnStart needs _roleItem and _exploreARGui set before CreateModels uses them.
        /// </summary>
        public void StartInit(ExploreARGui ExploreARGui,ExploreRoleDto roleItem,int routeId,int exploreId)
        {
            Init();
            _roleItem = roleItem;
            _routeId = routeId;
            _exploreId = exploreId;
            exploreRoleView._ExploreId = _exploreId.ToString();
            _exploreARGui = ExploreARGui;
            OnStart();
        }

        private void Init()
        {
            // Every child reference comes from the GameObjectRef name lookup, so these keys must
            // exist on this object.
            GameObjectRef views = GetComponent<GameObjectRef>();
            _collectEventPlane = views["CollectEvent"].gameObject;
            _wakeUpEventPlane = views["WakeUpEvent"].gameObject;
            _rolePlane = views["RolePlane"].gameObject;
            _dialogPlane = views["RoleDialogPlane"].gameObject;
            exploreRoleView = views["View"].GetComponent<ExploreRoleView>();
            _tip = views["Tip"].gameObject;
            _tip.SetActive(false);
            // Tapping the tip closes the whole AR screen through the parent gui.
            EventTriggerListener.Get(_tip).OnClick += (p) =>
            {
                _exploreARGui.OnCloseExploreAR();
            };
            _collectEventBG = views["CollectEventBG"].gameObject;
            _wakeUpEventBG = views["WakeUpEventBG"].gameObject;
            _circle = views["Circle"].gameObject;
            _circleBG = views["CircleBG"].gameObject;
            _roleName = views["RoleName"].GetComponent<Text>();
            _roleContent = views["RoleContent"].GetComponent<Text>();
            _roleComeon = views["RoleComeon"].gameObject;
            EventTriggerListener.Get(_roleComeon).OnClick += OnClickRoleComeon;

            _dialogPlane = views["RoleDialogPlane"].gameObject;
            _chatScrollView = views["CenterScrollView"].GetComponent<ChatScrollView>();
            _roleDialogComeon = views["RoleDialogComeon"].gameObject;

            EventTriggerListener.Get(_roleDialogComeon).OnClick += OnClickRoleDialogComeon;
            _roleDialogItems = new List<ExploreRoleDialogDto>();
            // Dialog lines arrive after OnClickRoleComeon publishes its request; each reply
            // replaces the list and switches to the dialog panel. DisposeWith ties the
            // subscription to this component's lifetime.
            OnEvent<ExploreRoleDialogItemsEvent_Receive>().Subscribe(p =>
            {
                _roleDialogItems = p.RoleDialogItems;
                RoleDialog();
            }).DisposeWith(this);
            isComplete = false;
            OnEvent<RreshMapPointInfoEvent_Receive>().Subscribe(p =>
            {
                isComplete = true;
            }).DisposeWith(this);
        }

        /// <summary>
        /// Detaches the two click handlers added in Init, so a later Init on the same objects does
        /// not stack a second handler, then destroys the spawned models through the parent gui.
        /// </summary>
        public void Close()
        {
            EventTriggerListener.Get(_roleComeon).OnClick -= OnClickRoleComeon;
            EventTriggerListener.Get(_roleDialogComeon).OnClick -= OnClickRoleDialogComeon;
            _exploreARGui.DestroyObj(_models);
            _exploreARGui.DestroyObj(_ringModel);
            if(isComplete)
                GuiManager.Instance.Open<FigureGui>(_exploreId);
        }
        #region Start

        /// <summary>
        /// Models are created only when a role was supplied; every panel and the tip start hidden
        /// either way.
        /// </summary>
        void OnStart()
        {
            if (_roleItem != null)
            {
                CreateModels();
            }
            _collectEventPlane.SetActive(false);
            _wakeUpEventPlane.SetActive(false);
            _rolePlane.SetActive(false);
            _dialogPlane.SetActive(false);
            _tip.SetActive(false);
        }
        /// <summary>
        /// Pulses the circle only while the person exists and the wake-up panel and circle are
        /// shown. When isLeft is true, the background and dragging are turned off but the pulse
        /// continues; when it is false, the pulse stops once the ring has been thrown.
        /// </summary>
        void Update()
        {
            var isLeft = _exploreARGui.isLeft;
            if (_personModel != null && _wakeUpEventPlane != null && _wakeUpEventPlane.activeSelf)
            {
                if (_circle.activeSelf)
                {
                    _wakeUpEventBG.SetActive(!isLeft);
                    dragObj.EnableDrag = !isLeft;
                    if(!isLeft && isEndDrag)
                    {
                        return;
                    }
                    // The scale bounces between 0.3 and 1 in 0.01 steps, for example 70 frames
                    // from 0.3 up to 1 and 70 back down. The value frozen when the throw hides the
                    // circle decides the outcome in WakeUpReulst.
                    float scaleValue = _circle.transform.localScale.x;
                    if (scaleValue <= 0.3f)
                    {
                        _circleChangeValue = 0.01f;
                    }
                    if (scaleValue >= 1)
                    {
                        _circleChangeValue = -0.01f;
                    }
                    _circle.transform.localScale = _circle.transform.localScale + Vector3.one * _circleChangeValue;
                }
            }
        }

        /// <summary>
        /// Times a held press on the ring while the collect panel is up. When isLeft is true, the
        /// background and juji are hidden and no timing happens.
        /// </summary>
        void FixedUpdate()
        {
            var isLeft = _exploreARGui.isLeft;
            if (_collectEventPlane == null || _collectEventPlane.activeSelf == false)
                return;

            _collectEventBG.SetActive(!isLeft);
            if (isLeft)
            {
                _juji.SetActive(false);
                return;
            }
            // Only the first step of a hold resets the timer and shows juji; later steps keep
            // adding to it.
            if (Input.GetMouseButton(0) && !_isPress)
            {
                _downMouseTime = 0;
                _isPress = true;
                _juji.SetActive(true);
            }
            RaycastHit hit;
            // The ray runs from the AR camera through the pointer. A hit collider whose name
            // contains the ring model's name counts, and time builds only while the pointer stays
            // on it.
            if (Physics.Raycast(_exploreARGui.arCamera.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (_isPress && hit.collider.name.IndexOf(_ringModel.name) != -1)
                {
                    _downMouseTime += Time.deltaTime;

                    // Time.deltaTime inside FixedUpdate is the fixed step, so this fires after
                    // about 150 steps at 0.02 s. WakeUpModel hides the collect panel, so later
                    // steps return early even if the button is still held.
                    if (_downMouseTime > 3)
                    {
                        WakeUpModel();
                        _isPress = false;
                    }
                }
            }
            // Releasing clears the press, so the next hold starts timing from zero.
            if (!Input.GetMouseButton(0))
            {
                _juji.SetActive(false);
                _isPress = false;
            }
        }

        /// <summary>
        /// Requests this explore's dialog lines; the reply is handled by the subscription in Init.
        /// </summary>
        void OnClickRoleComeon(GameObject obj)
        {
            Publish(new ExploreRoleDialogItemsEvent_Send() { ExploreId = _exploreId });
        }
        void OnClickRoleDialogComeon(GameObject obj)
        {
            SetDialogSort();
        }

        #endregion
        #region Method

        /// <summary>
        /// _models and _ringModel are instantiated only when missing, so a repeat call reuses them
        /// but still gives the person a new random x and looks up the children again. The models
        /// container sits at z 60.
        /// </summary>
        void CreateModels()
        {
            if(_models == null)
            {
                _models = GameObject.Instantiate(GetComponent<GameObjectRef>()["ExploreLookForRoleModels"]).gameObject;
                _models.transform.localPosition = new Vector3(0,0,60);
            }

            _personModel = _models.transform.Find("person").gameObject;
            _personModel.transform.localPosition = new Vector3(_exploreARGui.GetRandomValue(-25,25,-15,15),0,0);

            _guangbo = _personModel.transform.Find("guangbo").gameObject;
            _guangboFail = _personModel.transform.Find("guangbo_sb").gameObject;
            _personModel.SetActive(false);
            _guangbo.SetActive(false);
            _guangboFail.SetActive(false);

            if(_ringModel == null)
            {
                _ringModel = GameObject.Instantiate(GetComponent<GameObjectRef>()["jiezhi"]);
                _ringModel.transform.SetParent(CameraHelper.Instance.ScanCamera.transform, false);
                _ringModel.transform.localScale = Vector3.one * 1.2f;
            }
            // Viewport point (0.5, 0.1) at depth 2.5 is the bottom centre of the AR camera's view;
            // the world point is converted into that camera's local space and used as the ring's
            // local position.
            var pos = _exploreARGui.arCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 2.5f));
            _ringModel.transform.localPosition = _exploreARGui.arCamera.transform.InverseTransformPoint(pos);
            dragObj = _ringModel.GetComponent<DragObject>();
            _juji = _ringModel.transform.Find("juji").gameObject;
            _ringModel.SetActive(false);
            _juji.SetActive(false);
            _dizuo = _personModel.transform.Find("dizuo").GetComponent<Animator>();
        }

        /// <summary>
        /// Shows the ring and the collect panel, which lets FixedUpdate start timing a hold, and
        /// sets the dizuo animator's change flag.
        /// </summary>
        void CollectModel()
        {
            _dizuo.SetBool("change", true);
            _ringModel.SetActive(true);
            _collectEventPlane.SetActive(true);
            _exploreARGui.SetMessageText("借助鼓浪屿能量，唤醒人物吧");
        }

        void QuanClose()
        {}

        /// <summary>
        /// Reached after a completed hold and again three seconds after each failed throw. It
        /// reparents the ring under the AR camera, resets its position, scale and angle, re-enables
        /// dragging and re-registers EndPress, so each attempt starts from the same pose.
        /// </summary>
        void WakeUpModel()
        {
            _circle.gameObject.SetActive(true);
            _circleBG.gameObject.SetActive(true);
            _juji.SetActive(false);
            _ringModel.transform.SetParent(_exploreARGui.arCamera.transform);
            var pos = _exploreARGui.arCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 2.5f));
            _ringModel.transform.localPosition = _exploreARGui.arCamera.transform.InverseTransformPoint(pos);
            _ringModel.transform.localScale = Vector3.one * 1.2f;
            _ringModel.transform.localEulerAngles = new Vector3(0, 90, 0);
            _collectEventPlane.SetActive(false);
            _wakeUpEventPlane.SetActive(true);
            _exploreARGui.SetMessageText("在能量稳定时抛出戒指");
            // Captured after repositioning, so EndPress can tell an untouched release from a
            // throw.
            _startPoint = dragObj.transform.position;
            dragObj.EnableDrag = true;
            isEndDrag = false;
            _guangbo.SetActive(false);
            _juji.SetActive(false);
            dragObj.SetEndPressCallBack += EndPress;
        }

        /// <summary>
        /// A release at the unchanged start position is ignored and keeps the callback registered.
        /// A real drag unregisters it, stops dragging and hides the circle, which freezes its
        /// scale.
        /// </summary>
        void EndPress(string name)
        {
            if(_startPoint == dragObj.transform.position)
            {
                return;
            }
            dragObj.SetEndPressCallBack -= EndPress;
            dragObj.EnableDrag = false;
            isEndDrag = true;
            _circle.gameObject.SetActive(false);
            _circleBG.gameObject.SetActive(false);

            // The parabola runs from the ring's current world position to 12 units above the
            // person, and WakeUpReulst is called when it lands.
            AniTwoPointParabola ap = _ringModel.GetComponent<AniTwoPointParabola>();
            ap.ptStart = _ringModel.transform.position;
            ap.ptTarget = _personModel.transform.position + Vector3.up * 12;
            ap.maxScale = 10;
            ap.Reset();
            ap.lookAtVt3 = new Vector3(180, 90, 0);
            ap.IsLookAt = true;
            ap.SetEndMoveCallBack += WakeUpReulst;
        }

        /// <summary>
        /// Judges the throw by the circle's frozen scale. A value below 0.5, such as 0.42, clears
        /// the message and opens the role info after 3 s. A value of 0.5 or more shows the failure
        /// message, swaps guangbo for guangbo_sb at 1.5 s and restarts WakeUpModel at 3 s.
        /// </summary>
        void WakeUpReulst()
        {
            _ringModel.GetComponent<AniTwoPointParabola>().SetEndMoveCallBack -= WakeUpReulst;
            _guangbo.SetActive(true);
            _guangboFail.SetActive(false);
            if (_circle.transform.localScale.x < 0.5f)
            {
                _exploreARGui.SetMessageText("");
                Tools.Delay(3, RoleInfo);
            }
            else
            {
                _exploreARGui.SetMessageText("哎呀！能量过多啦！");
                Tools.Delay(3, WakeUpModel);
                Tools.Delay(1.5f, () =>
                {
                    _guangbo.SetActive(false);
                    _guangboFail.SetActive(true);
                });
            }
        }

        /// <summary>
        /// Publishes completion with the explore and route ids, tears down both models and the
        /// camera device, and hides the parent's close button. It then shows the role's name and
        /// introduction, and the tip becomes the way out.
        /// </summary>
        void RoleInfo()
        {
            this.Publish(new ExploreCompleteEvent_Send() { ExploreId = _exploreId, RouteId = _routeId });
            _guangbo.SetActive(false);
            _exploreARGui.DestroyObj(_models);
            _exploreARGui.DestroyObj(_ringModel);
            _exploreARGui.CloseCameraDevice();
            _exploreARGui.close.SetActive(false);
            _tip.SetActive(true);
            _wakeUpEventPlane.SetActive(false);
            _rolePlane.SetActive(true);
            _roleName.text = _roleItem.Name;
            _roleContent.text = _roleItem.Introduction;
        }

        /// <summary>
        /// Switches from the role card to the dialog panel. With at least one line, it resets the
        /// counter, clears the chat view and adds the first line, and chatInitBack lays out each
        /// row. A null or empty list only switches the panels.
        /// </summary>
        void RoleDialog()
        {
            _rolePlane.SetActive(false);
            _dialogPlane.SetActive(true);
            if(_roleDialogItems != null && _roleDialogItems.Count > 0)
            {
                _curDialogNums = 0;
                _chatScrollView.Init(new List<string>());
                _chatScrollView.InitItemCallBack = chatInitBack;
                _chatScrollView.Add(_roleDialogItems[0].Content);
            }
        }

        void SetDialogSort()
        {
            if(_curDialogNums >= _roleDialogItems.Count -1)
            {
                _exploreARGui.EndModelEffect();
                return;
            }
            _curDialogNums++;
            _chatScrollView.Add(_roleDialogItems[_curDialogNums].Content);
        }

        /// <summary>
        /// RoleId 0 uses the self bubble and any other value the other bubble; both are labelled
        /// with the role's name. The background keeps its width and gets the text's preferred
        /// height plus 20, for example 64 becomes 84.
        /// </summary>
        void chatInitBack(GameObject obj, int index)
        {
            GameObject self = obj.transform.Find("self").gameObject;
            GameObject other = obj.transform.Find("other").gameObject;
            if (_roleDialogItems[index].RoleId == 0)
            {
                self.SetActive(true);
                other.SetActive(false);
                self.transform.Find("name").GetComponent<Text>().text = _roleItem.Name;
                self.transform.Find("text").GetComponent<Text>().text = _roleDialogItems[index].Content;
                float height = self.transform.Find("text").GetComponent<Text>().preferredHeight;
                var bgSize = self.transform.Find("bg").GetComponent<RectTransform>().sizeDelta;
                self.transform.Find("bg").GetComponent<RectTransform>().sizeDelta = new Vector2(bgSize.x, height + 20);
            }
            else
            {
                self.SetActive(false);
                other.SetActive(true);
                other.transform.Find("name").GetComponent<Text>().text = _roleItem.Name;
                other.transform.Find("text").GetComponent<Text>().text = _roleDialogItems[index].Content;
                float height = other.transform.Find("text").GetComponent<Text>().preferredHeight;
                var bgSize = other.transform.Find("bg").GetComponent<RectTransform>().sizeDelta;
                other.transform.Find("bg").GetComponent<RectTransform>().sizeDelta = new Vector2(bgSize.x, height + 20);
            }

        }
        #endregion

    }
}
