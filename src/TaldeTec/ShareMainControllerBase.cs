/*
 * Wires each ShareMain view model's six commands to handlers and keeps the model in the injected
 * ShareMain manager from initialization until disposal. Each handler casts the command's sender to
 * ShareMainViewModel and calls the matching virtual method. Those methods are empty here, so a
 * subclass supplies the behavior by overriding them.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class ShareMainControllerBase : Controller
    {
        [Inject("ShareMain")]
        public IViewModelManager<ShareMainViewModel> ShareMainViewModelManager { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This is a direct cast, so a model of any other type throws here.
            InitializeShareMain((ShareMainViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new ShareMainViewModel(EventAggregator);
        }

        public virtual void InitializeShareMain(ShareMainViewModel viewModel)
        {
            // Sets each command's Action to its handler; calling this a second time for the same
            // model overwrites them.
            viewModel.ShareQQ.Action = ShareQQHandler;
            viewModel.ShareWX.Action = ShareWXHandler;
            viewModel.ShareWEIBO.Action = ShareWEIBOHandler;
            viewModel.ShareWXFriend.Action = ShareWXFriendHandler;
            viewModel.Pop.Action = PopHandler;
            viewModel.BackBtn.Action = BackBtnHandler;
            ShareMainViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The model leaves the manager only after the base's disposal step has run.
            ShareMainViewModelManager.Remove(viewModel);
        }

        public virtual void ShareQQ(ShareMainViewModel viewModel)
        {
        }

        public virtual void ShareQQHandler(ShareQQCommand command)
        {
            // The as-cast gives null when the sender is not a ShareMainViewModel, and ShareQQ then
            // receives null; the other handlers below behave the same way.
            ShareQQ(command.Sender as ShareMainViewModel);
        }

        public virtual void ShareWX(ShareMainViewModel viewModel)
        {
        }

        public virtual void ShareWXHandler(ShareWXCommand command)
        {
            ShareWX(command.Sender as ShareMainViewModel);
        }

        public virtual void ShareWEIBO(ShareMainViewModel viewModel)
        {
        }

        public virtual void ShareWEIBOHandler(ShareWEIBOCommand command)
        {
            ShareWEIBO(command.Sender as ShareMainViewModel);
        }

        public virtual void ShareWXFriend(ShareMainViewModel viewModel)
        {
        }

        public virtual void ShareWXFriendHandler(ShareWXFriendCommand command)
        {
            ShareWXFriend(command.Sender as ShareMainViewModel);
        }

        public virtual void Pop(ShareMainViewModel viewModel)
        {
        }

        public virtual void PopHandler(PopCommand command)
        {
            Pop(command.Sender as ShareMainViewModel);
        }

        public virtual void BackBtn(ShareMainViewModel viewModel)
        {
        }

        public virtual void BackBtnHandler(BackBtnCommand command)
        {
            BackBtn(command.Sender as ShareMainViewModel);
        }
    }
}
