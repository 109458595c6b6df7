/*
 * Shows one forecast row. SetViewMode copies the date, weather and temperature into three Text
 * fields, and SetWeatherIcon sets the icon separately.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// One day of the forecast.
    /// </summary>
    public class WeatherItemView : MonoBehaviour
    {
        [SerializeField]
        private Text _date, _weather, _temperature;

        [SerializeField]
        private Image _icon;

        public void SetViewMode(ForecastDto forecast)
        {
            // The strings are shown unformatted, unlike WeatherView, which adds ℃ to the live
            // temperature.
            _date.text = forecast.Date;
            _weather.text = forecast.Weather;
            _temperature.text = forecast.Temperature;
        }

        public void SetWeatherIcon(Texture2D icon)
        {
            _icon.ChangeImageSprite(icon);
        }
    }
}
