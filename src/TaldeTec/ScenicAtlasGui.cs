/*
 * Shows an image atlas whose id arrives as the first open argument, and pages in more content when
 * scrolling stops near the bottom. SetArgs parses that id and publishes RefreshAtlasViewEvent.
 * Roll, called once in Init and after each scroll stop, toggles the More object and publishes
 * RefreAtlasEvent when allowed. _canRefresh starts false, so a page request can only follow a
 * RefreshAtlasOverEvent, which re-arms it 0.2 seconds later. Update keeps Top at the same offset
 * from Bottom that it had at Init.
 */
using System;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using FensaBex;
using FensaBex.Common;
using FensaBex.Templates;
using FensaBex.TaldeTec.View;
namespace TaldeTec
{
    public class ScenicAtlasGui : BaseGui
    {
        public ScrollRectMe ScrollRect;

        public Transform Top;
        public Transform Bottom;

        bool _canRefresh;
        GameObject _more;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            ScrollRect.OnStopScrollCallback += Roll;
            _more = refs["More"];
            this.OnEvent<RefreshAtlasOverEvent>().Subscribe(CanRefresh).DisposeWith(this);
            EventTriggerListener.Get(_more).OnClick += More_OnClick;
            EventTriggerListener.Get(refs["Like"]).OnClick += Like_OnClick;
            // _start is taken before the first Roll call and used every frame by Update, so moving
            // Bottom carries Top along with it.
            _start = Top.position - Bottom.position;
            Roll(null);
        }

        public override void SetArgs()
        {
            base.SetArgs();
           
            this.Publish(new RefreshAtlasViewEvent
            {
                AtlasId = int.Parse(this.args[0].ToString())
            });
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.Init(this, "图集", GuiHeader.HeaderType.Type02);
        }
        void Update()
        {
            Top.position = Bottom.position + _start;
        }
        void Roll(GameObject obj)
        {
            print(ScrollRect.verticalNormalizedPosition);
            // Thresholds on the normalized position, where 0 is the bottom: at or below 0.12 More
            // is shown, and below 0.1 a refresh is also requested, so 0.11 shows More without
            // requesting.
            if (ScrollRect.verticalNormalizedPosition <= 0.12f)
            {
                _more.SetActive(true);
            }
            else
            {
                _more.SetActive(false);
            }
            if (ScrollRect.verticalNormalizedPosition < 0.1f)
            {
                print("..........");
                if (_canRefresh)
                {
                    _canRefresh = false;
                    print("刷新");
                    this.Publish(new RefreAtlasEvent());
                }
            }
            
        }
        void CanRefresh(RefreshAtlasOverEvent evt)
        {
            Invoke("RefreshBool", 0.2f);
        }
        void RefreshBool()
        {
            _canRefresh = true;
            _more.SetActive(false);
        }

        void More_OnClick(GameObject obj)
        {
            print("More");
        }

        void Like_OnClick(GameObject obj)
        {
            this.Publish(new ClickLikeAtlasEvent
            {
              
            });
        }

        Vector3 _start;
    }
}
