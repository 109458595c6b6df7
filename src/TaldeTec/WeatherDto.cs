/*
 * Live reports, of which WeatherView shows the first, and the forecast days.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class WeatherDto
    {
        public List<Live> Lives { get; set; }

        public List<ForecastDto> Forecasts { get; set; }
    }
}
