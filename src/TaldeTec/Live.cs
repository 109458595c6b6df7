namespace TaldeTec
{
    public class Live
    {
        public string Weather { get; set; }

        /// <summary>
        /// The weather as a WeatherType.
        /// </summary>
        public int WeatherType { get; set; }

        public string Temperature { get; set; }
    }
}
