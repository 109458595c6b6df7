using System.Collections.Generic;
using System.Threading.Tasks;
using AbpTaldeTec.ScenicAreas.Dto;
using TaldeTecApi.DTO;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The scenic area: its introduction and overview, its popular places, the notes left on it and the
    /// photo atlases. Reads give null (lists: empty) when the server does not answer.
    /// </summary>
    public class ScenicAreaService : SystemService
    {
        private const string Api = "/services/app/ScenicArea/";

        [Inject]
        public RestService RestService { get; set; }

        public static ScenicAreaService Instance { get; private set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public async Task<ScenicAreaDto> GetScenicAreaDto(int id)
        {
            var res = await RestService.GetById<ScenicAreaDto>(Api + "GetScenicAreaDto", id);
            return res.Success ? res.Result : null;
        }

        public async Task<SampleScenicDto> GetSampleScenicDto(int id)
        {
            var res = await RestService.GetById<SampleScenicDto>(Api + "GetSampleScenicDto", id);
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// count popular places of the area from the start-th on; fewer (or none) past the end.
        /// </summary>
        public async Task<List<ScenicPlaceDto>> GetPopularPlace(int sceneId, int start, int count)
        {
            var res = await RestService.Get<List<ScenicPlaceDto>>(Api + "GetPopularPlace", new Dictionary<string, string>
            {
                { "sceneId", sceneId.ToString() }, { "startIndex", start.ToString() }, { "count", count.ToString() }
            });
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// The number of notes left on the area (places' comments included).
        /// </summary>
        public async Task<int> GetScenicNoteNum()
        {
            var res = await RestService.Get<int>(Api + "GetScenicNoteNum");
            return res.Success ? res.Result : 0;
        }

        /// <summary>
        /// count notes, newest first, from the start-th on.
        /// </summary>
        public async Task<List<CommentDto>> GetNotePage(int start, int count)
        {
            var res = await RestService.Get<List<CommentDto>>(Api + "GetNotePage", new Dictionary<string, string>
            {
                { "startIndex", start.ToString() }, { "count", count.ToString() }
            });
            return res.Success ? res.Result : null;
        }

        /// <summary>
        /// The covers of the area's atlases.
        /// </summary>
        public async Task<List<AtlasCoverDto>> GetAtlasCovers()
        {
            var res = await RestService.Get<List<AtlasCoverDto>>(Api + "GetAtlasCovers");
            return res.Success && res.Result != null ? res.Result : new List<AtlasCoverDto>();
        }

        /// <summary>
        /// The pictures of an atlas.
        /// </summary>
        public async Task<List<AtlasUnitDto>> GetAtlasById(int atlasId)
        {
            var res = await RestService.GetById<List<AtlasUnitDto>>(Api + "GetAtlasById", atlasId);
            return res.Success && res.Result != null ? res.Result : new List<AtlasUnitDto>();
        }

        /// <summary>
        /// The pictures of a place, from every atlas.
        /// </summary>
        public async Task<List<AtlasUnitDto>> GetPlaceAtlas(int placeId)
        {
            var res = await RestService.Get<List<AtlasUnitDto>>(Api + "GetPlaceAtlas", new Dictionary<string, string>
            {
                { "placeId", placeId.ToString() }
            });
            return res.Success && res.Result != null ? res.Result : new List<AtlasUnitDto>();
        }
    }
}
