/*
 * Drives a place's comment panel: a PlaceId change loads the place, then its comments and like
 * state, and the send and like buttons post through PlaceService and update the view model from
 * the replies. Each handler runs the base method, then starts an async void helper, so it returns
 * before the network work ends. RefreshLikes serves both the load and the like paths.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using TaldeTec.SimpleClasses;
    using TaldeTecApi.DTO;
    using uFrame.IOC;
    using uFrame.MVVM;

    public class PlaceCommentsInfoController : PlaceCommentsInfoControllerBase
    {
        [Inject] private PlaceService PlaceService;
        private List<PlaceCommentsItemViewModel> _models;
        private PlaceDto _placeDto;

        public override void InitializePlaceCommentsInfo(PlaceCommentsInfoViewModel viewModel)
        {
            base.InitializePlaceCommentsInfo(viewModel);
            
            // Overwrites the injected PlaceService with the kernel container's instance, which
            // every later call uses.
            PlaceService = uFrame.Kernel.uFrameKernel.Container.Resolve<PlaceService>();
        }

        public override void PlaceIdChange(PlaceCommentsInfoViewModel viewModel)
        {
            base.PlaceIdChange(viewModel);
            InitDataAsync(viewModel);
        }

        public override void SendPlaceComment(PlaceCommentsInfoViewModel viewModel)
        {
            base.SendPlaceComment(viewModel);
            SendAsync(viewModel);
        }

        public override void LikeBtn(PlaceCommentsInfoViewModel viewModel)
        {
            base.LikeBtn(viewModel);
            LikeAsync(viewModel);
        }

        /// <summary>
        /// Async void, so PlaceIdChange returns before the load finishes. A null result just
        /// returns and leaves _placeDto null; otherwise the place's comments and likes are shown.
        /// </summary>
        private async void InitDataAsync(PlaceCommentsInfoViewModel viewModel)
        {
            // Comments and likes are fetched only if the place lookup returns a record.
            _placeDto = await PlaceService.GetPlacesByPlaceId(viewModel.PlaceId);
            if (_placeDto == null) return;
            var comments = await PlaceService.GetPlaceComments(viewModel.PlaceId);
            // Cleared first so a new PlaceId replaces the old list rather than appending; a null
            // comments result leaves it empty.
            viewModel.Comments.Clear();
            if (comments != null)
            {
                foreach (var comment in comments)
                {
                    viewModel.Comments.Add(CreateItem(comment));
                }
            }
            await RefreshLikes(viewModel);
        }

        /// <summary>
        /// Posts the comment (the view keeps it to 100 characters) and shows it first.
        /// </summary>
        private async void SendAsync(PlaceCommentsInfoViewModel viewModel)
        {
            // Null, empty or spaces-only text such as "   " publishes a hint and sends nothing.
            if (string.IsNullOrWhiteSpace(viewModel.Comment))
            {
                Publish(new ShowHintCommand("发送内容不能为空"));
                return;
            }

            var comment = await PlaceService.SetPlaceComment(new CommentDto
            {
                UserName = UserService.Instance.UserName,
                CommentType = CommentType.Place,
                TypeId = viewModel.PlaceId,
                Content = viewModel.Comment
            });
            if (comment == null)
            {
                Publish(new ShowHintCommand("网络异常，请检查网络"));
                return;
            }

            // The item is built from the returned comment, so its time comes from that record, and
            // it goes to the top of the list. The input is cleared only on success, so text that
            // failed to send stays for another try.
            viewModel.Comments.Insert(0, CreateItem(comment));
            viewModel.Comment = "";
            Publish(new ShowHintCommand("发送成功"));
        }

        /// <summary>
        /// Likes the place's comments, or takes the like back; the count shows 999+ above 999.
        /// </summary>
        private async void LikeAsync(PlaceCommentsInfoViewModel viewModel)
        {
            // Likes are re-read only when SetLike reports true; otherwise the shown state stays as
            // it was.
            if (await PlaceService.SetLike(PointStateType.Commnents, viewModel.PlaceId))
            {
                await RefreshLikes(viewModel);
            }
        }

        /// <summary>
        /// Reads the like flag, then the count, in two awaited calls, writing each to the view
        /// model as it arrives.
        /// </summary>
        private async Task RefreshLikes(PlaceCommentsInfoViewModel viewModel)
        {
            viewModel.IsLike = await PlaceService.GetLike(PointStateType.Commnents, viewModel.PlaceId);
            var count = await PlaceService.GetLikeNums(PointStateType.Commnents, viewModel.PlaceId);
            viewModel.LikeCount = count > 999 ? "999+" : count.ToString();
        }

        private PlaceCommentsItemViewModel CreateItem(CommentDto comment)
        {
            var item = this.CreateViewModel<PlaceCommentsItemViewModel>();
            item.UserName = comment.UserName;
            item.Content = comment.Content;
            // Short date and short time joined by one space; both forms follow the current
            // culture.
            item.DataTime = string.Format("{0} {1}", comment.DateTime.ToShortDateString(), comment.DateTime.ToShortTimeString());
            return item;
        }
    }
}
