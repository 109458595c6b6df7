/*
 * Grade screen with two lists, awards and grade records, of which only one is shown at a time. The
 * Change and Record buttons publish MyGradeStatusEvent with the wanted tab. Content comes back
 * through RefreshMyGradeContentEvent, whose handler fills the matching ItemList and then starts
 * GetSize to stretch the scroll Content to that list's height. Each frame, Update keeps the Top
 * header at a fixed offset from whichever list is current. Roll checks the scroll position
 * whenever scrolling stops.
 */
using Assets.Code.Mine.Dto;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class MyGradeGui : BaseGui
    {
        public GameObject Content;
        private Transform _top;
        private Transform _bottom1;
        private Transform _bottom2;

        private Vector3 _start;

        private ScrollRectMe _scrollRect;
        private GameObject _more;
        private bool _canRefresh;

        private ItemList _awards;
        private ItemList _records;
        private MyGradeTop _myGradeTop;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["How"]).OnClick += How_OnClick;
            _top = refs["Top"].GetComponent<Transform>();
            _bottom1 = refs["Bottom1"].GetComponent<Transform>();
            _bottom2 = refs["Bottom2"].GetComponent<Transform>();
            _scrollRect = refs["Scroll"].GetComponent<ScrollRectMe>();
            _more = refs["More"];
            _awards = _bottom1.GetComponent<ItemList>();
            _records = _bottom2.GetComponent<ItemList>();

            _scrollRect.OnStopScrollCallback += Roll;
            EventTriggerListener.Get(refs["ChangeBtn"]).OnClick += ChangeBtn_OnClick;
            EventTriggerListener.Get(refs["RecordBtn"]).OnClick += RecordBtn_OnClick;

            this.OnEvent<RefreshMyGradeContentEvent>().Subscribe(RefreshUI).DisposeWith(this);

            // Header-to-list offset taken once from the starting layout: Top at (0,500) and
            // Bottom1 at (0,200) give (0,300), so if Bottom2 is current and sits at (0,250),
            // Update puts Top at (0,550).
            _start = _top.position - _bottom1.position;
            _myGradeTop = MyGradeTop.Award;
            // Starting size and position of Content, the baseline GetSize grows from and falls
            // back to when a list is shorter.
            _size = Content.GetComponent<RectTransform>().sizeDelta;
            _pos = Content.GetComponent<RectTransform>().anchoredPosition3D;
            print(_size);
            Roll(null);
        }

        void Update()
        {
            // Unity's object truth test, so nothing moves if Bottom1 was never found or has been
            // destroyed.
            if (_bottom1)
            {
                if (_myGradeTop == MyGradeTop.Award)
                {
                    _top.position = _bottom1.position + _start;
                }
                else
                {
                    _top.position = _bottom2.position + _start;
                }
            }
        }

        /// <summary>
        /// Also run once from Init with a null object, which it never reads. Only positions below
        /// 0.1 pass, and the flag is then cleared so later stops do nothing until it is set again.
        /// </summary>
        private void Roll(GameObject obj)
        {
            print(_scrollRect.verticalNormalizedPosition);
            if (_scrollRect.verticalNormalizedPosition < 0.1f)
            {
                print("..........");
                if (_canRefresh)
                {
                    _canRefresh = false;
                    print("刷新");
                }
            }
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void How_OnClick(GameObject obj)
        {
            print("如何得到");
        }

        private void ChangeBtn_OnClick(GameObject obj)
        {
            print("奖励");
            this.Publish(new MyGradeStatusEvent() { MyGradeTop = MyGradeTop.Award });
        }

        private void RecordBtn_OnClick(GameObject obj)
        {
            print("记录");
            this.Publish(new MyGradeStatusEvent() { MyGradeTop = MyGradeTop.Record });
        }

        private void RefreshUI(RefreshMyGradeContentEvent evt)
        {
            _myGradeTop = evt.MyGradeTop;
            // Exactly one list is active, matching the tab the event carries.
            _bottom1.gameObject.SetActive(evt.MyGradeTop == MyGradeTop.Award);
            _bottom2.gameObject.SetActive(evt.MyGradeTop == MyGradeTop.Record);
            if (evt.MyGradeTop == MyGradeTop.Award)
            {
                _awards.Reset();
                for (int i = 0; i < evt.Awards.Count; i++)
                {
                    _awards.Refresh(i, evt.Awards[i], DrawAward, true);
                }
                // The size is read in a coroutine a frame later, after the newly added rows have
                // had a layout pass.
                StartCoroutine(GetSize());
            }
            else
            {
                _records.Reset();
                for (int i = 0; i < evt.GradeRecords.Count; i++)
                {
                    _records.Refresh(i, evt.GradeRecords[i], DrawRecords, true);
                }
                StartCoroutine(GetSize());
            }
        }

        /// <summary>
        /// Declared async void, so the name and grade texts are written only after the icon texture
        /// has loaded, and no caller waits for that.
        /// </summary>
        private async void DrawAward(ItemDto data, GameObject obj)
        {
            var refs = obj.GetComponent<GameObjectRef>();
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(data.IconName);
            refs["ItemImage"].GetComponent<Image>().ChangeImageSprite(texture);
            refs["ItemName"].GetComponent<Text>().text = data.Name;
            refs["Grade"].GetComponent<Text>().text = data.Grade.ToString();
            EventTriggerListener.Get(refs["Btn"]).OnClick += (p) =>
            {
                print("点击" + data.Id);
            };
        }

        private void DrawRecords(GradeRecordDto data, GameObject obj)
        {
            var refs = obj.GetComponent<GameObjectRef>();
            // The sign of Grade picks which icon and text pair is visible, with zero counted as a
            // gain: 3 shows "+3" in Grade1, and -5 shows "-5" in Grade2. Both texts get the same
            // string.
            refs["Icon1"].SetActive(data.Grade >= 0);
            refs["Icon2"].SetActive(data.Grade < 0);
            refs["Grade1"].SetActive(data.Grade >= 0);
            refs["Grade2"].SetActive(data.Grade < 0);
            if (data.Grade >= 0)
            {
                refs["Grade1"].GetComponent<Text>().text = "+" + data.Grade;
                refs["Grade2"].GetComponent<Text>().text = "+" + data.Grade;
            }
            else
            {
                refs["Grade1"].GetComponent<Text>().text = data.Grade.ToString();
                refs["Grade2"].GetComponent<Text>().text = data.Grade.ToString();
            }
            // Suffix must contain a comma: "a,b" puts a in Text1 and b in Text3, around the name
            // in Text2. A string with no comma makes strs[1] throw IndexOutOfRangeException.
            var strs = data.Suffix.Split(new char[] { ',' });
            refs["Text1"].GetComponent<Text>().text = strs[0];
            refs["Text3"].GetComponent<Text>().text = strs[1];
            refs["Text2"].GetComponent<Text>().text = data.Name;
        }

        private Vector2 _size;
        private Vector3 _pos;

        /// <summary>
        /// Waits one frame, reads both list sizes, waits again, then sizes Content for the current
        /// tab. A list taller than the baseline sets Content to its height and lowers it by half
        /// the excess: a baseline of 1000 and a list of 1400 give height 1400 and y moved down by
        /// 200. Otherwise the baseline size and position are restored.
        /// </summary>
        IEnumerator GetSize()
        {
            yield return 0;
            var serviceSize1 = _bottom1.gameObject.GetComponent<RectTransform>().sizeDelta;
            var serviceSize2 = _bottom2.gameObject.GetComponent<RectTransform>().sizeDelta;
            print(serviceSize1);
            print(serviceSize2);
            yield return 0;
            if (_myGradeTop == MyGradeTop.Award)
            {
                if (serviceSize1.y > _size.y)
                {
                    print(serviceSize1.y);
                    Content.GetComponent<RectTransform>().sizeDelta = new Vector2(_size.x, serviceSize1.y);
                    Content.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(_pos.x, _pos.y - (serviceSize1.y - _size.y) / 2f, 0f);
                }
                else
                {
                    Content.GetComponent<RectTransform>().sizeDelta = new Vector2(_size.x, _size.y);
                    Content.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(_pos.x, _pos.y, 0f);
                }
            }
            else
            {
                if (serviceSize2.y > _size.y)
                {
                    print(serviceSize2.y);
                    Content.GetComponent<RectTransform>().sizeDelta = new Vector2(_size.x, serviceSize2.y);
                    Content.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(_pos.x, _pos.y - (serviceSize2.y - _size.y) / 2f, 0f);
                }
                else
                {
                    Content.GetComponent<RectTransform>().sizeDelta = new Vector2(_size.x, _size.y);
                    Content.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(_pos.x, _pos.y, 0f);
                }
            }
        }
    }
}
