/*
 * Controller for ticket items. Both overrides only call the base, so initializing an item and
 * going to its detail keep the base behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class TicketItemController : TicketItemControllerBase
    {
        public override void InitializeTicketItem(TicketItemViewModel viewModel)
        {
            base.InitializeTicketItem(viewModel);
        }

        public override void GotoDettail(TicketItemViewModel viewModel)
        {
            base.GotoDettail(viewModel);
        }
    }
}
