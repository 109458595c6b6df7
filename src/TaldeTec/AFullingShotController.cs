/*
 * Drives the single-photo scenic area panel for area 1. On initialization and on each refresh
 * event, it loads several things into the stored view model: the area summary, the like state and
 * capped like count, the note count, two atlas covers and a first page of popular places. An
 * add-popular event appends the next page. Paging uses LastIndex on the view model as the offset,
 * and each successful load advances it by PlaceCount. Both paths end by publishing a snapshot of
 * the popular list.
 */
using AbpTaldeTec.ScenicAreas.Dto;
using Assets.Scripts.TaldeTec.Scripts.Services.Places;
using TaldeTec.Scripts.Common;
using TaldeTec.ViewModels.AFullingShots;
using System;
using System.Linq;
using System.Threading.Tasks;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
namespace TaldeTec
{
    /// <summary>
    /// 一鱼之景(一张照片控制器)
    /// </summary>
    public class AFullingShotController : AFullingShotControllerBase
    {
        /// <summary>
        /// Captured at initialization and used by every handler and by AddLove, instead of the view
        /// model passed to each call.
        /// </summary>
        private AFullingShotViewModel _viewModel;
        /// <summary>
        ///  需加载景点数量
        /// </summary>
        private const int PlaceCount = 5;
        /// <summary>
        /// 当前景点Id
        /// </summary>
        private const int SceneId = 1;
        /// <summary>
        /// Next SortId to hand to a popular entry; reset to 0 before each batch of places is built.
        /// </summary>
        private int _sortIndex;
        /// <remarks>
        /// 下面的用来处理服务层
        /// </remarks>
        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }
        [Inject]
        public PlaceService PlaceService { get; set; }
        [Inject]
        public ImageCacheService ImageCacheService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Subscribing in Setup lets refresh and load-more requests raised elsewhere reach this
            // controller; the refresh handler does nothing until a view model has been stored.
            this.OnEvent<RefreshAFullingShotEvent>().Subscribe(FreshDataHandle);
            this.OnEvent<AddPopularPlacesEvent>().Subscribe(AddNewPopularsHandle);
        }

        public override void InitializeAFullingShot(AFullingShotViewModel viewModel)
        {
            base.InitializeAFullingShot(viewModel);
            _viewModel = viewModel;
            // The initial load reuses the refresh path; the event argument is never read, so null
            // is passed.
            FreshDataHandle(null);
        }

        public override async void AddLove(AFullingShotViewModel viewModel)
        {
            base.AddLove(viewModel);
            // The like is recorded first, then the count and like state are read back so the
            // display reflects the server after the change.
            await PlaceService.SetLike(PointStateType.Area, SceneId);
            var loveCount = await PlaceService.GetLikeNums(PointStateType.Area, SceneId);
            // Counts above 999 are capped and the format adds a plus to the capped value: 1500
            // becomes "999+", 42 stays "42", and exactly 999 also shows "999+".
            loveCount = loveCount > 999 ? 999 : loveCount;
            _viewModel.IsLove = await PlaceService.GetLike(PointStateType.Area, SceneId);
            _viewModel.LoveCount = string.Format(loveCount == 999 ? "{0}+" : "{1}", loveCount, loveCount);
        }

        /// <summary>
        /// 用来刷新界面上显示的景点信息
        /// </summary>
        /// <param name="evt"></param>
        async void FreshDataHandle(RefreshAFullingShotEvent evt)
        {
            if (_viewModel != null)
            {
                // A refresh restarts paging at offset 0 and clears the pending load-more flag.
                _viewModel.LastIndex = 0;
                _viewModel.AddNewPopular = false;
            }
            else
            {
                return;
            }
            var result = await ScenicAreaService.GetSampleScenicDto(SceneId);
            if (result != null)
            {
                var lovenum = await PlaceService.GetLikeNums(PointStateType.Area, SceneId);
                var loveCount = lovenum;
                loveCount = loveCount > 999 ? 999 : loveCount;
                _viewModel.IsLove = await PlaceService.GetLike(PointStateType.Area, SceneId);
                _viewModel.LoveCount = string.Format(loveCount == 999 ? "{0}+" : "{1}", loveCount, loveCount);
                _viewModel.ScenicName = result.Name;
                _viewModel.Intro = result.Synopsis;
                _viewModel.OpenTime = result.OpenTime;
                _viewModel.Audio = result.VoiceUrl;
                // The note text embeds the total note count returned by the service.
                _viewModel.Note = string.Format("{0}条便签，承载鼓浪屿故事", await ScenicAreaService.GetScenicNoteNum());
            }
            // Atlas covers are set even when the summary came back null.
            await SetAtlasCovers();
            //设置人气治所信息
            var spot = await ScenicAreaService.GetPopularPlace(SceneId, _viewModel.LastIndex, PlaceCount);
            if (spot != null)
            {
                // PlaceNum counts the places already held by PlaceService that are not lucky
                // boxes, not the page just returned.
                var num =
                    PlaceService.places.FindAll(p => { return !p.IsLuckyBox; })
                        .Count;
                _viewModel.PlaceNum = num.ToString();
                // The list is replaced rather than appended because a refresh starts again from
                // offset 0.
                _viewModel.PopularPlaces.Clear();
                _sortIndex = 0;//记录排序下标
                foreach (var p in spot)
                {
                    _viewModel.PopularPlaces.Add(CreatePopular(p));
                }

                // The offset grows by the page size whatever number of places came back, so the
                // first page moves it from 0 to 5.
                _viewModel.LastIndex += PlaceCount;
            }

            // Published even when no page arrived, carrying a new list so subscribers do not hold
            // the live collection.
            Publish(new RereshPopularPlacesEvent()
            {
                Populars = _viewModel.PopularPlaces.ToList()
            });
        }

        async void AddNewPopularsHandle(AddPopularPlacesEvent evt)
        {
            // Requests the next page from the current offset, for example 5 after the first
            // refresh, then 10.
            var popularList = await ScenicAreaService.GetPopularPlace(SceneId, _viewModel.LastIndex, PlaceCount);
            _sortIndex = 0;//记录排序下标
            if (popularList != null)
            {
                foreach (var p in popularList)
                {
                    _viewModel.PopularPlaces.Add(CreatePopular(p));
                }

                // The flag and offset change only when a page arrived, so a null result repeats
                // the same offset on the next request.
                _viewModel.AddNewPopular = false;
                _viewModel.LastIndex += PlaceCount;
            }

            Publish(new RereshPopularPlacesEvent()
            {
                Populars = _viewModel.PopularPlaces.ToList()
            });
        }

        /// <summary>
        /// The covers of the area's first two atlases, with their likes.
        /// </summary>
        private async Task SetAtlasCovers()
        {
            var covers = await ScenicAreaService.GetAtlasCovers();
            // With fewer than two covers, both atlas slots keep their previous values.
            if (covers.Count < 2)
            {
                return;
            }

            _viewModel.Atlas1Id = covers[0].AtlasId;
            _viewModel.Atlas1Name = covers[0].Title;
            _viewModel.Atlas1IocnName = covers[0].Cover;
            _viewModel.Atlas1Browse = covers[0].BrowseCount.ToString();
            // Each atlas's like count comes from its own call by atlas id and is shown uncapped.
            _viewModel.Atlas1Love = (await PlaceService.GetLikeNums(PointStateType.Atla, covers[0].AtlasId)).ToString();
            _viewModel.Atlas2Id = covers[1].AtlasId;
            _viewModel.Atlas2Name = covers[1].Title;
            _viewModel.Atlas2IocnName = covers[1].Cover;
            _viewModel.Atlas2Browse = covers[1].BrowseCount.ToString();
            _viewModel.Atlas2Love = (await PlaceService.GetLikeNums(PointStateType.Atla, covers[1].AtlasId)).ToString();
        }

        /// <summary>
        /// 构建人气治所
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private PopularPlaceViewModel CreatePopular(ScenicPlaceDto p)
        {
            // Each place becomes a new child view model, with counts turned into display strings
            // and the atlas count prefixed by "+".
            var placeItemVm = this.CreateViewModel<PopularPlaceViewModel>();
            placeItemVm.PlaceId = p.PlaceId;
            placeItemVm.PlaceName = p.PlaceName;
            placeItemVm.AtlaNum = string.Format("+{0}", p.AtlasCount.ToString());
            placeItemVm.Browse = p.BrowseCount.ToString();
            placeItemVm.Comment = p.CommentCount.ToString();
            placeItemVm.Love = p.LoveCount.ToString();
            placeItemVm.IsPopular = p.IsPopular;
            placeItemVm.Intro = p.Synopsis;
            placeItemVm.IconName = p.AtlasCorver;
            //设置人气景点的排序标志
            if (placeItemVm.IsPopular)
            {
                // Only popular places get a SortId, numbered consecutively within the batch:
                // popular, plain, popular gives 0, default, 1.
                placeItemVm.SortId = _sortIndex;
                _sortIndex++;
            }

            return placeItemVm;
        }
    }
}
