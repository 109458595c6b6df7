/*
 * Sets each NewMessageViewModel's new-message flag. When the view model's HaveNewMessage command
 * runs, the base controller's handler calls the HaveNewMessage override here, which copies
 * IsHaveNewMessage from the injected GetMessageService into the view model's isNewMessage.
 */
using UnityEngine;
using Assets.Code.MessageCenter.Services;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    public class NewMessageController : NewMessageControllerBase
    {
        [Inject]
        public GetMessageService GetMessageService;

        public override void InitializeNewMessage(NewMessageViewModel viewModel)
        {
            base.InitializeNewMessage(viewModel);
        }

        public override void HaveNewMessage(NewMessageViewModel viewModel)
        {
            base.HaveNewMessage(viewModel);
            viewModel.isNewMessage = GetMessageService.IsHaveNewMessage;
        }
    }
}
