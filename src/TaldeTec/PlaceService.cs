using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TaldeTecApi.DTO;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// The places of the scenic area, their groups, completion, likes and comments. The place list is kept
    /// after the first load (refresh reloads it) and dropped on login and logout, since IsComplete is per user.
    /// </summary>
    public class PlaceService : SystemService
    {
        private const string Api = "/services/app/Place/";

        [Inject]
        public RestService RestService { get; set; }

        public static PlaceService Instance { get; private set; }

        /// <summary>
        /// The places as last loaded; empty until then.
        /// </summary>
        public List<PlaceDto> places = new List<PlaceDto>();

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            // A new list: callers may hold the old one.
            OnEvent<LoginEvent>().Subscribe(_ => places = new List<PlaceDto>());
            OnEvent<LogoutEvent>().Subscribe(_ => places = new List<PlaceDto>());
        }

        /// <summary>
        /// Null when the server does not answer.
        /// </summary>
        public async Task<List<PlaceDto>> GetAllPlaces(bool refresh = false)
        {
            if (!refresh && places.Count > 0)
            {
                return places;
            }

            var res = await RestService.Get<List<PlaceDto>>(Api + "GetAllPlaces");
            if (!res.Success)
            {
                return null;
            }

            places = res.Result ?? new List<PlaceDto>();
            return places;
        }

        /// <summary>
        /// The place from the place list (loaded when needed); null when there is none with this id.
        /// </summary>
        public async Task<PlaceDto> GetPlacesById(int id, bool refresh = false)
        {
            var all = await GetAllPlaces(refresh);
            return all == null ? null : all.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// The place from the loaded list, else (or when refresh) asked of the server alone; null when unknown.
        /// </summary>
        public async Task<PlaceDto> GetPlacesByPlaceId(int placeId, bool refresh = false)
        {
            var place = refresh ? null : places.FirstOrDefault(p => p.Id == placeId);
            if (place != null)
            {
                return place;
            }

            var res = await RestService.Get<PlaceDto>(Api + "GetPlacesByPlaceId", Query("placeId", placeId));
            return res.Success ? res.Result : null;
        }

        public async Task<List<PlaceTogetherDto>> GetPlaceTogethers()
        {
            var res = await RestService.Get<List<PlaceTogetherDto>>(Api + "GetPlaceTogethers");
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// The place that an explore point belongs to; null when none.
        /// </summary>
        public async Task<PlaceExploreDto> GetPlaceExploreByExploreId(int exploreId)
        {
            var res = await RestService.Get<PlaceExploreDto>(Api + "GetPlaceExploreByExploreId", Query("exploreId", exploreId));
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// The sand-table places by the name of their target image; empty when the server does not answer.
        /// </summary>
        public async Task<Dictionary<string, SandTablePlaceDto>> GetSandTablePlacesInfo()
        {
            var res = await RestService.Get<List<SandTablePlaceDto>>(Api + "GetSandTablePlacesInfo");
            var byImage = new Dictionary<string, SandTablePlaceDto>();
            if (res.Success && res.Result != null)
            {
                foreach (var place in res.Result)
                {
                    byImage[place.TargetImageName] = place;
                }
            }

            return byImage;
        }

        /// <summary>
        /// Marks a place (or another point) completed for the signed-in user; a completed place is marked in the
        /// loaded list too.
        /// </summary>
        public async Task<AbpRestResult<bool>> SetComplete(PointStateType type, int id)
        {
            var res = await RestService.Post<bool>(Api + "SetComplete" + QueryString(type, id));
            if (res.Success && type == PointStateType.Place)
            {
                foreach (var place in places.Where(p => p.Id == id))
                {
                    place.IsComplete = true;
                }
            }

            return res;
        }

        /// <summary>
        /// Likes the point for the signed-in user, or takes the like back when it is liked; false when the server
        /// refuses (e.g. not signed in).
        /// </summary>
        public async Task<bool> SetLike(PointStateType type, int id)
        {
            return (await RestService.Post<bool>(Api + "SetLike" + QueryString(type, id))).Success;
        }

        /// <summary>
        /// Whether the signed-in user likes the point; false when signed out.
        /// </summary>
        public async Task<bool> GetLike(PointStateType type, int id)
        {
            var res = await RestService.Get<bool>(Api + "GetLike" + QueryString(type, id));
            return res.Success && res.Result;
        }

        public async Task<int> GetLikeNums(PointStateType type, int id)
        {
            var res = await RestService.Get<int>(Api + "GetLikeNums" + QueryString(type, id));
            return res.Success ? res.Result : 0;
        }

        /// <summary>
        /// A place's comments, newest first; null when the server does not answer.
        /// </summary>
        public async Task<List<CommentDto>> GetPlaceComments(int placeId)
        {
            var res = await RestService.Get<List<CommentDto>>(Api + "GetPlaceComments", Query("placeId", placeId));
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// Posts a comment as the signed-in user; the stored comment, or null when it was refused.
        /// </summary>
        public async Task<CommentDto> SetPlaceComment(CommentDto comment)
        {
            var res = await RestService.Post<CommentDto>(Api + "SetPlaceComment", JsonConvert.SerializeObject(comment));
            return res.Success ? res.Result : null;
        }

        private static Dictionary<string, string> Query(string name, int value)
        {
            return new Dictionary<string, string> { { name, value.ToString() } };
        }

        private static string QueryString(PointStateType type, int id)
        {
            return "?type=" + (int)type + "&id=" + id;
        }
    }
}
