/*
 * Keeps one shared detail view model, created on first use, and rewrites it each time a
 * ShowItemDetailEvent or ShowMaterialDetailEvent arrives. Item details come from a server fetch
 * followed by an icon texture load. Material details come from the figures inside the collections
 * held in the service's AllCollectExchangeDic, with one fetch of all collections on a miss. Each
 * handler leaves the detail untouched when its lookup finds nothing.
 */
using System.Linq;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Fills the detail that CollectItemDetailGui shows: a collection's item, or one of its figures.
    /// </summary>
    public class CollectItemDetailController : CollectItemDetailControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService { get; set; }

        private CollectItemDetailViewModel _detail;

        public CollectItemDetailViewModel Detail
        {
            // CreateViewModel runs only on the first read, so both handlers write into the same
            // instance.
            get { return _detail ?? (_detail = this.CreateViewModel<CollectItemDetailViewModel>()); }
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<ShowItemDetailEvent>().Subscribe(ShowItem);
            this.OnEvent<ShowMaterialDetailEvent>().Subscribe(ShowMaterial);
        }

        private async void ShowItem(ShowItemDetailEvent evt)
        {
            var item = await CollectExchangeService.GetItem(evt.ItemId);
            // A null item leaves the previously shown detail as it was.
            if (item == null) return;
            Detail.IsItem = true;
            Detail.ItemId = item.Id;
            Detail.ItemName = item.Name;
            Detail.ItemIntro = item.Intro;
            // The icon is awaited last, so the name and intro are already set while the texture is
            // still loading.
            Detail.ItemIcon = await ImageCacheService.LoadTexture2DFromServer(item.IconName);
        }

        /// <summary>
        /// The figure is looked up in the collections fetched so far, fetching them all when none has it.
        /// </summary>
        private async void ShowMaterial(ShowMaterialDetailEvent evt)
        {
            var figure = FindFigure(evt.MaterialId);
            if (figure == null)
            {
                // The fetch is awaited only for its side effect on the service's collections; its
                // return value is not used.
                await CollectExchangeService.GetAllCollectExchange();
                figure = FindFigure(evt.MaterialId);
            }
            if (figure == null) return;
            // Only the material fields are written, so item fields from an earlier ShowItem stay
            // in the model, and IsItem false tells which half applies.
            Detail.IsItem = false;
            Detail.MaterialId = figure.Id;
            Detail.MaterialName = figure.Name;
            Detail.MaterialIntro = figure.Brief;
            Detail.ExploreName = figure.ExploreName;
        }

        private FigureDto FindFigure(int id)
        {
            // Scans every material of every collection in order, for example collections holding
            // figures 3, 5 and then 7: id 7 returns figure 7, and id 9 returns null.
            return CollectExchangeService.AllCollectExchangeDic.Values
                .SelectMany(c => c.ExchangeMaterials).Select(m => m.Figure).FirstOrDefault(f => f.Id == id);
        }
    }
}
