/*
 * Runs the service footer panel: four buttons each open another screen through GuiManager, and
 * opening the panel publishes RefreshServesGuiEvent. The answer arrives as
 * RefreshServeRecommendEvent, whose list fills the serialized item views in order.
 */
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using FensaBex;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Collections.Generic;

namespace TaldeTec
{

    public class ServiceGui : FooterPanel
    {
        private TableView _recommendView;

        private List<ServeItemViewModel> _recommends;

        [SerializeField]
        private ServeItemView[] _items;
        protected override void Init(GameObjectRef refs)
        {
            base.Init(refs);
            EventTriggerListener.Get(refs["SceneBtn"]).OnClick += SceneBtn_OnClick;
            EventTriggerListener.Get(refs["WeatherBtn"]).OnClick += WeatherBtn_OnClick;
            EventTriggerListener.Get(refs["AidBtn"]).OnClick += AidBtn_OnClick;
            EventTriggerListener.Get(refs["InfoBtn"]).OnClick += InfoBtn_OnClick;
            this.OnEvent<RefreshServeRecommendEvent>()
                .Subscribe(this.RefreshViewHandle)
                .DisposeWith(this);
            
        }

        public override void Open()
        {
            base.Open();
            this.Publish(new RefreshServesGuiEvent());
        }

        private void WeatherBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<WeatherGui>();
        }

        private void SceneBtn_OnClick(GameObject obj)
        {
            // The scene button opens the popular places screen defined in AFullingShotGui.
            GuiManager.Instance.Open<AFullingShotGui>();
        }

        private void AidBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ScenicAreaGui>();
        }

        private void InfoBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<SafetyInfoGui>();
        }

        private void RefreshViewHandle(RefreshServeRecommendEvent evt)
        {
            this._recommends = evt.Recommends;
            // At most three recommendations are shown, so with five only the first three reach
            // _items; _items must hold at least that many entries, and with fewer recommendations
            // the remaining views keep their earlier contents.
            var count = this._recommends.Count > 3 ?  3 : this._recommends.Count;
            for (int i = 0; i < count; i++)
            {
                _items[i].SetViewModle(this._recommends[i]);
            }
        }
    }
}
