using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The weather at the scenic area: the live report and the forecast of the next days.
    /// </summary>
    public class WeatherService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// Null when the server does not answer.
        /// </summary>
        public async Task<WeatherDto> GetWeather()
        {
            var res = await RestService.Get<WeatherDto>("/services/app/Weather/GetWeather");
            return res.Success ? res.Result : null;
        }
    }
}
