/*
 * Drives a screen that lists popular places in a scrolling table and asks for more when the user
 * drags to the bottom. Init sizes the nested layout to the canvas height, builds the header
 * asynchronously and subscribes to RereshPopularPlacesEvent. Open publishes
 * RefreshAFullingShotEvent, and the refresh event that comes back fills or reloads the TableView.
 * Scrolling near the bottom while the mouse button is held sets the view model's AddNewPopular
 * flag and, one second later, publishes AddPopularPlacesEvent. Close stops scrolling and puts both
 * content rects back at their starting offsets.
 */
using System.Collections;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    using System.Collections.Generic;
    using FensaBex.Common;
    using FensaBex.TaldeTec.View;

    public class AFullingShotGui : BaseGui
    {
        [SerializeField]
        private AFullingShotView _view;

        private TableView _popularTableView = null;
        private GameObject _popularTableViewGo;

        private RectTransform _viewContentRect;
        private List<PopularPlaceViewModel> _populars;

        private GameObject _learnMoreGo;

        /// <summary>
        /// Set by Open and cleared after the next list update, so only the first reload after
        /// opening resets the scroll position.
        /// </summary>
        private bool _resetPos = false;

        public override void Init()
        {
            base.Init();
            var refs = this.GetComponent<GameObjectRef>();
            this.OpenHeader(refs);
            EventTriggerListener.Get(refs["IntroBtn"]).OnClick += o => {

            };
            this._learnMoreGo = refs["LoadMore"];

            // The places panel is made exactly one canvas tall, and the outer content is grown by
            // that same height, so the inner table can fill a full screen inside the outer scroll.
            var placesView = refs["PlacesView"].GetComponent<RectTransform>();
            var canvas = GameObject.Find("Canvas").GetComponent<RectTransform>();
            Vector2 placesViewInitialSizeDetal = placesView.sizeDelta;
            placesViewInitialSizeDetal.y = canvas.sizeDelta.y;
            placesView.sizeDelta = placesViewInitialSizeDetal;

            this._viewContentRect = refs["ViewContent"].GetComponent<RectTransform>();
            this._popularTableViewGo = refs["TableView"];
            Vector2 contentSizeDetal = _viewContentRect.sizeDelta;
            contentSizeDetal.y += placesViewInitialSizeDetal.y;
            this._viewContentRect.sizeDelta = contentSizeDetal;

            this.OnEvent<RereshPopularPlacesEvent>()
                .Subscribe(this.UpdatePopularHandle)
                .DisposeWith(this);

            refs["ScrollView"].GetComponent<NestedScrollRect>().Init();
        }

        public override void Open()
        {
            base.Open();
            this.Publish(new RefreshAFullingShotEvent());
            this._resetPos = true;
        }

        public override void Close()
        { 
            base.Close();
            if(_popularTableView != null)
            {
                _popularTableView.scrollRect.velocity = Vector2.zero;
                _popularTableView.content.anchoredPosition = Vector2.zero;
            }
            _viewContentRect.anchoredPosition = new Vector2(0, -461);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.Init(this, "日光岩一览", GuiHeader.HeaderType.Type01);
        }

        private void UpdatePopularHandle(RereshPopularPlacesEvent evt)
        {
            this._populars = evt.Populars;

            // The first event binds the TableView and its item callback; later events only reload
            // it with the new count, passing _resetPos so that only a reload right after Open
            // jumps back.
            if(this._popularTableView == null)
            {
                this._popularTableView = this._popularTableViewGo.GetComponent<TableView>();
                this._popularTableView.SetItemCallBack += OnItemCallBack;
                this._popularTableView.InitList(this._populars.Count);
                this._popularTableView.scrollRect.onValueChanged.AddListener(this.UpdateTableView);
            } else
                this._popularTableView.ReLoad(this._populars.Count, this._resetPos, true);

            this._resetPos = false;
        }

        private void OnItemCallBack(GameObject go , int index)
        {
            go.GetComponent<PopularPlaceView>().SetViewModel(this._populars[index]);
        }

        private void UpdateTableView(Vector2 pos)
        {
            // pos.y is the normalized vertical position, near 0 at the bottom; the AddNewPopular
            // flag keeps this to one request while the drag continues.
            if(Input.GetMouseButton(0) && pos.y < 0.05f && this._view.AFullingShot.AddNewPopular == false)
            { 
                this.StartCoroutine(this.SendAddPopularEvent());
            }
            // The load-more marker is shown only while the table is pulled past its bottom edge
            // (pos.y below 0), by scaling it rather than deactivating it.
            this._learnMoreGo.transform.localScale = pos.y < 0 ? Vector3.one : Vector3.zero;
        }

        private IEnumerator SendAddPopularEvent()
        {
            this._view.AFullingShot.AddNewPopular = true;
            yield return new WaitForSeconds(1f);
            this.Publish(new AddPopularPlacesEvent());
        }
    }
}
