/*
 * Answers a buy-ticket request with a hint and nothing else. A ticket that is on sale gets one
 * text and any other ticket gets another, and each is published as a ShowHintCommand.
 */
using TaldeTec.SimpleClasses;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;
using UnityEngine.UI;

namespace TaldeTec
{
    public class TicketDetailController : TicketDetailControllerBase
    {
        private TicketDetailViewModel mTicketDetailViewModel;
        public override void InitializeTicketDetail(TicketDetailViewModel viewModel)
        {
            base.InitializeTicketDetail(viewModel);
        }
        public override void Setup()
        {
            base.Setup();

        }
        public override void BuyTicket(TicketDetailViewModel viewModel)
        {
            base.BuyTicket(viewModel);
            // IsOnSell comes from the detail view model. Neither branch changes any state.
            if(viewModel.IsOnSell)
            {
                this.Publish(new ShowHintCommand("功能暂未开放，敬请期待"));
            }
            else
            {
                this.Publish(new ShowHintCommand("不可购买"));   
            }
        }
    }
}
