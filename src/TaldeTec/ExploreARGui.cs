/*
 * Drives one AR exploration point from its start screen to its exit. Init wires the panels,
 * creates the scan and crosshair effects and the role item, opens the camera and hooks Vuforia
 * pauses; SetArgs stores the point's type, subtype, route and id. Pressing start runs a timed
 * chain: the open-camera effect plays for one second, PrepareModel shows the scan effect, and
 * three seconds later RecognitionModel picks the history or role item GUI. That item calls back
 * into this class for messages, effects and exit. Exit plays the close-camera effect for one
 * second and then closes through GuiManager; Close destroys the items and effects and releases the
 * camera and the pause callback.
 */
using DG.Tweening;
using HedgehogTeam.EasyTouch;
using FensaBex.Common;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;
using FensaBex.TaldeTec.ViewData;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;

namespace TaldeTec
{
    public class ExploreARGui : BaseGui
    {
        /// <summary>
        /// Set in Init to the scan camera; the viewport-to-local placements here and in the item
        /// GUIs convert through it.
        /// </summary>
        [HideInInspector]
        public Camera arCamera;
        private GameObject _startEventPlane;
        private GameObject _prepareEventPlane;
        private GameObject _endEventPlane;
        private GameObject _arrow;

        private GameObject _preparePop;  //识别呼吸框

        /// <summary>
        /// The history item's CollectModel hides this panel when the collect panel takes over.
        /// </summary>
        [HideInInspector]
        public GameObject exploringEventPlane;

        private Text _eventIntro;

        public GameObject _crosshaiEffect;    //瞄准光圈特效
        private GameObject _scanEffect;   //正在扫描特效

        private Text _bgText;
        private Text _messageText;

        /// <summary>
        /// Found by name in the scene during Init; the history item parents its models under it so
        /// they stay in the scene rather than following the camera.
        /// </summary>
        [HideInInspector]
        public GameObject exploreEventRoot;

        [HideInInspector]
        public GameObject close;

        [HideInInspector]
        public bool isLeft = true;
        //类型主|内容
        private int _type; //探索主类型
        private int _subType;  //探索内容
        private int _routeId;//路线id
        private int _exploreId; //点位id

        /// <summary>
        /// 显示文字的计时器
        /// </summary>
        private float messageTime;

        private const int PicDiameter = 477;       //图片直径（此场景参考边长是477，即直径）

        private GameObject GuiRoot;
        private GameObject _exploreRoleItemGuiObj;
        private GameObject _exploreHistoryItemGuiObj;
        private ExploreRoleItemGui _exploreRoleItemGui;
        private ExploreHistoryItemGui _exploreHistoryItemGui;
        private ExploreRoleDto _roleItem;
        private GameObject openCameraEffect;
        private GameObject closeCameraEffect;

        public override void Init()
         {
            base.Init();
            Debug.Log("ARGUI正在初始化");
            var goRef = GetComponent<GameObjectRef>();
             // Must be assigned before StartModelEffect below, since CreateModels projects its
             // effect positions through this camera.
             arCamera = CameraHelper.Instance.ScanCamera;
            _startEventPlane = goRef["StartEvent"].gameObject;
            _startEventPlane.SetActive(true);

            GuiRoot = goRef["GuiRoot"].gameObject;

            _exploreRoleItemGuiObj = goRef["ExploreRoleItemGui"].gameObject;
            close = goRef["Close"].gameObject;
            // The close button does not exit directly; it opens a two-choice pop-up with
            // OnCloseExploreAR as one of its callbacks.
            EventTriggerListener.Get(close).OnClick += (GameObject o) =>
            {
                TipManager.Instance.ShowPop_Double("好不容易探索到能量波动，就这么快走了?", "继续", "退出", OnCloseExploreAR, null, null);
            };

            _eventIntro = goRef["EventIntro"].GetComponent<Text>();

            EventTriggerListener.Get(goRef["StartExploreBtn"].gameObject).OnClick += StartExploreBtn_OnClick;
            _arrow = goRef["Arrow"].gameObject;
            _arrow.SetActive(false);           
            _prepareEventPlane = goRef["PrepareEvent"];
            _preparePop = goRef["PreparePop"];
            exploringEventPlane = goRef["ExploringEvent"];
            _exploreHistoryItemGuiObj = goRef["ExploreHistoryItemGui"];
            _bgText = goRef["BgText"].GetComponent<Text>();
            _messageText = goRef["MessageText"].GetComponent<Text>();
            openCameraEffect = goRef["OpenCameraEffect"];
            closeCameraEffect = goRef["CloseCameraEffect"];
            exploreEventRoot = GameObject.Find("ExploreEventRoot");
            // The point's role, asked for in SetArgs, is what the role and history items show.
            OnEvent<ExploreRoleItemEvent_Receive>().Subscribe(p => _roleItem = p.RoleItem).DisposeWith(this);
            // Builds the effects and the role item now, so _scanEffect exists before the start
            // button can reach PrepareModel, which shows it.
            StartModelEffect();
            OpenCameraDevice();

            // Paired with the unregister in Close, so the callback does not outlive this GUI.
            VuforiaARController.Instance.RegisterOnPauseCallback(OnVuforiaPaused);
        }

        public override void Close()
        {
            base.Close();
            // Nulling each item reference lets a later CreateModels or HistoryModelDoing
            // instantiate a fresh copy instead of touching a destroyed one.
            if (_exploreRoleItemGui != null)
            {
                _exploreRoleItemGui.Close();
                DestroyObj(_exploreRoleItemGui.gameObject);
                _exploreRoleItemGui = null;
            }
            if (_exploreHistoryItemGui != null)
            {
                _exploreHistoryItemGui.Close();
                DestroyObj(_exploreHistoryItemGui.gameObject);
                _exploreHistoryItemGui = null;
            }          
            DestroyObj(_scanEffect);
            DestroyObj(_crosshaiEffect);
            CloseCameraDevice();
            VuforiaARController.Instance.UnregisterOnPauseCallback(OnVuforiaPaused);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            Debug.Log("设置");
            // args[0] must be a FreshExploreEvent; the as-cast gives null for anything else and
            // the next line then throws.
            var openDataEvent = args[0] as FreshExploreEvent;
            _type = openDataEvent.ExploreType;
            _subType = openDataEvent.ExploreSubType;
            _routeId = openDataEvent.RouteId;
            _exploreId = openDataEvent.ExploreId;
            Publish(new ExploreRoleItemEvent_Send { ExploreId = _exploreId });
        }

        public override void OnAppearStart()
        {
            base.OnAppearStart();
            Debug.LogError("AR=======正在执行");
        }

        private void Update()
        {
            // While the banner text is visible, time accumulates, and every full 5 seconds the
            // text gets a 0.8-second scale shake. The counter keeps its value while the text is
            // hidden, so the first shake after it reappears can come early.
            if (_bgText != null && _bgText.gameObject.activeSelf)
            {
                messageTime += Time.deltaTime;
                if (messageTime >= 5)
                {
                    messageTime = 0;
                    _bgText.transform.DOShakeScale(0.8f, 1, 10, 90);
                }
            }
        }

        public virtual void StartModelEffect()
        {
            StartModel();
        }

        public virtual void StartModel()
        {
            _startEventPlane.SetActive(true);
            close.SetActive(true);
            CreateModels();
        }

        public virtual void CreateModels()
        {
            Debug.Log("创建模型");            

            // Reuses an existing role item. StartInit runs on every call, with whatever _roleItem
            // holds at that moment.
            if (_exploreRoleItemGui == null)
            {
                _exploreRoleItemGui = GameObject.Instantiate(_exploreRoleItemGuiObj).GetComponent<ExploreRoleItemGui>();
            }
            _exploreRoleItemGui.transform.SetParent(GuiRoot.transform, false);
            _exploreRoleItemGui.StartInit(this,_roleItem,_routeId,_exploreId);

         //设置扫描动画位置
          Vector3 pos =  arCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 200f));
            // The scan effect sits at the bottom centre of the view (viewport 0.5, 0.1), 200 units
            // ahead. The world point is converted into arCamera's local space, which matches its
            // parent because arCamera is the scan camera.
            if (_scanEffect == null)
            {
                _scanEffect = GameObject.Instantiate(GetComponent<GameObjectRef>()["saomiao"]);
                _scanEffect.transform.SetParent(CameraHelper.Instance.ScanCamera.transform, true);
            }
            // Both effects start hidden; PrepareModel shows the scan effect and RecognitionModel
            // swaps it for the crosshair.
            _scanEffect.SetActive(false);
            _scanEffect.transform.localPosition = arCamera.transform.InverseTransformPoint(pos);
           
            //设置光圈动画位置
            if (_crosshaiEffect == null)
            {
                _crosshaiEffect = GameObject.Instantiate(GetComponent<GameObjectRef>()["zhunxing"]);
                _crosshaiEffect.transform.SetParent(CameraHelper.Instance.ScanCamera.transform, false);
            }
            _crosshaiEffect.SetActive(false);

            // The crosshair goes at the exact centre of the view, 1.3 units in front of the
            // camera.
            pos = arCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 1.3f));
            _crosshaiEffect.transform.localPosition = arCamera.transform.InverseTransformPoint(pos);
           
        }

        private void StartExploreBtn_OnClick(GameObject obj)
        {
            // The open-camera effect plays for one second before PrepareModel hides it.
            _startEventPlane.SetActive(false);
            openCameraEffect.gameObject.SetActive(true);
            Tools.Delay(1.0f, PrepareModel);
        }

        /// <summary>
        /// Two timers start in parallel from this call: the prompt pop-up appears at 1 s and
        /// recognition starts at 3 s. The pop-up is therefore up for about 2 s before
        /// RecognitionModel hides the prepare plane.
        /// </summary>
        public virtual void PrepareModel()
        {
            // Clearing the message also hides the banner text.
            SetMessageText("");
            openCameraEffect.gameObject.SetActive(false);
            _prepareEventPlane.SetActive(true);
            //修改开始探索再出提使框
            _scanEffect.SetActive(true);
            _preparePop.SetActive(false);
            //3秒后开始探索
            Tools.Delay(3, () =>
            {
                RecognitionModel();
            });
            //1秒后出提使框
            Tools.Delay(1, () =>
            {
                _preparePop.SetActive(true);
            });
        }

        public virtual void RecognitionModel()
        {
            
            _crosshaiEffect.SetActive(true);
            _scanEffect.SetActive(false);
            _prepareEventPlane.SetActive(false);

            // Only two combinations open an item: NoType with the History subtype, and any other
            // type with the Person subtype. Every other pair leaves just the crosshair shown.
            if (_type == (int)ExploreType.NoType)
            {
                if (_subType == (int)NoType.History)
                {
                    HistoryModelDoing();
                }                
            }
            else
            {
                if (_subType == (int)ImType.Person)
                {
                    RoleModelDoing();
                }                
            }
        }

        public virtual void HistoryModelDoing()
        {
            // Same reuse-or-instantiate pattern as for the role item. Parenting under GuiRoot
            // without keeping the world position keeps the item's prefab-local layout.
            if (_exploreHistoryItemGui == null)
            {
                _exploreHistoryItemGui = GameObject.Instantiate(_exploreHistoryItemGuiObj).GetComponent<ExploreHistoryItemGui>();
            }
            _exploreHistoryItemGui.transform.SetParent(GuiRoot.transform, false);
            _exploreHistoryItemGui.StartInit(this,_roleItem,_routeId,_exploreId);
        }

        public virtual void RoleModelDoing()
        {
            if (_exploreRoleItemGui == null)
            {
                _exploreRoleItemGui = GameObject.Instantiate(_exploreRoleItemGuiObj).GetComponent<ExploreRoleItemGui>();
            }
            _exploreRoleItemGui.transform.SetParent(GuiRoot.transform, false);
            _exploreRoleItemGui.StartInit(this, _roleItem, _routeId, _exploreId);
        }

        public virtual void EndModelEffect()
        {
            EndModel();
        }

        public virtual void EndModel()
        {
            OnCloseExploreAR();
        }

        /// <summary>
        /// Draws a value between min and max and redraws by recursion while it falls inside
        /// [outMin, outMax]. For example, (-25, 25, -15, 15) returns a value in -25..25 that never
        /// lies within -15..15.
        /// </summary>
        public virtual float GetRandomValue(float min, float max, float outMin, float outMax)
        {
            float value = UnityEngine.Random.Range(min, max);
            if (value >= outMin && value <= outMax)
                value = GetRandomValue(min, max, outMin, outMax);
            return value;
        }

        public virtual void CloseCameraDevice()
        {
            CameraDeviceHelper.Instance.CloseCameraDevice();
        }

        public virtual void OpenCameraDevice()
        {
            CameraDeviceHelper.Instance.OpenCameraDevice();
        }

        public virtual void OnVuforiaPaused(bool paused)
        {
            // Only a resume (paused is false) closes this GUI; a pause itself does nothing here.
            if (paused == false)
            {
                GuiManager.Instance.Close(this);
            }
        }

        /// <summary>
        /// Shared exit path for the close pop-up and EndModel: the close-camera effect shows for
        /// one second, then the GUI is closed.
        /// </summary>
        public virtual void OnCloseExploreAR()
        {
            closeCameraEffect.gameObject.SetActive(true);
            Tools.Delay(1f, () =>
            {
                closeCameraEffect.gameObject.SetActive(false);
                GuiManager.Instance.Close(this);
            });
        }

        public virtual void SetMessageText(string text)
        {
            // Null or empty text hides the banner; both text fields always receive the same value.
            var isEmpty = string.IsNullOrEmpty(text);
            _bgText.gameObject.SetActive(!isEmpty);
            _bgText.text = text;
            _messageText.text = text;
        }

        public virtual void DestroyObj(GameObject obj)
        {
            // Null is ignored. Deactivating first hides the object at once, because Unity's
            // Destroy takes effect only after the current frame.
            if (obj != null)
            {
                obj.SetActive(false);
                Destroy(obj);
                obj = null;
            }
        }

        public virtual void SetEffect(GameObject obj, Vector3 point)
        {
            // Generic form of the placement in CreateModels. point is a viewport coordinate whose
            // z is the distance from the camera, and the result is written as a local position, so
            // obj must be a child of the AR camera.
            Vector3 pos = arCamera.ViewportToWorldPoint(point);
            obj.transform.localPosition = arCamera.transform.InverseTransformPoint(pos);
        }
    }
}
