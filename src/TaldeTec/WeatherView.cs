using System;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The weather screen's live report: once shown, it asks WeatherService for the weather, shows the live
    /// temperature and weather, hands the live WeatherType to ChangeWeahterIconHandle and sends the forecast
    /// list as RefreshForecastListEvent.
    /// </summary>
    public class WeatherView : uFrameComponent
    {
        public Action<int> ChangeWeahterIconHandle;

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            Refresh();
        }

        private async void Refresh()
        {
            var weather = await uFrameKernel.Container.Resolve<WeatherService>().GetWeather();
            if (weather == null || weather.Lives == null || weather.Lives.Count == 0)
            {
                return;
            }

            var live = weather.Lives[0];
            var refs = GetComponent<GameObjectRef>();
            refs["Temperature"].GetComponent<Text>().text = live.Temperature + "℃";
            refs["Weather"].GetComponent<Text>().text = live.Weather;
            ChangeWeahterIconHandle?.Invoke(live.WeatherType);
            Publish(new RefreshForecastListEvent { WeatherItems = weather.Forecasts });
        }
    }
}
