namespace TaldeTec
{
    /// <summary>
    /// One forecast day; WeatherType indexes WeatherGui's icons.
    /// </summary>
    public class ForecastDto
    {
        public int WeatherType { get; set; }
    }
}
