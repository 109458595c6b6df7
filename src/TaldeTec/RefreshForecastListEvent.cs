/*
 * Event carrying a list of forecast DTOs in its WeatherItems property.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RefreshForecastListEvent
    {
        public List<ForecastDto> WeatherItems { get; set; }
    }
}
