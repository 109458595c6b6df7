/*
 * Drives the atlas grid. It loads one atlas's pictures as AtlasItemViewModels, ten at first and
 * five more per refresh request, and shows whether the user liked the atlas and its like count.
 * RefreshAtlasViewEvent switches atlas and reloads, RefreAtlasEvent rebuilds the grid larger, and
 * ClickLikeAtlasEvent runs Like. Every grid build ends with RefreshAtlasOverEvent. Loads started
 * by GetAtlas are numbered, so an older one stops once a newer one has begun.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ScenicAtlasGuiController : ScenicAtlasGuiControllerBase
    {
        [Inject]
        public ImageCacheService ImageCacheService;

        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        [Inject]
        public PlaceService PlaceService;

        private List<AtlasUnitDto> _atlasDtos;

        private ScenicAtlasGuiViewModel _scenicAtlasGuiViewModel;

        /// <summary>
        /// Index of the last item the grid has reached; RefreshSum grows the grid from it.
        /// </summary>
        private int _index;

        /// <summary>
        /// Incremented by each GetAtlas call; a load compares its own number after every await and
        /// abandons itself if another load has started.
        /// </summary>
        private int _loadVersion;

        /// <summary>
        /// Number of items built by the first page.
        /// </summary>
        private int _refreshSum = 10;


        /// <summary>
        /// Atlas shown before any RefreshAtlasViewEvent arrives.
        /// </summary>
        private int _atlasId = 1;


        public override void Setup()
        {
            base.Setup();

            this.OnEvent<RefreAtlasEvent>().Subscribe(RefreshSum);

            this.OnEvent<RefreshAtlasViewEvent>().Subscribe(RefreshViewDataHandle);

            this.OnEvent<ClickLikeAtlasEvent>().Subscribe(LikeEvent);

        }


        public override void InitializeScenicAtlasGui(ScenicAtlasGuiViewModel viewModel)
        {
            base.InitializeScenicAtlasGui(viewModel);

            _scenicAtlasGuiViewModel = viewModel;

            GetAtlas(viewModel);
        }


        private void RefreshViewDataHandle(RefreshAtlasViewEvent evt)
        {
            _atlasId = evt.AtlasId;

            GetAtlas(_scenicAtlasGuiViewModel);
        }


        public override async void GetAtlas(ScenicAtlasGuiViewModel viewModel)
        {
            base.GetAtlas(viewModel);

            // Returns while InitializeScenicAtlasGui has not yet stored a view model.
            if (_scenicAtlasGuiViewModel == null)
            {
                return;
            }

            var version = ++_loadVersion;

            var atlasDtos = await ScenicAreaService.GetAtlasById(_atlasId);

            if (version != _loadVersion)
            {
                return;
            }

            _atlasDtos = atlasDtos;

            Debug.Log("图集" + _atlasId);

            // A null list keeps the previous items on screen and leaves RefreshSum with nothing to
            // extend.
            if (_atlasDtos == null)
            {
                return;
            }

            viewModel.AtlasItems.Clear();

            var isLike = await PlaceService.GetLike(PointStateType.Atla, _atlasId);

            if (version != _loadVersion)
            {
                return;
            }

            viewModel.IsLike = isLike;

            Debug.Log(viewModel.IsLike);

            //点赞数量
            var num = await PlaceService.GetLikeNums(PointStateType.Atla, _atlasId);

            if (version != _loadVersion)
            {
                return;
            }

            // Counts above 999 display as "999+", e.g. 1200 gives "999+".
            if (num <= 999)
            {
                viewModel.LikeSum = num.ToString();
            }
            else
            {
                viewModel.LikeSum = "999+";
            }

            // Builds at most the first ten pictures; each item records its list index and
            // ScenicAtlasId.
            for (var i=0;i< _refreshSum; i++)
            {
                if (i < _atlasDtos.Count)
                {
                    var atlasModel = new AtlasItemViewModel(EventAggregator);

                    var texture= await ImageCacheService
                        .LoadTexture2DFromServer(_atlasDtos[i].Picture);

                    if (version != _loadVersion)
                    {
                        return;
                    }

                    atlasModel.AtlasPicture = texture;

                    atlasModel.PictureIndex =i;
                    atlasModel.PlaceId = _atlasDtos[i].ScenicAtlasId;

                    viewModel.AtlasItems.Add(atlasModel);
                }
            }

            // Set to 9 even when fewer items exist, so with 6 pictures a later refresh finds 9 ≥ 6
            // and only publishes the done event.
            _index = _refreshSum-1;

            Publish(new RefreshAtlasOverEvent());
        }


        /// <summary>
        /// Rebuilds the grid from index 0 with five more items than the last index reached. With 23
        /// pictures the grid shows 10, then 14, 18 and 22, then all 23 with _index 25, after which
        /// refreshes only publish the done event.
        /// </summary>
        private async void RefreshSum(RefreAtlasEvent evt)
        {
            Debug.Log("开始刷新");
            if (_atlasDtos == null || _index >= _atlasDtos.Count)
            {
                Publish(new RefreshAtlasOverEvent());
                return;
            }

            // Cleared first, so every item is re-created and its texture re-requested, rather than
            // new items being appended.
            _scenicAtlasGuiViewModel.AtlasItems.Clear();

            var sum = 5 + _index;

            if (sum < _atlasDtos.Count)
            {
                for (var i =  0; i < sum; i++)
                {
                    var atlasModel = new AtlasItemViewModel(EventAggregator);

                    var texture = await ImageCacheService
                        .LoadTexture2DFromServer(_atlasDtos[i].Picture);

                    atlasModel.AtlasPicture = texture;

                    atlasModel.PictureIndex = i;
                    atlasModel.PlaceId = _atlasDtos[i].ScenicAtlasId;

                    _scenicAtlasGuiViewModel.AtlasItems.Add(atlasModel);
                }
            }
            else
            {
                for (var i = 0; i < _atlasDtos.Count; i++)
                {
                    var atlasModel = new AtlasItemViewModel(EventAggregator);

                    var texture = await ImageCacheService
                        .LoadTexture2DFromServer(_atlasDtos[i].Picture);

                    atlasModel.AtlasPicture = texture;

                    atlasModel.PictureIndex = i;
                    atlasModel.PlaceId = _atlasDtos[i].ScenicAtlasId;

                    _scenicAtlasGuiViewModel.AtlasItems.Add(atlasModel);
                }
            }

            _index = sum-1;

            Publish(new RefreshAtlasOverEvent());
        }


        /// <summary>
        /// Sends the like and, only when it succeeds, re-reads the count with the same 999 cap;
        /// IsLike is not changed here.
        /// </summary>
        public override async void Like(ScenicAtlasGuiViewModel viewModel)
        {
            var result = await PlaceService.SetLike(PointStateType.Atla, _atlasId);
            Debug.Log("点赞"+_atlasId);
            if (result)
            {
                var sum = await PlaceService.GetLikeNums(PointStateType.Atla, _atlasId);

                if (sum <= 999)
                {
                    viewModel.LikeSum = sum.ToString();
                }
                else
                {
                    viewModel.LikeSum = "999+";
                }
            }
        }

        /// <summary>
        /// Routes the click event through the same Like path as the view command, using the stored
        /// view model.
        /// </summary>
        private void LikeEvent(ClickLikeAtlasEvent evt)
        {
            Like(_scenicAtlasGuiViewModel);
        }
    }

}
