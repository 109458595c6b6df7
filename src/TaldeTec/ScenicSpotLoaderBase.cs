using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
namespace TaldeTec
{
    /// <summary>
    /// 游览
    /// </summary>
    public partial class ScenicSpotLoaderBase : SystemLoader
    {
        /// <summary>
        /// 门票详情
        /// </summary>
        private ScenicSpotTicketController _ScenicSpotTicketController;
        /// <summary>
        /// 门票详情
        /// </summary>
        [Inject]
        public virtual ScenicSpotTicketController ScenicSpotTicketController
        {
            // Each controller property creates its instance through the container on first read
            // and reuses it afterwards. An injected value assigned through the setter replaces it.
            get { return _ScenicSpotTicketController ?? (_ScenicSpotTicketController = Container.CreateInstance(typeof(ScenicSpotTicketController)) as ScenicSpotTicketController); }
            set { _ScenicSpotTicketController = value; }
        }
        /// <summary>
        /// 门票详情
        /// </summary>
        private TicketDetailController _TicketDetailController;
        /// <summary>
        /// 门票详情
        /// </summary>
        [Inject]
        public virtual TicketDetailController TicketDetailController
        {
            // Same lazy pattern as the other controller properties.
            get { return _TicketDetailController ?? (_TicketDetailController = Container.CreateInstance(typeof(TicketDetailController)) as TicketDetailController); }
            set { _TicketDetailController = value; }
        }
        /// <summary>
        /// 地标列表项
        /// </summary>
        private MainPagePlaceItemController _MainPagePlaceItemController;
        /// <summary>
        /// 地标列表项
        /// </summary>
        [Inject]
        public virtual MainPagePlaceItemController MainPagePlaceItemController
        {
            // Same lazy pattern as the other controller properties.
            get { return _MainPagePlaceItemController ?? (_MainPagePlaceItemController = Container.CreateInstance(typeof(MainPagePlaceItemController)) as MainPagePlaceItemController); }
            set { _MainPagePlaceItemController = value; }
        }
        /// <summary>
        /// 视频
        /// </summary>
        private VideosElementController _VideosElementController;
        /// <summary>
        /// 视频
        /// </summary>
        [Inject]
        public virtual VideosElementController VideosElementController
        {
            // Same lazy pattern as the other controller properties.
            get { return _VideosElementController ?? (_VideosElementController = Container.CreateInstance(typeof(VideosElementController)) as VideosElementController); }
            set { _VideosElementController = value; }
        }
        /// <summary>
        /// 人气指数
        /// </summary>
        private PopularPlaceController _PopularPlaceController;
        /// <summary>
        /// 人气指数
        /// </summary>
        [Inject]
        public virtual PopularPlaceController PopularPlaceController
        {
            // Same lazy pattern as the other controller properties.
            get { return _PopularPlaceController ?? (_PopularPlaceController = Container.CreateInstance(typeof(PopularPlaceController)) as PopularPlaceController); }
            set { _PopularPlaceController = value; }
        }
        /// <summary>
        /// 视频项
        /// </summary>
        private VideoItemController _VideoItemController;
        /// <summary>
        /// 视频项
        /// </summary>
        [Inject]
        public virtual VideoItemController VideoItemController
        {
            // Same lazy pattern as the other controller properties.
            get { return _VideoItemController ?? (_VideoItemController = Container.CreateInstance(typeof(VideoItemController)) as VideoItemController); }
            set { _VideoItemController = value; }
        }
        /// <summary>
        /// 门票
        /// </summary>
        private TicketItemController _TicketItemController;
        /// <summary>
        /// 门票
        /// </summary>
        [Inject]
        public virtual TicketItemController TicketItemController
        {
            // Same lazy pattern as the other controller properties.
            get { return _TicketItemController ?? (_TicketItemController = Container.CreateInstance(typeof(TicketItemController)) as TicketItemController); }
            set { _TicketItemController = value; }
        }
        /// <summary>
        /// 便签项
        /// </summary>
        private ScenicNoteItemController _ScenicNoteItemController;
        /// <summary>
        /// 便签项
        /// </summary>
        [Inject]
        public virtual ScenicNoteItemController ScenicNoteItemController
        {
            // Same lazy pattern as the other controller properties.
            get { return _ScenicNoteItemController ?? (_ScenicNoteItemController = Container.CreateInstance(typeof(ScenicNoteItemController)) as ScenicNoteItemController); }
            set { _ScenicNoteItemController = value; }
        }
        /// <summary>
        /// 便签
        /// </summary>
        private ScenicNoteController _ScenicNoteController;
        /// <summary>
        /// 便签
        /// </summary>
        [Inject]
        public virtual ScenicNoteController ScenicNoteController
        {
            // Same lazy pattern as the other controller properties.
            get { return _ScenicNoteController ?? (_ScenicNoteController = Container.CreateInstance(typeof(ScenicNoteController)) as ScenicNoteController); }
            set { _ScenicNoteController = value; }
        }
        /// <summary>
        /// 全景图
        /// </summary>
        private AFullingShotController _AFullingShotController;
        /// <summary>
        /// 全景图
        /// </summary>
        [Inject]
        public virtual AFullingShotController AFullingShotController
        {
            // Same lazy pattern as the other controller properties.
            get { return _AFullingShotController ?? (_AFullingShotController = Container.CreateInstance(typeof(AFullingShotController)) as AFullingShotController); }
            set { _AFullingShotController = value; }
        }
        /// <summary>
        /// 景点介绍
        /// </summary>
        private SceneSpotElementController _SceneSpotElementController;
        /// <summary>
        /// 景点介绍
        /// </summary>
        [Inject]
        public virtual SceneSpotElementController SceneSpotElementController
        {
            // Same lazy pattern as the other controller properties.
            get { return _SceneSpotElementController ?? (_SceneSpotElementController = Container.CreateInstance(typeof(SceneSpotElementController)) as SceneSpotElementController); }
            set { _SceneSpotElementController = value; }
        }
        /// <summary>
        /// 碑林详情
        /// </summary>
        private MainPagePlaceDetailController _MainPagePlaceDetailController;
        /// <summary>
        /// 碑林详情
        /// </summary>
        [Inject]
        public virtual MainPagePlaceDetailController MainPagePlaceDetailController
        {
            // Same lazy pattern as the other controller properties.
            get { return _MainPagePlaceDetailController ?? (_MainPagePlaceDetailController = Container.CreateInstance(typeof(MainPagePlaceDetailController)) as MainPagePlaceDetailController); }
            set { _MainPagePlaceDetailController = value; }
        }
        /// <summary>
        /// Called when the system is loaded.
        /// </summary>
        public override void Load()
        {
            // Register the ScenicSpotTicket type. Then controller with the container so other classes can inject ScenicSpotTicket
            Container.RegisterViewModelManager<ScenicSpotTicketViewModel>(new ViewModelManager<ScenicSpotTicketViewModel>());
            // Reading the property here creates the controller if it was not injected, so
            // registration always receives an instance.
            Container.RegisterController<ScenicSpotTicketController>(ScenicSpotTicketController);
            // Register the TicketDetail type. Then controller with the container so other classes can inject TicketDetail
            Container.RegisterViewModelManager<TicketDetailViewModel>(new ViewModelManager<TicketDetailViewModel>());
            // Each view model manager is registered just before its controller, and this order is
            // kept for every type.
            Container.RegisterController<TicketDetailController>(TicketDetailController);
            // Register the MainPagePlaceItem type. Then controller with the container so other classes can inject MainPagePlaceItem
            Container.RegisterViewModelManager<MainPagePlaceItemViewModel>(new ViewModelManager<MainPagePlaceItemViewModel>());
            // The place item type is registered here so the landmark list can create its items.
            Container.RegisterController<MainPagePlaceItemController>(MainPagePlaceItemController);
            // Register the VideosElement type. Then controller with the container so other classes can inject VideosElement
            Container.RegisterViewModelManager<VideosElementViewModel>(new ViewModelManager<VideosElementViewModel>());
            // The videos controller is registered here. It then requests its video data when the
            // element initialises.
            Container.RegisterController<VideosElementController>(VideosElementController);
            // Register the PopularPlace type. Then controller with the container so other classes can inject PopularPlace
            Container.RegisterViewModelManager<PopularPlaceViewModel>(new ViewModelManager<PopularPlaceViewModel>());
            // This pair follows the same manager-then-controller registration order.
            Container.RegisterController<PopularPlaceController>(PopularPlaceController);
            // Register the VideoItem type. Then controller with the container so other classes can inject VideoItem
            Container.RegisterViewModelManager<VideoItemViewModel>(new ViewModelManager<VideoItemViewModel>());
            // The single video item controller is registered after its manager.
            Container.RegisterController<VideoItemController>(VideoItemController);
            // Register the TicketItem type. Then controller with the container so other classes can inject TicketItem
            Container.RegisterViewModelManager<TicketItemViewModel>(new ViewModelManager<TicketItemViewModel>());
            // The ticket item controller is registered after its manager.
            Container.RegisterController<TicketItemController>(TicketItemController);
            // Register the ScenicNoteItem type. Then controller with the container so other classes can inject ScenicNoteItem
            Container.RegisterViewModelManager<ScenicNoteItemViewModel>(new ViewModelManager<ScenicNoteItemViewModel>());
            // The note item type is registered here. ScenicNoteController creates these items
            // through CreateViewModel.
            Container.RegisterController<ScenicNoteItemController>(ScenicNoteItemController);
            // Register the ScenicNote type. Then controller with the container so other classes can inject ScenicNote
            Container.RegisterViewModelManager<ScenicNoteViewModel>(new ViewModelManager<ScenicNoteViewModel>());
            // The notes controller is registered after its manager and subscribes to note events
            // when set up.
            Container.RegisterController<ScenicNoteController>(ScenicNoteController);
            // Register the AFullingShot type. Then controller with the container so other classes can inject AFullingShot
            Container.RegisterViewModelManager<AFullingShotViewModel>(new ViewModelManager<AFullingShotViewModel>());
            // This pair follows the same manager-then-controller registration order.
            Container.RegisterController<AFullingShotController>(AFullingShotController);
            // Register the SceneSpotElement type. Then controller with the container so other classes can inject SceneSpotElement
            Container.RegisterViewModelManager<SceneSpotElementViewModel>(new ViewModelManager<SceneSpotElementViewModel>());
            // This pair follows the same manager-then-controller registration order.
            Container.RegisterController<SceneSpotElementController>(SceneSpotElementController);
            // Register the MainPagePlaceDetail type. Then controller with the container so other classes can inject MainPagePlaceDetail
            Container.RegisterViewModelManager<MainPagePlaceDetailViewModel>(new ViewModelManager<MainPagePlaceDetailViewModel>());
            // This is the last registration. Every controller in this system is registered once
            // Load returns.
            Container.RegisterController<MainPagePlaceDetailController>(MainPagePlaceDetailController);
        }
    }
}
