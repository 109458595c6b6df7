/*
 * Weather screen. Init builds the header, caches the main icon, hooks the weather view's icon
 * callback and subscribes to RefreshForecastListEvent. Each forecast event fills the item views in
 * order, taking each icon from _weatherTexs by the item's WeatherType.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace TaldeTec
{
    public class WeatherGui : BaseGui
    {
		[SerializeField]
		private WeatherView _view;
		[SerializeField]
		private Texture2D[] _weatherTexs;
		[SerializeField]
		private WeatherItemView[] _weatherItemViews;
		private Image _weatherIcon;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            _weatherIcon = refs["Icon"].GetComponent<Image>();
            // The index i selects a texture from _weatherTexs, and a value outside the array
            // throws.
            _view.ChangeWeahterIconHandle = i =>
            {
                UnityUtils.ChangeImageSprite(_weatherIcon,_weatherTexs[i]);
            };

            this.OnEvent<RefreshForecastListEvent>().Subscribe(RefreshForecastHandle).DisposeWith(this);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.Init(this, "日光岩天气", GuiHeader.HeaderType.Type01);
        }

        private void RefreshForecastHandle(RefreshForecastListEvent evt)
        {
            // The loop follows the event's item count, so that list must not be longer than
            // _weatherItemViews. Views beyond the list keep their previous data.
            for (int i = 0; i < evt.WeatherItems.Count; i++)
            {
                _weatherItemViews[i].SetViewMode(evt.WeatherItems[i]);
                _weatherItemViews[i].SetWeatherIcon(_weatherTexs[evt.WeatherItems[i].WeatherType]);
            }
        }
    }
}
