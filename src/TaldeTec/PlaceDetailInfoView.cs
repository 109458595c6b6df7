/*
 * Fills the place detail screen whenever the bound place id changes. It resolves PlaceService from
 * the kernel container during initialization, loads the place asynchronously, stacks the carousel,
 * name and intro items vertically, and sizes their common parent to fit. It also caps the bound
 * comment at 100 characters.
 */
using DG.Tweening;
using FensaBex.Common;
using TaldeTec.SimpleClasses;
using UniRx;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Object = UnityEngine.Object;

namespace TaldeTec
{
    public class PlaceDetailInfoView : PlaceDetailInfoViewBase
    {
        private PlaceService PlaceService;

        private PlaceDetailInfoViewModel viewModel;

        private PlaceDto _placeDto;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            viewModel = model as PlaceDetailInfoViewModel;
            PlaceService = uFrame.Kernel.uFrameKernel.Container.Resolve<PlaceService>();
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void PlaceIdChanged(int arg1)
        {
            base.PlaceIdChanged(arg1);
            ExecutePlaceIdChange();
            InitDataAsync(arg1);
        }

        private async void InitDataAsync(int PlaceId)
        {
            // Runs as async void after PlaceIdChanged has returned; a null result leaves the
            // current layout as it was.
            _placeDto = await PlaceService.GetPlacesByPlaceId(PlaceId, false);
            if (_placeDto == null) return;

            PDCarouselItem.InitCarousel(this, _placeDto);

            // Places the name item directly under the carousel: a carousel 400 units tall puts it
            // at y = -400.
            PDNameItem.transform.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(0, -1 * PDCarouselItem.transform.GetComponent<RectTransform>().sizeDelta.y, 0);
            PDNameItem.InitData(_placeDto);

            // The intro item goes below both, so a carousel of 400 and a name item of 120 give y =
            // -520.
            PDIntroItem.transform.GetComponent<RectTransform>().anchoredPosition =
                new Vector3(0, -1 * PDCarouselItem.transform.GetComponent<RectTransform>().sizeDelta.y
                                  - 1 * PDNameItem.transform.GetComponent<RectTransform>().sizeDelta.y, 0);
            PDIntroItem.UpdateIntro(_placeDto.Introduction);
            RectTransform rect = PDCarouselItem.transform.parent.parent.GetComponent<RectTransform>();
            float heightTmp = PDCarouselItem.GetHeight() + PDNameItem.GetHeight() +PDIntroItem.GetHeight();
            // Content height is at least 1209: items that sum to 900 still give 1209, while a sum
            // of 1500 stays 1500.
            heightTmp = heightTmp < 1209 ? 1209 : heightTmp;
            
            rect.transform.localPosition = Vector3.zero;
            rect.sizeDelta =
                new Vector2(rect.sizeDelta.x,heightTmp);
        }
        //评论限制100字
        public override void CommentChanged(string arg1)
        {
            base.CommentChanged(arg1);
            // Longer text is cut to its first 100 characters (130 becomes 100) and a hint command
            // is published.
            if (arg1.Length > 100)
            {
                viewModel.Comment = arg1.Substring(0, 100);
                Publish(new ShowHintCommand("评论字数最多100个字"));
            }
        }
    }
}
