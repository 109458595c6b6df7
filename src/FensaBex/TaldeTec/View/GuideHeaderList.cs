/*
 * Builds the header tabs: a top row from PlaceTypeName and a sub row from PlaceGuideTypeName. In
 * each row the first button is the scene template and the others are clones of it. Clicking a top
 * tab recolors the labels and moves a MoveTo highlight under it. One tab hides the sub row and
 * publishes SwitchTopEvent directly. The other shows the sub row and re-selects the current sub
 * tab, and that publishes instead. All handlers share topPlane, the value carried by
 * SwitchTopEvent.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace FensaBex.TaldeTec.View {
    /// <summary>
    /// 顶部栏
    /// </summary>
    public class GuideHeaderList : uFrameComponent{
        #region 引导页的顶部导航栏
        private string[] PlaceTypeName = {
            "发现",
            "导览",
        };
        private string[] PlaceGuideTypeName = {
            "卫生间",
            "出入口",
            "文化店",
        };
        /// <summary>
        /// Last selected place type. Top tabs set it from their index, sub tabs from their index
        /// plus one.
        /// </summary>
        private PlaceType topPlane;
        private MoveTo _selectBgMoveTo;
        private MoveTo _selectGuideBgMoveTo;
        private List<GameObject> _headerBtns;
        private List<GameObject> _headerGuideBtns;
        private GameObject headerBtn;
        private GameObject headerGuideBtn;
        private GameObject guideBg;
        private GameObject clickGuideBtn;
        public void Init() {
            GameObjectRef uiRef = GetComponent<GameObjectRef>();

            _selectBgMoveTo = uiRef["SelectedBg"].GetComponent<MoveTo>();
            int count = PlaceTypeName.Length;
            _headerBtns = new List<GameObject>();
            for (int i = 0; i < count; i++) {
                GameObject btn = null;
                if (i == 0) {
                    btn = uiRef["HeaderBtn"];
                    headerBtn = btn;
                    // The template tab starts selected: the highlight is under it and its text is
                    // white, while the clones are teal.
                    _selectBgMoveTo.Move(btn.transform);
                    btn.transform.GetComponent<Text>().color = Color.white;
                }
                else {
                    btn = UnityEngine.GameObject.Instantiate(uiRef["HeaderBtn"].gameObject);
                    btn.transform.GetComponent<Text>().color = new Color(0, 172f / 255, 163f / 255);
                }
                btn.transform.GetComponent<Text>().text = PlaceTypeName[i];
                btn.transform.SetParent(uiRef["HeaderBtn"].transform.parent, false);
                // Centers the row with a 125-unit pitch. With two tabs, -125*1/2 truncates to -62,
                // so the x values are -62 and 63.
                btn.transform.localPosition = new Vector3(-125 * (count - 1) / 2 + i * 125, 0, 0);
                _headerBtns.Add(btn);
                EventTriggerListener.Get(btn).OnClick += HeaderBtn_OnClick;
            }


            _headerGuideBtns = new List<GameObject>();

            // The parent of the sub-row buttons. It stays hidden until a top tab other than
            // PlaceType.Place is chosen.
            headerGuideBtn = uiRef["HeaderGuideBtn"].transform.parent.gameObject;
            guideBg = uiRef["GuideBg"].gameObject;
            _selectGuideBgMoveTo = uiRef["SelectedGuideBg"].GetComponent<MoveTo>();
            _selectGuideBgMoveTo.gameObject.SetActive(false);
            for (int i = 0; i < PlaceGuideTypeName.Length; i++) {
                GameObject btn = null;
                if (i == 0) {
                    btn = uiRef["HeaderGuideBtn"];
                    clickGuideBtn = btn;
                    _selectGuideBgMoveTo.Move(btn.transform);
                    btn.transform.GetComponent<Text>().color = Color.black;
                }
                else {
                    btn = UnityEngine.GameObject.Instantiate(uiRef["HeaderGuideBtn"].gameObject);
                    btn.transform.GetComponent<Text>().color = Color.white;
                }
                btn.transform.GetComponent<Text>().text = PlaceGuideTypeName[i];
                btn.transform.SetParent(uiRef["HeaderGuideBtn"].transform.parent, false);
                // With three sub tabs the x values are -125, 0 and 125, placed 85 units below the
                // top row.
                btn.transform.localPosition = new Vector3(-125 * (PlaceGuideTypeName.Length - 1) / 2 + i * 125, -85, 0);
                _headerGuideBtns.Add(btn);
                EventTriggerListener.Get(btn).OnClick += HeaderGuideBtn_OnClick;
            }

            headerGuideBtn.SetActive(false);
            // Background width is one 10-unit gap around and between the buttons plus 115 per
            // button: 4*10 + 3*115 = 385 for three buttons.
            guideBg.GetComponent<RectTransform>().sizeDelta = new Vector2(((PlaceGuideTypeName.Length + 1) * 10 + PlaceGuideTypeName.Length * (115)), 55);
            guideBg.gameObject.SetActive(false);

            this.OnEvent<ChooseMainPanelAndShowPlaceEvent>().Subscribe(ChooseMainPanelAndShowPlaceHandle).DisposeWith(this);
        }

        protected override void OnDestroy() {
            base.OnDestroy();
            // Depends on Init having built both button lists.
            for (int i = 0; i < _headerBtns.Count; i++) {
                EventTriggerListener.Get(_headerBtns[i]).OnClick -= HeaderBtn_OnClick;
            }
            for (int i = 0; i < _headerGuideBtns.Count; i++) {
                EventTriggerListener.Get(_headerGuideBtns[i]).OnClick -= HeaderGuideBtn_OnClick;
            }
        }

        private void HeaderBtn_OnClick(GameObject obj) {
            if (headerBtn != obj) {
                headerBtn.GetComponent<Text>().color = new Color(0, 172f / 255, 163f / 255);
            }
            // Maps the clicked button to its index. If the button is not in the list, topPlane
            // keeps its previous value.
            for (int i = 0; i < _headerBtns.Count; i++) {
                if (_headerBtns[i] == obj) {
                    topPlane = (PlaceType)i;
                    break;
                }
            }
            
                  
            
            headerBtn = _headerBtns[(int)topPlane];
            headerBtn.GetComponent<Text>().color = Color.white;
             
            _selectBgMoveTo.Move(_headerBtns[(int)topPlane].transform);

            if (topPlane != PlaceType.Place) {
                if (_headerGuideBtns.Count > 0) {
                    // Re-selects the remembered sub tab, so topPlane becomes that sub tab's index
                    // plus one, and that value is what gets published.
                    HeaderGuideBtn_OnClick(clickGuideBtn);
                    headerGuideBtn.SetActive(true);
                    guideBg.SetActive(true);
                    
                    _selectGuideBgMoveTo.gameObject.SetActive(true);
                }
            }
            else {
                headerGuideBtn.SetActive(false);
                guideBg.SetActive(false);
                _selectGuideBgMoveTo.gameObject.SetActive(false);
                this.Publish(new SwitchTopEvent() { topPlane = (int)topPlane });
                
            }
            
        }

        private void HeaderGuideBtn_OnClick(GameObject obj) {
            Debug.Log(obj.GetComponent<Text>().text);
            if (clickGuideBtn != obj) {
                clickGuideBtn.GetComponent<Text>().color = Color.white;
            }
            for (int i = 0; i < _headerGuideBtns.Count; i++) {
                if (_headerGuideBtns[i] == obj) {
                    // The cast binds before the addition, so this is the enum value i + 1. For
                    // example, the third sub tab gives (PlaceType)3.
                    topPlane = (PlaceType)i + 1;
                    clickGuideBtn = _headerGuideBtns[i];
                    clickGuideBtn.GetComponent<Text>().color = Color.black;
                    _selectGuideBgMoveTo.Move(clickGuideBtn.transform);
                    break;
                }
            }
            this.Publish(new SwitchTopEvent() { topPlane = (int)topPlane });
        }

        /// <summary>
        /// Selects the Place tab's highlight and forwards the requested place id as a click on that
        /// public place.
        /// </summary>
        private void ChooseMainPanelAndShowPlaceHandle(ChooseMainPanelAndShowPlaceEvent evt) {
            topPlane = PlaceType.Place;
            _selectBgMoveTo.Move(_headerBtns[(int)topPlane].transform);
            this.Publish(new ClickPublicPlaceEvent { PublicPlaceId = evt.PlaceId });
        }

        #endregion
        public override void KernelLoaded() {
            base.KernelLoaded();
          
        }

        // Update is called once per frame
        void Update() {

        }
    }
}
