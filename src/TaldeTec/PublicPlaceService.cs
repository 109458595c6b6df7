/*
 * Fetches the public places from the app server through the injected RestService on the first
 * request, caches them, and answers the by-id and by-type lookups by filtering that cached list.
 * Setup stores the instance in the static Instance. A failed fetch leaves the cache null, so each
 * later call tries the server again and the lookups also return null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The public facilities (toilets, traffic, cultural centres: PublicPlaceType), loaded once and kept.
    /// </summary>
    public class PublicPlaceService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public static PublicPlaceService Instance { get; private set; }

        private List<PublicPlaceDto> _publicPlaces;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// Null when they are not loaded yet and the server does not answer.
        /// </summary>
        public async Task<List<PublicPlaceDto>> GetPublicPlaces()
        {
            if (_publicPlaces == null)
            {
                var res = await RestService.Get<List<PublicPlaceDto>>("/services/app/PublicPlace/GetPublicPlaces");
                if (res.Success)
                {
                    // A successful answer with no body is cached as an empty list, so the server
                    // is not asked again.
                    _publicPlaces = res.Result ?? new List<PublicPlaceDto>();
                }
            }

            return _publicPlaces;
        }

        public async Task<PublicPlaceDto> GetPublicPlacesById(int id)
        {
            var all = await GetPublicPlaces();
            return all == null ? null : all.FirstOrDefault(p => p.Id == id);
        }

        public async Task<List<PublicPlaceDto>> GetPublicPlacesByType(int type)
        {
            var all = await GetPublicPlaces();
            return all == null ? null : all.Where(p => p.Type == type).ToList();
        }
    }
}
