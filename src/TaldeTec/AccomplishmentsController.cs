/*
 * Fills the achievements list: a GetAccomplishments command fetches entries from the injected
 * AccomplishmentService, turns each into an item view model, and then loads badge textures through
 * ImageCacheService one by one.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
	using uFrame.IOC;
	using uFrame.MVVM.ViewModels;
	using uFrame.Kernel;
	using UnityEngine;
	using System.Linq;
	using UniRx;
    
	public partial class AccomplishmentsController : AccomplishmentsControllerBase
	{
	    [Inject]
        public Assets.Code.Accomplishment.Services.AccomplishmentService AccomplishmentService;
	    [Inject]
	    public ImageCacheService ImageCacheService;
	    public override void Setup()
        {
            base.Setup();

            
            
        }

	    private AccomplishmentsViewModel _accomplishmentsViewModel;
        // Called on each ViewModel creation
	    public override void InitializeAccomplishments(AccomplishmentsViewModel viewModel)
	    {
	        base.InitializeAccomplishments(viewModel);
	        _accomplishmentsViewModel = viewModel;
	    }
        
        /// <summary>
        /// Lists the achievements in their order with "reached/all" as the sum; the badges load last.
        /// </summary>
        public override async void GetAccomplishments(AccomplishmentsViewModel viewModel)
        {
            base.GetAccomplishments(viewModel);
            // The method is async void, so the command handler returns at this first await and
            // cannot observe exceptions thrown afterwards.
            var list = await AccomplishmentService.GetAccomplishments();
            if (list == null) return;
            var items = list.OrderBy(a => a.Order).Select(a =>
            {
                var item = this.CreateViewModel<AccomplishmentItemViewModel>();
                item.Id = a.Id;
                item.Name = a.Name;
                item.Condition = a.Condition;
                item.Grade = a.Grade;
                item.Order = a.Order;
                item.State = a.State;
                item.GetTime = a.GetTime;
                return item;
            }).ToList();
            // Items are swapped in before any texture loads, so names, states and the sum show
            // while badges arrive. Example: five entries, three with State 0, give the sum "3/5".
            viewModel.AccomplishmentItem.Clear();
            viewModel.AccomplishmentItem.AddRange(items);
            viewModel.AccomplishmentSum = string.Format("{0}/{1}", list.Count(a => a.State == 0), list.Count);
            foreach (var a in list.OrderBy(a => a.Order))
            {
                // Textures load one at a time in Order; each entry finds an item because items
                // were built from this list, and with duplicate Ids every texture goes to the
                // first such item.
                items.First(i => i.Id == a.Id).BadgePicture = await ImageCacheService.LoadTexture2DFromServer(a.BadgePicture);
            }
        }

	}
}
