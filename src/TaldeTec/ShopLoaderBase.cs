/*
 * Registers the shop's view model managers and controllers with the uFrame container. Each
 * controller property can be injected. If nothing was injected, the getter creates an instance
 * through the container on first read and caches it, so Load registers that same instance.
 */
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.MVVM.Services;
using uFrame.ECS;
using uFrame.Logging;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ShopLoaderBase : SystemLoader
    {
        [Inject]
        public virtual ShopController ShopController
        {
            get
            {
                // Creation happens only while the field is null; an injected or assigned instance
                // is returned as it is.
                if (_ShopController == null)
                {
                    _ShopController = Container.CreateInstance(typeof(ShopController), null) as ShopController;
                }
                return _ShopController;
            }
            set
            {
                _ShopController = value;
            }
        } 
        private ShopController _ShopController;
        
        [Inject]
        public virtual SellItemController SellItemController
        {
            get
            {
                if (_SellItemController == null)
                {
                    _SellItemController = Container.CreateInstance(typeof(SellItemController), null) as SellItemController;
                }
                return _SellItemController;
            }
            set
            {
                _SellItemController = value;
            }
        } 
        private SellItemController _SellItemController;
        
        public override void Load()
        {
            Container.RegisterViewModelManager<ShopViewModel>( new ViewModelManager<ShopViewModel>());
            // Reading ShopController here triggers the lazy creation if no instance was injected.
            Container.RegisterController(ShopController);
            Container.RegisterViewModelManager<SellItemViewModel>( new ViewModelManager<SellItemViewModel>());
            // Reading SellItemController works the same way, so registration never receives a null
            // controller from the getter's own path.
            Container.RegisterController(SellItemController);
        }
    }
}
