/*
 * Fills the video list when a VideosElementViewModel is initialized. It fetches the videos of spot
 * 1 and adds one VideoItemViewModel per entry. Each entry's intro becomes the place name, its
 * detail text is copied, and ResourceService builds the URL from its video field.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using TaldeTecApi;

namespace TaldeTec
{
    public class VideosElementController : VideosElementControllerBase
    {

        [Inject]
        public ScenicSpotService ScenicSpotService;
        [Inject]
        public ResourceService ResourceService;

        public override void InitializeVideosElement(VideosElementViewModel viewModel)
        {
            base.InitializeVideosElement(viewModel);
            // InitVideos is not awaited, so the items appear after initialization returns. A null
            // result adds no items.
            InitVideos(viewModel);
        }

        private async void InitVideos(VideosElementViewModel viewModel)
        {
            var videos = await ScenicSpotService.GetVideoData(1);
            if (videos != null)
            {
                for (int i = 0; i < videos.Count; i++)
                {
                    VideoItemViewModel videoItemViewModel = this.CreateViewModel<VideoItemViewModel>();
                    videoItemViewModel.PlaceName = videos[i].Intro;
                    videoItemViewModel.Detail = videos[i].Detail;
                    // This URL is the one DrawVideoItem passes to its player in Start.
                    videoItemViewModel.Url = ResourceService.GetVideoUrl(videos[i].Video);
                    viewModel.VideoItems.Add(videoItemViewModel);
                }
            }
        }

    }
}
