namespace TaldeTec
{
    /// <summary>
    /// One forecast day; WeatherType indexes WeatherGui's icons.
    /// </summary>
    public class ForecastDto
    {
        public int WeatherType { get; set; }

        public string Date { get; set; }

        public string Weather { get; set; }

        /// <summary>
        /// e.g. "18~24℃".
        /// </summary>
        public string Temperature { get; set; }
    }
}
