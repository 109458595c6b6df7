/*
 * Runs an AR throwing game. After StartInit, prefabs chosen by the place id are spawned under an
 * anchor root, and a draggable sphere parked near the bottom of the AR camera's view is flicked
 * upward to launch a physics seed. A seed exit that hits the target sphere plays a disappear
 * effect and, after a delay, opens a role profile and then a step-by-step dialog loaded from two
 * REST calls. A miss resets the sphere for another try. A UI-layer clone of the sphere follows the
 * dragged original each frame, and an arrow points toward the target while it is off screen.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.TaldeTec.View;
using DG.Tweening;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Collections.Generic;
using uFrame.Kernel;
using FensaBex.Common;

namespace TaldeTec
{
	public class CharacterARGui:uFrameComponent
	{
		/// <summary>
		/// Outer drag gate set by SetDragValue; SetObjDrag can only enable dragging while this is
		/// true.
		/// </summary>
		private bool isDrag = true;

		/// <summary>
		/// InitModel reads indices 0 to 3 of these four arrays, so each needs at least four entries
		/// in matching order.
		/// </summary>
		[SerializeField]
		public GameObject[] BallEffects;
        [SerializeField]
        public GameObject[] SeedEffects;
        [SerializeField]
        public GameObject[] DisappearEffects;
        [SerializeField]
        public GameObject[] RoleModels;
        private GameObject _ballEffect;
        private GameObject _seedEffect;
        private GameObject _disappearEffect;
        private GameObject _seedEffectGB;
        private GameObject _ballEffectGB;
        private GameObject _disappearEffectGB;
        private GameObject _roleModelGB;
        private PlaceDto _placeDto;
        private FigureDto _figureDto;
        private ExploreRoleDto _exploreRoleDto;
        private PersonalInfoDto _personalInfoDto;
        private RestService _restService;
        private int _exploreID;
        private GameObject _roleModel;
        private Camera arCamera;
        private Camera uiCamera;
     
        //UI模型
        private GameObject _sphereModelUI;
        //uGui模型
        private GameObject _sphereModelUI2;
        //AR上的Explore根节点
        private GameObject exploreEventRoot;
        //AR模型
        private GameObject _models;
        //球模型
        private GameObject _sphereModel;
        //种子模型
        private GameObject _seedModel;
        //返回主UI按钮事件
        public Action CloseClickBack;

        //唤醒提示
        private GameObject _wakeupEventBG;
        //手
        private GameObject _hand;
        //背景文字
        private Text _bgText;
        //箭头
        private GameObject _arrow;
        //文字计时器
        private float _messageTime = 0f;
        //箭头是否开启
        private bool isArraw = false;
        //指引物体
        private GameObject exploreModel = null;
        public List<GameObject> RoleDialogs;
        //拖拽
        private DragObj dragObject;
        //碰撞
        private CollisionObject collisionObject;
        //计时器
        private List<FensaBex.Common.Timer> timers;
        //原始ARContent
        private ArContentGui _arContentGui;
        //任务说明
        private GameObject _rolePlane;
        private Text _roleName;
        private Image _roleImage;
        private string _roleIamgeName;
        private Text _tagName;
        private Text _introduction;
        //任务对话
        private GameObject _roleDialogPlane;
        private Image _roleDialogImage;
        private Text _dialogContent;
        private GameObject _roleDialogName;
        private GameObject _dialogContinueBtn;
        private List<ExploreRoleDialogDto> _roleDialogItems;
        /// <summary>
        /// Index of the next dialog entry. DialogDisplay shows that entry and then advances, and it
        /// ends the dialog once the index passes the last entry.
        /// </summary>
        private int _curDialogNums = 0;
        /// <summary>
        /// Update writes gravity times gravityCoef into Physics.gravity every frame, which gives
        /// -29.4 on y. HitSphere also scales its impulse by gravityCoef.
        /// </summary>
        private float gravity = -9.8f;
        private float gravityCoef = 3f;

        //拖尾值
        private Vector3 prePosition;
        /// <summary>
        /// Point the current flick is measured from. It is set on press and moved to the current
        /// spot whenever the sphere rests for a frame during the drag.
        /// </summary>
        private Vector3 startLocalPosition;
        /// <summary>
        /// Camera-local rest position of the draggable sphere. A release here counts as a tap, and
        /// the sphere returns here after a miss.
        /// </summary>
        private Vector3 startDragPosition;
        /// <summary>
        /// Guards ExitCallBack so only the first seed exit after a throw is handled; it is cleared
        /// when a new throw starts.
        /// </summary>
        private bool isCollision;
        /// <summary>
        /// Multiplier from the flick direction to impulse size, applied before the z clamp in
        /// HitSphere.
        /// </summary>
        private float forceCoef = 50f;
        protected override void Start ()
        {
			base.Start ();
		}

		public override void KernelLoaded ()
		{
            base.KernelLoaded();
		}

		/// <summary>
		/// 数据初始化
		/// </summary>
		public void StartInit (PlaceDto placeDto, ArContentGui arContentGui,FigureDto figureDto,PersonalInfoDto personalInfoDto)
        {
            // The REST client is resolved before Init because InitData issues its requests from
            // inside Init.
            _restService= uFrameKernel.Container.Resolve<RestService>();
            _placeDto = placeDto;
            _arContentGui = arContentGui;
            _figureDto = figureDto;
            _exploreID = _placeDto.Id;
            _personalInfoDto = personalInfoDto;
            // Init must run before InitModel, because CreatModels needs the AR camera and
            // ExploreEventRoot found there and WakeUpModel uses the wake-up panel.
            Init();
            InitModel(_exploreID);
        }

        private  void Init()
        {
            // Each UI part below is looked up by key in the GameObjectRef on this object.
            GameObjectRef gameObjectRef = GetComponent< GameObjectRef>();
            arCamera = CameraHelper.Instance.ScanCamera;
            uiCamera = CameraHelper.Instance.UiCamera;
            exploreEventRoot = GameObject.Find("ExploreEventRoot");

            _bgText = gameObjectRef["BgText"].GetComponent<Text>();
            _arrow = gameObjectRef["Arrow"];
            _wakeupEventBG = gameObjectRef["WakeupEventBG"];
            // Moves the wake-up hint under this object's third child.
            _wakeupEventBG.transform.SetParent(this.transform.GetChild(2));
            _hand = gameObjectRef["Hand"];

            _rolePlane = gameObjectRef["RolePlane"];
            _roleImage = gameObjectRef["RoleImage"].GetComponent<Image>();
            _tagName = gameObjectRef["TagName"].GetComponent<Text>();
            _introduction = gameObjectRef["RoleIntroduction"].GetComponent<Text>();
            _roleName= gameObjectRef["RoleName"].GetComponent<Text>();
            // Both panels start hidden. ExploreSuccess opens the profile, and the ContinueBtn
            // click swaps it for the dialog.
            _rolePlane.SetActive(false);
            
            _roleDialogPlane = gameObjectRef["RoleDialogPlane"];
            _roleDialogPlane.SetActive(false);
            _roleDialogImage = gameObjectRef["RoleDialogImage"].GetComponent<Image>();
            _dialogContent = gameObjectRef["DialogContent"].GetComponent<Text>();
            _roleDialogName = gameObjectRef["RoleDialogName"];
            _dialogContinueBtn = gameObjectRef["DialogContinueBtn"];
            _roleDialogItems = new List<ExploreRoleDialogDto>();

            EventTriggerListener.Get(gameObjectRef["CloseArBtn"]).OnClick += (o) =>
            {
                CloseClickBack?.Invoke();
            };

            EventTriggerListener.Get(gameObjectRef["ContinueBtn"]).OnClick += (o) =>
            {
                _rolePlane.SetActive(false);
                _roleDialogPlane.SetActive(true);
                DialogDisplay();
            };

            // Each click shows the next dialog entry, or ends the AR content after the last one.
            EventTriggerListener.Get(_dialogContinueBtn).OnClick += (o) =>
            {
                DialogDisplay();
            };
            // InitData is async void and returns at its first await, so the models are built
            // before role data or dialog lines arrive.
            InitData();

            // Bobs the hand hint 1.2 units up and back, one second each way, looping forever.
            _hand.transform.DOMoveY(_hand.transform.position.y + 1.2f, 1.0f).SetLoops(-1, LoopType.Yoyo);
        }

        /// <summary>
        /// Fills the profile panel and the dialog list from the explore role and figure data. Until
        /// the dialog request completes, the list is the empty one created in Init, so
        /// DialogDisplay would end the dialog at once.
        /// </summary>
        private async void InitData()
        {
            _exploreRoleDto = await GetExploreRoleByExploreId(_exploreID);
            _roleName.text = _figureDto.Name;
            // The role request returns null on failure, so the image name is then null and the
            // icon load below is skipped.
            _roleIamgeName = _exploreRoleDto?.ImageName;
            _tagName.text = _figureDto.FigureLabel;
            _introduction.text = _figureDto.Brief;
            if (_roleIamgeName != null)
            {
                await ServiceTools.ShowIcon(_roleImage, _roleIamgeName);
            }
            // A failed dialog request yields an empty list rather than null.
            _roleDialogItems =await GetRoleDialog(_exploreID) ?? new List<ExploreRoleDialogDto>();
        }
        /// <summary>
        /// 根据探索ID选择对应的特效和模型
        /// </summary>
        /// <param name="_exploreID"></param>
        private void InitModel(int _exploreID)
        {
            // Maps place ids to prefab indices: 1 to 0, 3 to 1, 8 to 2 and 7 to 3. Any other id
            // leaves the prefab fields as they were.
            switch (_exploreID)
            {
                case 1:
                    _ballEffect = BallEffects[0];
                    _disappearEffect = DisappearEffects[0];
                    _seedEffect = SeedEffects[0];
                    _roleModel = RoleModels[0];
                    break;
                case 8:
                    _ballEffect = BallEffects[2];
                    _disappearEffect = DisappearEffects[2];
                    _seedEffect = SeedEffects[2];
                    _roleModel = RoleModels[2];
                    break;
                case 3:
                    _ballEffect = BallEffects[1];
                    _disappearEffect = DisappearEffects[1];
                    _seedEffect = SeedEffects[1];
                    _roleModel = RoleModels[1];
                    break;
                case 7:
                    _ballEffect = BallEffects[3];
                    _disappearEffect = DisappearEffects[3];
                    _seedEffect = SeedEffects[3];
                    _roleModel = RoleModels[3];
                    break;
                default:
                    break;
            }

            CreatModels();
        }
        /// <summary>
        /// 创建模型  定义它们的初始位置
        /// </summary>
        private void CreatModels()
        {
            // The models container is created once under ExploreEventRoot, 6 units down and 13
            // forward in local space; later calls reuse it.
            if (_models == null)
            {
                _models = GameObject.Instantiate(GetComponent< GameObjectRef>()["ExploreRoleModels"]).gameObject;
                _models.transform.SetParent(exploreEventRoot.transform, false);
                _models.transform.localPosition = new Vector3(0, -6f, 13);
            }

            _sphereModel = _models.transform.Find("SphereModel").gameObject;
            // The ball, disappear effect and role model are cloned anew on every call and stacked
            // at local y 20 on SphereModel. The role sits 0.8 nearer on z, and the disappear
            // effect starts hidden.
            _ballEffectGB = GameObject.Instantiate(_ballEffect, new Vector3(0, 20f, 0), Quaternion.identity, _sphereModel.transform);
            _disappearEffectGB = GameObject.Instantiate(_disappearEffect, new Vector3(_ballEffectGB.transform.position.x, _ballEffectGB.transform.position.y, _ballEffectGB.transform.position.z), Quaternion.identity, _sphereModel.transform);
            _roleModelGB = GameObject.Instantiate(_roleModel, new Vector3(_disappearEffectGB.transform.position.x, _disappearEffectGB.transform.position.y, _disappearEffectGB.transform.position.z), Quaternion.identity, _sphereModel.transform);
            _ballEffectGB.transform.localScale = 5f * Vector3.one;
            _disappearEffectGB.transform.localScale = 5f * Vector3.one;
            _roleModelGB.transform.localScale = 2.2f * Vector3.one;

            _ballEffectGB.transform.localPosition = new Vector3(0, 20f, 0);
            _disappearEffectGB.transform.localPosition = new Vector3(0, 20f, 0);
            _roleModelGB.transform.localPosition = new Vector3(0, 20f, -0.8f);
            _disappearEffectGB.SetActive(false);

            // The seed is set up only once: it is parked at local y 100 and gets a small seed
            // effect drawn at sort order 10.
            if (_seedModel == null)
            {
                _seedModel = _models.transform.Find("Seed").gameObject;
                GameObject seedEffect = GameObject.Instantiate(_seedEffect, Vector3.zero, Quaternion.identity, _seedModel.transform);
                _seedModel.transform.localPosition = new Vector3(0, 100f, 0);
                seedEffect.transform.localScale = 0.2f * Vector3.one;
                seedEffect.transform.localPosition = Vector3.zero;

                if (seedEffect.GetComponent<UIDepth>() == null)
                {
                    UIDepth uIDepth = seedEffect.AddComponent<UIDepth>();
                    uIDepth.order = 10;
                    uIDepth.isUI = false;
                }
            }

            // The draggable sphere is moved under the AR camera so it stays fixed on screen while
            // the AR view moves.
            if (_sphereModelUI2 == null)
            {
                _sphereModelUI2 = _models.transform.Find("SphereUI").gameObject;
                _sphereModelUI2.transform.SetParent(arCamera.transform, false);

                _seedEffectGB = GameObject.Instantiate(_seedEffect, Vector3.zero, Quaternion.identity, _sphereModelUI2.transform);
                _seedEffectGB.transform.localScale = 0.4f * Vector3.one;
                _seedEffectGB.transform.localPosition = Vector3.zero;
                _seedEffectGB.transform.localRotation = Quaternion.identity;
            }

            // The sphere starts at the view center, 5.5 units from the camera, then eases with
            // overshoot to near the bottom (viewport y 0.1) over one second.
            _sphereModelUI2.transform.localPosition = ViewPointToLoaclPos(new Vector3(0.5f, 0.5f, 5.5f));
            startDragPosition = ViewPointToLoaclPos(new Vector3(0.5f, 0.1f, 5.5f));
            _sphereModelUI2.transform.DOLocalMove(startDragPosition, 1f).SetEase(Ease.OutBack);
            ///将Sprite分层移动到UI层
            CreateUISphereModel();

            // The clone was taken with child 0 active. Hiding that child on the original leaves it
            // visible only on the UI clone.
            _sphereModelUI2.transform.GetChild(0).gameObject.SetActive(false);
            _sphereModelUI2.transform.localScale = 0.6f * Vector3.one;

            // DragObj reports press, hold and release by object name, and the handlers below
            // compare that name against the sphere's name.
            dragObject = _sphereModelUI2.GetComponent<DragObj>();
            if (dragObject == null)
            {
                dragObject = _sphereModelUI2.AddComponent<DragObj>();
            }

            dragObject.StartPressCallBack += StartPressCallBack;
            dragObject.PressCallBack += PressCallBack;
            dragObject.EndPressCallBack += OnEndPressCallBack;

            // Seed exits are reported by a CollisionObject on the seed, and ExitCallBack decides
            // between hit and miss.
            collisionObject = _seedModel.GetComponent<CollisionObject>();
            if (collisionObject == null)
            {
                collisionObject = _seedModel.AddComponent<CollisionObject>();
            }
            collisionObject.ExitCallBack += ExitCallBack;

            
            // Ends by arming the first throw.
            WakeUpModel();
        }

        /// <summary>
        /// 克隆UI模型
        /// </summary>
        private void CreateUISphereModel()
        {
            // The UI copy is cloned under this object at 100 times scale, with its collider off so
            // only the original receives drags. LateUpdate keeps the copy over the original's
            // screen position.
            _sphereModelUI = Instantiate(_sphereModelUI2, transform) as GameObject;
            _sphereModelUI.transform.localRotation = Quaternion.identity;
            _sphereModelUI.transform.localScale = 100f * Vector3.one;
            _sphereModelUI.GetComponent<SphereCollider>().enabled = false;
            _sphereModelUI2.transform.GetChild(0).gameObject.SetActive(true);

            //修改所有子物体的层级
            ChangeLayerTo(_sphereModelUI.transform, 5);
            // Layer 5 is Unity's built-in UI layer, so the copy is drawn by the UI camera. The
            // original's seed effect is then hidden so the effect shows only once.
            _seedEffectGB.SetActive(false);
        }
        /// <summary>
        /// 捡起模型
        /// </summary>
        private void PickUpModel()
        {
            // Waits one second, then rearms the throw.
            Tools.Delay(1, WakeUpModel);
        }

        /// <summary>
        /// 唤醒模型
        /// </summary>
        private void WakeUpModel()
        {
            // Rearms a throw. It points the arrow at the target sphere, shows the hint, and parks
            // the seed 1000 units up with physics frozen. It then puts the drag sphere back at its
            // rest spot, with dragging allowed if the outer gate permits.
            OpenArraw(true);
            _wakeupEventBG.SetActive(true);
            _seedModel.transform.localPosition = Vector3.up * 1000;
            _seedModel.GetComponent<Rigidbody>().isKinematic = true;
            _sphereModelUI2.transform.localPosition = startDragPosition;
            _sphereModelUI.SetActive(true);
            _sphereModelUI2.SetActive(true);
            SetObjDrag(true);
            collisionObject.EnableCollsion = true;
        }

        private void StartPressCallBack(string name)
        {
            // On press both anchors become the press spot, so a release without movement matches
            // startDragPosition and is ignored.
            if (name == _sphereModelUI2.name)
            {
                _wakeupEventBG.SetActive(false);
                startDragPosition = startLocalPosition = _sphereModelUI2.transform.localPosition;
            }
        }
        private void PressCallBack(string name)
        {
            if (name == _sphereModelUI2.name)
            {
                Vector3 position = _sphereModelUI2.transform.localPosition;
                // When the sphere has not moved since the last frame, the flick start resets to
                // this spot, so only the final uninterrupted swipe counts.
                if (prePosition == position)
                {
                    startLocalPosition = position;
                }
                prePosition = position;
            }
        }
        private void OnEndPressCallBack(string name)
        {
            if (name == _sphereModelUI2.name)
            {
                Vector3 position = _sphereModelUI2.transform.localPosition;
                float dis = Vector3.Distance(startLocalPosition, position);
                // A release exactly at the press spot is a tap: nothing happens and dragging stays
                // enabled.
                if (position == startDragPosition)
                {
                    return;
                }
                SetObjDrag(false);
                // A throw needs a swipe longer than 0.252 units (0.1 times 2.52) that ends higher
                // than it started. For example, a 1.0-unit upward swipe passes and gives rate
                // 0.25. Shorter or downward swipes snap the sphere back and rearm.
                if (dis / 2.52f > 0.1f && position.y > startLocalPosition.y)
                {
                    isCollision = false;
                    collisionObject.EnableCollsion = true;
                    _sphereModelUI.SetActive(false);
                    _sphereModelUI2.SetActive(false);
                    _seedModel.SetActive(true);
                    // The seed launches from the sphere's world position, which is still readable
                    // even though the sphere was just deactivated.
                    _seedModel.transform.position = _sphereModelUI2.transform.position;

                    HitSphere(position, dis / 4);
                }
                else
                {
                    _sphereModelUI2.transform.localPosition = startDragPosition;
                    WakeUpModel();
                }
            }
        }
        /// <summary>
        /// 投掷种子
        /// </summary>
        /// <param name="endLoaclPosition"></param>
        /// <param name="rate"></param>
        private void HitSphere(Vector3 endLoaclPosition, float rate = 0.1f)
        {
            Rigidbody rigidBody = _seedModel.GetComponent<Rigidbody>();
            rigidBody.isKinematic = false;
            // Direction is the difference of the normalized start and end points. Its y is reused
            // as the forward z and, divided by an angle in radians, as the upward part, and the
            // result is then rotated into the AR camera's frame.
            Vector3 direction = endLoaclPosition.normalized - startLocalPosition.normalized;
            float angle = Mathf.Clamp(60f, 75f, 60f * (1f + rate));
            float radius = Mathf.Deg2Rad * angle;
            Vector3 direction2 = new Vector3(direction.x, direction.y / radius, direction.y);
            Vector3 forceVector = arCamera.transform.rotation * direction2 * forceCoef;
            float delta = 3;
            // Keeps the forward force within 3 of the z gap between the target root and the
            // sphere. With a gap of 13 minus 5.5 = 7.5, the range is 4.5 to 10.5, so a z of 20
            // scales the whole vector by 10.5/20 = 0.525 and keeps its direction.
            float forceMinZ = _models.transform.localPosition.z - _sphereModelUI2.transform.localPosition.z - delta;
            float forceMaxZ = _models.transform.localPosition.z - _sphereModelUI2.transform.localPosition.z + delta;

            if (forceVector.z > forceMaxZ)
            {
                forceVector *= forceMaxZ / forceVector.z;
            }
            if (forceVector.z < forceMinZ)
            {
                forceVector *= forceMinZ / forceVector.z;
            }
            // The horizontal parts are scaled by 2.1 (3 times 0.7) and the vertical part by 3, all
            // applied as one impulse.
            rigidBody.AddForce(new Vector3(forceVector.x * gravityCoef * 0.7f, forceVector.y * gravityCoef, forceVector.z * gravityCoef * 0.70f), ForceMode.Impulse);
            AudioManager.Instance.PlayAudio("ball_throw");
        }
        void Update()
        {
            // Gravity is set globally each frame, so it affects every rigidbody in the scene.
            Physics.gravity = new Vector3(0, gravity * gravityCoef, 0);
            if (_bgText != null && _bgText.gameObject.activeSelf)
            {
                _messageTime += Time.deltaTime;
                // While the hint text is shown, it gets a shake every 5 seconds.
                if (_messageTime >= 5)
                {
                    _messageTime = 0;
                    _bgText.transform.DOShakeScale(0.8f, 1, 10, 90, true);
                }
            }

            if (exploreModel != null && isArraw)
            {
                Vector3 screenPoint = arCamera.WorldToScreenPoint(exploreModel.transform.position);
                // Offset of the target from the screen center, in pixels.
                Vector2 screenCenter = new Vector2(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f);

                // The target counts as on screen when it is inside both half-extents and in front
                // of the camera; then the arrow and text are hidden.
                if (Mathf.Abs(screenCenter.x) < Screen.width / 2f && Mathf.Abs(screenCenter.y) < Screen.height / 2f && screenPoint.z >= 0)
                {
                    _arrow.SetActive(false);
                    _bgText.gameObject.SetActive(false);
                }
                else
                {
                    _arrow.SetActive(true);
                    _bgText.gameObject.SetActive(true);
                    float angle = Mathf.Atan2(screenCenter.y, screenCenter.x) * Mathf.Rad2Deg;
                    // Behind the camera the projected point is mirrored, so the angle is turned by
                    // 180 degrees to point the right way.
                    if (screenPoint.z < 0)
                    {
                        angle -= 180;
                    }
                    Vector3 euler = _arrow.transform.localEulerAngles;
                    euler.z = angle;
                    _arrow.transform.localEulerAngles = euler;
                }
            }
            else
            {
                // With no target tracked, the arrow and text are hidden, and their references are
                // reloaded first if they were lost.
                if (_arrow == null)
                {
                    _arrow = GetComponent< GameObjectRef>()["Arrow"];
                }

                if (_bgText == null)
                {
                    _bgText = GetComponent< GameObjectRef>()["BgText"].GetComponent<Text>();
                }

                _arrow.SetActive(false);
                _bgText.gameObject.SetActive(false);
            }
        }

        void LateUpdate()
        {
            // Runs after Update and drag handling, so the UI copy matches the original's final
            // position for the frame.
            if (_sphereModelUI2 != null && _sphereModelUI != null)
            {
                //将复制的Sprite模型跟随真实模型在UI中的位置变化而变化
                ViewPointToARPoint(_sphereModelUI2.transform.position);
            }
        }

        /// <summary>
        /// 箭头配置
        /// </summary>
        /// <param name="isOpen"></param>
        private void OpenArraw(bool isOpen)
        {
            // Tracking the target sphere turns on the off-screen arrow logic in Update; passing
            // false clears it.
            isArraw = isOpen;
            exploreModel = isOpen ? _sphereModel : null;
        }
        /// <summary>
        /// 碰撞检测
        /// </summary>
        /// <param name="name"></param>
        private void ExitCallBack(string name)
        {
            Debug.Log("碰撞检测");
            // Only the first exit per throw counts, and dragging stays off until the throw is
            // resolved.
            if (!isCollision)
            {
                SetObjDrag(false);
                isCollision = true;
                // A hit is recognized when the exited collider's name matches the target sphere's
                // name.
                if (_sphereModel.name == name)
                { 
                    _seedModel.SetActive(false);
                    _ballEffectGB.gameObject.SetActive(false);
                    _disappearEffectGB.gameObject.SetActive(true);
                    AudioManager.Instance.PlayAudio("barrier_disappear");
                    // The profile opens 3 seconds after the hit. Collisions are turned off so
                    // later exits are ignored.
                    Tools.Delay(3, ExploreSuccess);

                    collisionObject.EnableCollsion = false;
                }
                else
                {
                    // On a miss the seed is frozen where it is. After one second the sphere
                    // reappears at its rest spot and the throw is rearmed.
                    _seedModel.GetComponent<Rigidbody>().isKinematic = true;
                    Tools.Delay(1.0f, new Action(() =>
                    {
                        _sphereModelUI2.transform.localPosition = startDragPosition;
                        _sphereModelUI2.SetActive(true);
                    }));
                    Tools.Delay(1.0f, new Action(() =>
                    {
                        WakeUpModel();
                    }));
                }
            }
        }

        /// <summary>
        /// 探索成功开启任务说明界面
        /// </summary>
        private void ExploreSuccess()
        {
            // Stops arrow tracking and hides the target, the UI copy and the hint before showing
            // the profile.
            OpenArraw(false);
            _sphereModel.SetActive(false);
            _sphereModelUI.SetActive(false);
            _wakeupEventBG.SetActive(false);
            OpenRolePlane();
        }

        private void OpenRolePlane()
        {           
            AudioManager.Instance.PlayAudio("profile");
            _rolePlane.SetActive(true);
        }


        /// <summary>
        /// 对话展示
        /// </summary>
        private void DialogDisplay()
        {
            // Past the last entry, which includes an empty list, the content is marked complete
            // and closed.
            if (_curDialogNums > _roleDialogItems.Count-1)
            {
                Debug.Log("对话结束");
                _arContentGui.IsComplete = true;
                _arContentGui.Back();
                return;
            }
            // chatInitBack is async void, so the index advances before any icon finishes loading.
            chatInitBack(_roleDialogItems[_curDialogNums]);
            _curDialogNums++;
        }

        private async void chatInitBack(ExploreRoleDialogDto data)
        {
            // Name, image and text are made transparent before the new content is set, then faded
            // or snapped back in below.
            _roleDialogImage.color = new Color(255f, 255f, 255f, 0f);
            _roleDialogName.GetComponent<Image>().color = new Color(255f, 255f, 255f, 0f);
            _roleDialogName.GetComponentInChildren<Text>().color = new Color(255f, 255f, 255f, 0f);
            _dialogContent.color = new Color(_dialogContent.color.r, _dialogContent.color.g, _dialogContent.color.b, 0f);
            _dialogContent.text = data.Content;
            // A non-zero RoleId marks a player line: the nickname goes on the right at x 150, with
            // a portrait chosen by Sex (true picks BoyImage). RoleId 0 is the explore role, shown
            // on the left at x -150 with its name and BoyImage.
            if (data.RoleId!=0)
            {
                _roleDialogName.transform.GetComponentInChildren<Text>().text = _personalInfoDto.Nickname;
                if (_personalInfoDto.Sex)
                {
                    if (!string.IsNullOrEmpty(data.BoyImage))
                    {
                        await ServiceTools.ShowIcon(_roleDialogImage, data.BoyImage);
                    }
                    else
                    {
                        Debug.LogFormat("exploreId = {0} -- icon is null",data.ExploreId);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(data.GirlImage))
                    {
                        await ServiceTools.ShowIcon(_roleDialogImage, data.GirlImage);
                    }
                    else
                    {
                        Debug.LogFormat("exploreId = {0} -- icon is null", data.ExploreId);
                    }
                }
                _roleDialogName.transform.localPosition = new Vector3(150f,_roleDialogName.transform.localPosition.y,0f);
                _roleDialogImage.gameObject.transform.localPosition = new Vector3(150f, 400f, 0f);
            }
            else
            {
                _roleDialogName.transform.GetComponentInChildren<Text>().text = _exploreRoleDto?.Name;
                if (!string.IsNullOrEmpty(data.BoyImage))
                {
                    await ServiceTools.ShowIcon(_roleDialogImage, data.BoyImage);
                }
                else
                {
                    Debug.LogFormat("exploreId = {0} -- icon is null", _roleDialogItems[_curDialogNums].ExploreId);
                }
                _roleDialogName.transform.localPosition = new Vector3(-150f, _roleDialogName.transform.localPosition.y, 0f);
                _roleDialogImage.gameObject.transform.localPosition = new Vector3(-150f, 400f, 0f);
            }

            // Name and portrait fade to white over 0.2 seconds, while the text alpha is set
            // directly.
            _roleDialogImage.DOColor(Color.white, 0.2f);
            _roleDialogName.GetComponent<Image>().DOColor(Color.white, 0.2f);
            _roleDialogName.GetComponentInChildren<Text>().DOColor(Color.white, 0.2f);
            _dialogContent.color = new Color(_dialogContent.color.r, _dialogContent.color.g, _dialogContent.color.b, 255f);
        }
        /// <summary>
        /// ARContent UI拖动返回判断
        /// </summary>
        /// <param name="isDrag"></param>
        public void SetDragValue(bool isDrag)
        {
            // Without a DragObj the call does nothing, so the gate is not stored before
            // CreatModels runs.
            if (dragObject != null)
            {
                this.isDrag = isDrag;
                dragObject.EnableDrag = isDrag;
            }
        }
        /// <summary>
        /// ar模型拖动判断
        /// </summary>
        /// <param name="isDrag"></param>
        public void SetObjDrag(bool isDrag)
        {
            if (dragObject != null)
            {
                // Dragging is on only when both the caller and the outer gate allow it.
                dragObject.EnableDrag = isDrag && this.isDrag;
            }
        }

        /// <summary>
        /// 屏幕视角坐标转换为局部坐标
        /// </summary>
        /// <param name="viewPoint"></param>
        /// <returns></returns>
        public Vector3 ViewPointToLoaclPos(Vector3 viewPoint)
        {
            // Viewport x and y run from 0 to 1, and z is the distance from the camera. The result
            // is in the AR camera's local space, matching the sphere parented there.
            Vector3 point = arCamera.ViewportToWorldPoint(viewPoint);
            return arCamera.transform.InverseTransformPoint(point);
        }
        /// <summary>
        /// 屏幕视角坐标转换为实景坐标
        /// </summary>
        /// <param name="viewPoint"></param>
        /// <returns></returns>
        public Vector3 ViewPointToARPoint(Vector3 viewPoint)
        {
            // Projects a world point through the AR camera to viewport coordinates, then back out
            // through the UI camera at the same depth. It moves the UI copy there with its
            // rotation reset and returns the copy's new position.
            Vector3 point = arCamera.WorldToViewportPoint(viewPoint);
            Vector3 uiPoint = uiCamera.ViewportToWorldPoint(point);
            _sphereModelUI.transform.localRotation = Quaternion.identity;
            _sphereModelUI.transform.position = uiPoint;
            return _sphereModelUI.transform.position;
        }

        /// <summary>
        /// 设置layer值
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="value"></param>
        private void ChangeLayerTo(Transform transform, int value)
        {
            // GetComponentsInChildren includes the root transform itself and skips inactive
            // children.
            for (int i = 0; i < transform.GetComponentsInChildren<Transform>().Length; i++)
            {
                transform.GetComponentsInChildren<Transform>()[i].gameObject.layer = value;
            }
        }

        public void Close()
        {
            // Unhooks the drag events and hands the models, UI copy and drag sphere to
            // ArContentGui for destruction.
            dragObject.StartPressCallBack -= StartPressCallBack;
            dragObject.PressCallBack -= PressCallBack;
            dragObject.EndPressCallBack -= OnEndPressCallBack;
            _arContentGui.DestroyObj(_models);
            _arContentGui.DestroyObj(_sphereModelUI);
            _arContentGui.DestroyObj(_sphereModelUI2);
        }

        /// <summary>
        /// 通过探索ID获取对应的探索角色
        /// </summary>
        /// <returns></returns>
        private async Task<ExploreRoleDto> GetExploreRoleByExploreId(int exploreId)
        {
            // Both queries send the place id as exploreId and return null when the result is not
            // successful.
            var request = new Dictionary<string, string>()
            {
                { "exploreId", exploreId.ToString() }
            };
            var restResult = await _restService.Get<ExploreRoleDto>("/services/app/ExploreEvent/GetExploreRole", request);
            if (restResult.Success)
            {
                return restResult.Result;
            }
            return null;
        }

        /// <summary>
        /// 获取对话文字
        /// </summary>
        /// <returns></returns>
        private async Task<List<ExploreRoleDialogDto>> GetRoleDialog(int ExploreId)
        {
            var request = new Dictionary<string, string>()
            {
                { "exploreId", ExploreId.ToString() }
            };
            var restResult = await _restService.Get<List<ExploreRoleDialogDto>>("/services/app/ExploreEvent/GetExploreRoleDialog", request);
            if (restResult.Success)
            {
                return restResult.Result;
            }
            return null;
        }
	}
}
