using System.Linq;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Keeps each collect-exchange view model's hot collections of its route and
    /// exchanges a collection whose figures are all obtained.
    /// </summary>
    public class CollectExchangeController : CollectExchangeControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }

        [Inject]
        public CollectItemController CollectItemController { get; set; }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<HotCollectListRefreshEvent>().Subscribe(_ =>
            {
                foreach (var vm in CollectExchangeViewModelManager.ViewModels.ToList()) Refresh(vm);
            });
            this.OnEvent<ExchangeCollectEvent>().Subscribe(Exchange);
        }

        public override void InitializeCollectExchange(CollectExchangeViewModel viewModel)
        {
            base.InitializeCollectExchange(viewModel);
            Refresh(viewModel);
            viewModel.RouteIdProperty.Subscribe(_ => Refresh(viewModel));
        }

        private async void Refresh(CollectExchangeViewModel viewModel)
        {
            var routeId = viewModel.RouteId;
            var collects = await CollectExchangeService.GetHotCollectExchange(routeId);
            if (collects == null) return;
            var states = await CollectExchangeService.GetHotCollectExchangeStates(routeId);
            // A later route's answer wins over an earlier one still on its way.
            if (routeId != viewModel.RouteId) return;
            viewModel.CollectItems.Clear();
            viewModel.CollectItems.AddRange(collects.Select(c => CollectItemController.CreateCollectItem(c,
                states == null ? null : states.FirstOrDefault(s => s.CollectExchangeId == c.Id), false)));
        }

        /// <summary>
        /// On success every collection list is refreshed, since the exchanged one has changed state.
        /// </summary>
        private async void Exchange(ExchangeCollectEvent evt)
        {
            var result = await CollectExchangeService.ExchangeItem(evt.CollectExchangeId);
            if (result)
            {
                Publish(new ExchangeSucceedEvent());
                Publish(new HotCollectListRefreshEvent());
                Publish(new AllCollcetListRefreshEvent());
            }
            if (evt.Callback != null) evt.Callback(result);
        }
    }
}
