/*
 * Base classes for view components. Each one reads its owning View's view model and casts it to a
 * fixed type. Some also have Execute methods that set the command's Sender to that view model and
 * push the command onto one of its command streams. Several bases share a view model type. The
 * GotoDettail pair and the RefreshPlaceList pair each appear in two bases.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Models;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace TaldeTec
{
    /// <summary>
    /// 点击景点标记后弹出框
    /// </summary>
    public partial class ArGameLabelBase : ViewComponent
    {
        public virtual MainPagePlaceItemViewModel MainPagePlaceItem
        {
            // This is a direct cast, so if the View is bound to another view model type, reading
            // the property throws InvalidCastException.
            get{ return (MainPagePlaceItemViewModel)View.ViewModelObject; }
        }
    }
    /// <summary>
    /// 完成情况
    /// </summary>
    public partial class CompleteLabelBase : ViewComponent
    {
        public virtual MainPagePlaceItemViewModel MainPagePlaceItem
        {
            get{ return (MainPagePlaceItemViewModel)View.ViewModelObject; }
        }
    }
    /// <summary>
    /// 项目项
    /// </summary>
    public partial class TicketIconBase : ViewComponent
    {
        public virtual TicketItemViewModel TicketItem
        {
            get{ return (TicketItemViewModel)View.ViewModelObject; }
        }
        public virtual void ExecuteGotoDettail()
        {
            // Builds a new command on each call with the bound item as Sender, then OnNext hands
            // it to the GotoDettail subscribers.
            TicketItem.GotoDettail.OnNext(new GotoDettailCommand(){Sender = TicketItem});
        }
        /// <summary>
        /// This overload takes a command built by the caller. Sender is overwritten so that it
        /// always names the bound item.
        /// </summary>
        public virtual void ExecuteGotoDettail(GotoDettailCommand command)
        {
            command.Sender = TicketItem;
            TicketItem.GotoDettail.OnNext(command);
        }
    }
    /// <summary>
    /// 视频列表项
    /// </summary>
    public partial class DrawVideoItemBase : ViewComponent
    {
        public virtual VideosElementViewModel VideosElement
        {
            get{ return (VideosElementViewModel)View.ViewModelObject; }
        }
    }
    /// <summary>
    /// 显示碑林列表项
    /// </summary>
    public partial class DrawPlaceListItemBase : ViewComponent
    {
        public virtual MainPagePlaceDetailViewModel MainPagePlaceDetail
        {
            get{ return (MainPagePlaceDetailViewModel)View.ViewModelObject; }
        }
        public virtual void ExecuteRefreshPlaceList()
        {
            // Pushes a new RefreshPlaceList command from the bound detail view model onto its own
            // command stream.
            MainPagePlaceDetail.RefreshPlaceList.OnNext(new RefreshPlaceListCommand(){Sender = MainPagePlaceDetail});
        }
        public virtual void ExecuteRefreshPlaceList(RefreshPlaceListCommand command)
        {
            // Any Sender the caller set is replaced with the bound view model.
            command.Sender = MainPagePlaceDetail;
            MainPagePlaceDetail.RefreshPlaceList.OnNext(command);
        }
    }
    /// <summary>
    /// 在景点详情取景
    /// </summary>
    public partial class DrawTicketItemBase : ViewComponent
    {
        public virtual ScenicSpotTicketViewModel ScenicSpotTicket
        {
            // Casts to ScenicSpotTicketViewModel, which ScenicSpotTicketController fills with
            // ticket items.
            get{ return (ScenicSpotTicketViewModel)View.ViewModelObject; }
        }
    }
    /// <summary>
    /// 进度
    /// </summary>
    public partial class PlaceProcessBase : ViewComponent
    {
        public virtual MainPagePlaceDetailViewModel MainPagePlaceDetail
        {
            get{ return (MainPagePlaceDetailViewModel)View.ViewModelObject; }
        }
        public virtual void ExecuteRefreshPlaceList()
        {
            // The same refresh pair as DrawPlaceListItemBase, reading the same
            // MainPagePlaceDetailViewModel type.
            MainPagePlaceDetail.RefreshPlaceList.OnNext(new RefreshPlaceListCommand(){Sender = MainPagePlaceDetail});
        }
        public virtual void ExecuteRefreshPlaceList(RefreshPlaceListCommand command)
        {
            command.Sender = MainPagePlaceDetail;
            MainPagePlaceDetail.RefreshPlaceList.OnNext(command);
        }
    }
    /// <summary>
    /// 在景点详情点击详情
    /// </summary>
    public partial class DetailImageBase : ViewComponent
    {
        public virtual TicketDetailViewModel TicketDetail
        {
            get{ return (TicketDetailViewModel)View.ViewModelObject; }
        }
        public virtual void ExecuteBuyTicket()
        {
            // TicketDetailController overrides BuyTicket, the handler for this command, and
            // answers it with a hint.
            TicketDetail.BuyTicket.OnNext(new BuyTicketCommand(){Sender = TicketDetail});
        }
        public virtual void ExecuteBuyTicket(BuyTicketCommand command)
        {
            command.Sender = TicketDetail;
            TicketDetail.BuyTicket.OnNext(command);
        }
    }
    /// <summary>
    /// 在门票详情购买
    /// </summary>
    public partial class TicketDetailButtonBase : ViewComponent
    {
        public virtual TicketItemViewModel TicketItem
        {
            get{ return (TicketItemViewModel)View.ViewModelObject; }
        }
        public virtual void ExecuteGotoDettail()
        {
            // The same GotoDettail pair as TicketIconBase, bound to the same TicketItemViewModel
            // type.
            TicketItem.GotoDettail.OnNext(new GotoDettailCommand(){Sender = TicketItem});
        }
        public virtual void ExecuteGotoDettail(GotoDettailCommand command)
        {
            command.Sender = TicketItem;
            TicketItem.GotoDettail.OnNext(command);
        }
    }
    /// <summary>
    /// 景点介绍列表项
    /// </summary>
    public partial class SceneIconBase : ViewComponent
    {
        public virtual SceneSpotElementViewModel SceneSpotElement
        {
            // Casts to the SceneSpotElementViewModel that the scene icon is bound to.
            get{ return (SceneSpotElementViewModel)View.ViewModelObject; }
        }
    }
    /// <summary>
    /// 点击碑林后弹出框
    /// </summary>
    public partial class SignetLabelBase : ViewComponent
    {
        public virtual MainPagePlaceItemViewModel MainPagePlaceItem
        {
            // Reads the same MainPagePlaceItemViewModel type as ArGameLabelBase and
            // CompleteLabelBase.
            get{ return (MainPagePlaceItemViewModel)View.ViewModelObject; }
        }
    }
}
