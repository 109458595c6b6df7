using TaldeTecApi;
using TaldeTecApi.DTO;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Controller for a single note item: liking it.
    /// </summary>
    public class ScenicNoteItemController : ScenicNoteItemControllerBase
    {
        [Inject] public PlaceService PlaceService { get; set; }

        public override void InitializeScenicNoteItem(ScenicNoteItemViewModel viewModel)
        {
            base.InitializeScenicNoteItem(viewModel);
        }

        /// <summary>
        /// Likes the note, or takes the like back. Notes are liked by what they were left on (as
        /// ScenicNoteController reads their likes): the scenic area 1, or the place of a place's comment.
        /// </summary>
        public override async void Like(ScenicNoteItemViewModel viewModel)
        {
            base.Like(viewModel);
            var id = viewModel.IsPlace ? viewModel.PlaceId : 1;
            if (await PlaceService.SetLike(PointStateType.Commnents, id))
            {
                viewModel.IsLove = await PlaceService.GetLike(PointStateType.Commnents, id);
                viewModel.LoveCount = (await PlaceService.GetLikeNums(PointStateType.Commnents, id)).ToString();
            }
        }
    }
}
