namespace TaldeTec
{
    using uFrame.MVVM;
    
    // ControllerClassStart - Controller
    
    public class CollectItemController : CollectItemControllerBase
    {
        
        // ForeachStart - Initializable
        
        public override void InitializeCollectItem(CollectItemViewModel viewModel)
        {
            // Keep this base call, since it is the step that registers the view model with its
            // manager.
            base.InitializeCollectItem(viewModel);
        }

        /// <summary>
        /// A collection as its row shows it: the item it gives, its figures and which of them the
        /// user has; without a state (signed out) nothing counts as obtained.
        /// </summary>
        public CollectItemViewModel CreateCollectItem(CollectExchangeDto dto, CollectExchangeStateDto state, bool isInAllCollect)
        {
            var vm = this.CreateViewModel<CollectItemViewModel>();
            vm.CollectExchangeId = dto.Id;
            vm.IsInAllCollect = isInAllCollect;
            vm.MaterialType = (int)dto.Type;
            vm.CollectState = (int)(state == null ? CollectExchangeState.Unable : state.State);
            vm.ItemId = dto.Item.Id;
            vm.ItemName = dto.Item.Name;
            vm.ItemType = (int)dto.Item.Type;
            for (var i = 0; i < dto.ExchangeMaterials.Length; i++)
            {
                var figure = dto.ExchangeMaterials[i].Figure;
                vm.MaterialNames.Add(figure.Name);
                vm.materialIds.Add(figure.Id);
                vm.FigureExploreIds.Add(figure.ExploreId);
                vm.IsMaterialsGot.Add(state != null && state.IsMaterialObtains[i]);
            }
            return vm;
        }
                
        // ControllerClassEnd
    }
}
