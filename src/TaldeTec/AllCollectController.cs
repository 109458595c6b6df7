using System.Linq;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Fills the list of every collection when AllCollectsGui asks for it.
    /// </summary>
    public class AllCollectController : AllCollectControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }

        [Inject]
        public CollectItemController CollectItemController { get; set; }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<AllCollcetListRefreshEvent>().Subscribe(_ => Refresh());
        }

        private async void Refresh()
        {
            var collects = await CollectExchangeService.GetAllCollectExchange();
            if (collects == null) return;
            // Signed out, the states are refused and every collection shows as not yet obtained.
            var states = await CollectExchangeService.GetAllCollectExchangeState();
            var items = collects.Select(c => CollectItemController.CreateCollectItem(c,
                states == null ? null : states.FirstOrDefault(s => s.CollectExchangeId == c.Id), true)).ToList();
            Publish(new RefreshAllCollectItemsEvent { Collcets = items });
        }
    }
}
