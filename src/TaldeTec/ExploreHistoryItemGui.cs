/*
 * Runs the history part of an AR exploration inside an ExploreARGui host, which it uses for the
 * camera, root objects, messages and exit. StartInit binds the references, stores the point and,
 * when a role DTO is present, builds the models and the ring; both panels start hidden. While the
 * collect panel is visible, a tap on the ring publishes completion and a history request. The
 * history reply fills in the texts and stars and starts the wake-up sequence: three models fly
 * toward the history model, the wake-up panel replaces the collect panel after 5 s with the camera
 * closed, and the models are destroyed after 6 s. Either panel button exits through the host's
 * EndModelEffect.
 */
using DG.Tweening;
using FensaBex.Common;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;
using FensaBex.TaldeTec.ViewData;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ExploreHistoryItemGui:uFrameComponent
    {
        private GameObject _models;

        private GameObject _historyModel;
        private GameObject _pingzhangModel;
        private GameObject _pingzhagnxsModel;
        private GameObject _huodeModel1;
        private GameObject _huodeModel2;
        private GameObject _huodeModel3;

        private GameObject _ringModel;

        private GameObject _collectEventPlane;
        private GameObject _wakeUpEventPlane;

        int _routeId;
        int _exploreId;

        private ItemList _stars;
        private GameObject _backPack;
        private GameObject _comeon;

        private GameObject _collectEventBG;

        private Text _name;
        private Text _content;
        private Text _title;

        private ExploreARGui _exploreARGui;

        private ExploreRoleDto _roleItem;

        private ExploreHistoryDto _historyItem;


        /// <summary>
        /// Init must bind the panels before OnStart hides them, and the host is stored before
        /// OnStart because CreateModels reads it.
        /// </summary>
        public void StartInit(ExploreARGui ExploreARGui, ExploreRoleDto roleItem, int routeId, int exploreId)
        {
            Init();
            _roleItem = roleItem;
            _routeId = routeId;
            _exploreId = exploreId;
            _exploreARGui = ExploreARGui;
            OnStart();
        }


        private void Init()
        {
            var goRef = GetComponent<GameObjectRef>();

            _collectEventPlane = goRef["CollectEvent"].gameObject;
            _wakeUpEventPlane = goRef["WakeUpEvent"].gameObject;

            _title = goRef["Title"].GetComponent<Text>();
            _name = goRef["Name"].GetComponent<Text>();
            _content = goRef["Content"].GetComponent<Text>();
            _stars = goRef["Stars"].GetComponent<ItemList>();

            _comeon = goRef["Comeon"].gameObject;
            _backPack = goRef["BackPack"].gameObject;
            _collectEventBG = goRef["CollectEventBG"].gameObject;

            EventTriggerListener.Get(_comeon).OnClick += OnClickComeon;
            EventTriggerListener.Get(_backPack).OnClick += OnClickBackPack;
            _historyItem = new ExploreHistoryDto();
            // Each reply replaces _historyItem, and the texts are refreshed before the wake-up
            // animation starts.
            this.OnEvent<ExploreHistoryEvent_Receive>()
                .Subscribe(p =>
                {
                    _historyItem = p.HistoryItem;
                    HistoryInfo();
                    WakeUpModel();
                })
                .DisposeWith(this);
        }

        public  void Close()
        {
            // Detaches the click handlers and destroys through the host. _historyModel is a child
            // of _models, so destroying the root would remove it as well.
            EventTriggerListener.Get(_comeon).OnClick -= OnClickComeon;
            EventTriggerListener.Get(_backPack).OnClick -= OnClickBackPack;
            _exploreARGui.DestroyObj(_historyModel);
            _exploreARGui.DestroyObj(_ringModel);
            _exploreARGui.DestroyObj(_models);
        }

        private void OnStart()
        {
            // Models and ring are built only when a role DTO came in; the panels are hidden either
            // way.
            if (_roleItem != null)
            {
                CreateModels();
            }
            _collectEventPlane.SetActive(false);
            _wakeUpEventPlane.SetActive(false);
        }

        private void FixedUpdate()
        {
        }

        private void Update()
        {
            var isLeft = _exploreARGui.isLeft;

            // Ring taps count only while the collect panel is visible. The tap's button-up lasts
            // one frame, so it is read every frame. The raycast uses the AR camera, and a hit
            // matches on any collider whose name contains the ring's name.
            if (_collectEventPlane != null && _collectEventPlane.activeSelf)
            {
                // The collect background shows only while the host's isLeft is false.
                _collectEventBG.SetActive(!isLeft);

                RaycastHit hit;
                if (Input.GetMouseButtonUp(0))
                {
                    Ray ray = _exploreARGui.arCamera.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))//这个hit就是你的射线碰撞的信息
                    {
                        if (hit.collider.name.IndexOf(_ringModel.name) != -1)
                        {
                            OnClickRing();
                        }
                    }
                }
            }
        }

        private void OnClickRing()
        {
            Debug.Log("OnClickRing");

            // The completion and the history request go out together; the history reply, not this
            // tap, drives the rest of the sequence.
            this.Publish<ExploreCompleteEvent_Send>(new ExploreCompleteEvent_Send
            {
                ExploreId = _exploreId,
                RouteId = _routeId
            });
            
            this.Publish<ExploreHistoryEvent_Send>(new ExploreHistoryEvent_Send
            {
                ExploreId = _exploreId
            });
        }

        /// <summary>
        /// Both panel buttons lead to the same host exit.
        /// </summary>
        private void OnClickComeon(GameObject obj)
        {
            _exploreARGui.EndModelEffect();
        }

        private void OnClickBackPack(GameObject obj)
        {
            _exploreARGui.EndModelEffect();
        }

        private void CreateModels()
        {
            // The model set is built once and placed 60 units along z under the event root; later
            // calls reuse it.
            if (_models == null)
            {
                _models = GameObject.Instantiate(GetComponent<GameObjectRef>()["ExploreHistoryModels"]).gameObject;
                _models.transform.SetParent(_exploreARGui.exploreEventRoot.transform, false);
                _models.transform.localPosition = new Vector3(0, 0, 60);
            }
            // These lookups depend on the prefab's layout. "history" is found by name, its
            // children 1 and 2 are the pair WakeUpModel swaps, and the first three children of the
            // root are the models that fly.
            _historyModel = _models.transform.Find("history").gameObject;
            // x is random in -25..25 but never within -15..15, so the history model is always set
            // off to one side.
            _historyModel.transform.localPosition = new Vector3(_exploreARGui.GetRandomValue(-25, 25, -15, 15), 0, 0);

            _pingzhangModel = _historyModel.transform.GetChild(1).gameObject;
            _pingzhagnxsModel = _historyModel.transform.GetChild(2).gameObject;

            _huodeModel1 = _models.transform.GetChild(0).gameObject;
            _huodeModel2 = _models.transform.GetChild(1).gameObject;
            _huodeModel3 = _models.transform.GetChild(2).gameObject;

            if (_ringModel == null)
            {
                // The ring hangs off the scan camera at 1.2 scale, is placed at the bottom centre
                // of the view 2.5 units ahead, and stays hidden until CollectModel.
                _ringModel = GameObject.Instantiate(GetComponent<GameObjectRef>()["jiezhi"]);
                _ringModel.transform.SetParent(CameraHelper.Instance.ScanCamera.transform, false);
                _ringModel.transform.localScale = Vector3.one * 1.2f;
            }
            var pos = _exploreARGui.arCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 2.5f));
            _ringModel.transform.localPosition = _exploreARGui.arCamera.transform.InverseTransformPoint(pos);
            _ringModel.SetActive(false);
        }

        private void CollectModel()
        {
            // Shows the ring and the collect panel in place of the host's exploring panel, which
            // also enables ring taps in Update.
            _ringModel.SetActive(true);
            _exploreARGui.exploringEventPlane.SetActive(false);
            _collectEventPlane.SetActive(true);
            _exploreARGui.SetMessageText("点击戒指释放能量");            
        }

        private void WakeUpModel()
        {
            // All timers start here. At 5 s the second history child hides and the wake-up panel
            // replaces the collect panel with the camera closed; at 6 s the models and the ring
            // are destroyed.
            _pingzhangModel.SetActive(false);
            _pingzhagnxsModel.SetActive(true);

            SetHitEffect(_huodeModel1);
            SetHitEffect(_huodeModel2);
            SetHitEffect(_huodeModel3);

            Tools.Delay(5, () =>
            {
                _pingzhagnxsModel.SetActive(false);
            });

            Tools.Delay(5, () =>
            {
                _exploreARGui.SetMessageText("");
                _collectEventPlane.SetActive(false);
                _wakeUpEventPlane.SetActive(true);
                _exploreARGui.CloseCameraDevice();
            });
            Tools.Delay(6, () =>
            {
                _exploreARGui.DestroyObj(_models);
                _exploreARGui.DestroyObj(_ringModel);
            });
        }

        private void HistoryInfo()
        {
            // A null reply leaves the texts unchanged.
            if (_historyItem == null)
            {
                return;
            }
            _title.text = string.Format("恭喜你获得{0}", _historyItem.Name);
            _name.text = _historyItem.Name;
            _content.text = _historyItem.Content;
            // Refreshes star slots 0 to Star - 1: Star 3 touches slots 0, 1 and 2, and Star 0
            // touches none.
            for (int i = 0; i < _historyItem.Star; i++)
            {
                _stars.Refresh(i, i, null, true);
            }
        }

        private void SetHitEffect(GameObject obj)
        {
            obj.gameObject.SetActive(true);

            // Each call places the ring at the bottom centre of the camera view, then moves it
            // under the event root while keeping its world position, so it stays fixed in the
            // scene instead of following the camera.
            _ringModel.transform.SetParent(_exploreARGui.arCamera.transform);
            var pos = _exploreARGui.arCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 2.5f));
            _ringModel.transform.localPosition = _exploreARGui.arCamera.transform.InverseTransformPoint(pos);
            _ringModel.transform.SetParent(_exploreARGui.exploreEventRoot.transform);

            // The curve component is reused if present. Its start is the model's world position
            // and its target the history model's, and Reset restarts it with timez 10.
            AniTwoPointTwoBeisaier tween = obj.GetComponent<AniTwoPointTwoBeisaier>();
            if (tween == null)
            {
                tween = obj.AddComponent<AniTwoPointTwoBeisaier>();
            }
            tween.ptStart = obj.transform.position;
            tween.ptTarget = _historyModel.transform.position;
            tween.timez = 10;
            tween.Reset();
        }
    }
}
