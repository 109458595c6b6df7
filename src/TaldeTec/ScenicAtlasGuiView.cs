/*
 * Shows a scenic atlas list by cloning the ScenicAtlasObj GameObject once for each atlas item view
 * model and publishing each clone's creation event. Clones are destroyed when their items leave
 * the collection, and like count and like state changes are ignored here.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Events;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UnityEngine.EventSystems;
    
    
    public partial class ScenicAtlasGuiView : ScenicAtlasGuiViewBase
    {
		 
		private bool isFirst = true;
		
        public override ViewBase AtlasItemsCreateView(ViewModel viewModel)
        {
            // The ScenicAtlasObj GameObject is the template for every item view.
            var result = InstantiateView(ScenicAtlasObj.gameObject, viewModel);
			if (result.CreateEventData.HasValue)
			{
				Publish(result.CreateEventData.Value);
			}

			// Activated explicitly so that the clone shows even if the template object is
			// inactive.
			result.gameObject.SetActive(true);
			return result;
        }

        public override void AtlasItemsAdded(ViewBase view)
        {
        }

        public override void AtlasItemsRemoved(ViewBase view)
        {
            base.AtlasItemsRemoved(view);
			// Destroys the item's GameObject after the base hook has run; Unity carries this out
			// at the end of the current frame.
			Destroy(view.gameObject); 
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void LikeSumChanged(string arg1)
        {
				
        }

        public override void IsLikeChanged(bool arg1)
        {
				
        }
    }
}
