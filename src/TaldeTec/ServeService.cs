using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// The service tab's content: the recommendations, sent as RefreshServeRecommendEvent whenever the
    /// tab asks with RefreshServesGuiEvent, and the partners' adverts.
    /// </summary>
    public class ServeService : SystemService
    {
        private const string Api = "/services/app/Serve/";

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            OnEvent<RefreshServesGuiEvent>().Subscribe(_ => RefreshRecommends());
        }

        /// <summary>
        /// Empty when the server does not answer.
        /// </summary>
        public async Task<List<CYTANOAdDto>> GetCYTANOAds()
        {
            var res = await RestService.Get<List<CYTANOAdDto>>(Api + "GetCYTANOAds");
            return res.Success && res.Result != null ? res.Result : new List<CYTANOAdDto>();
        }

        /// <summary>
        /// The recommendations are kept when the server does not answer.
        /// </summary>
        private async void RefreshRecommends()
        {
            var res = await RestService.Get<List<ServeRecommendDto>>(Api + "GetServeRecommends");
            if (!res.Success || res.Result == null)
            {
                return;
            }

            Publish(new RefreshServeRecommendEvent
            {
                Recommends = res.Result.Select(r => new ServeItemViewModel(EventAggregator) { Title = r.Title, Intro = r.Intro }).ToList()
            });
        }
    }
}
