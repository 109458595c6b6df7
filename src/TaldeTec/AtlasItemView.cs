/*
 * Forwards an atlas item's picture, picture index and place id to its AtlasItemImage component,
 * dropping null textures and zero place ids.
 */
namespace TaldeTec
{
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using UnityEngine.EventSystems;
    using uFrame.IOC;
    
    
    public partial class AtlasItemView : AtlasItemViewBase
    {
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        public override void AtlasPictureChanged(UnityEngine.Texture2D arg1)
        {
            if (arg1 == null)
            {
                return;
            }
            AtlasItemImage.SetImage(arg1);
        }
        
        /// <summary>
        /// Unlike the place id, every index is forwarded, including zero and negative values.
        /// </summary>
        public override void PictureIndexChanged(int arg1)
        {
            AtlasItemImage.SetIndex(arg1);
        }
        
        /// <summary>
        /// Zero place ids stop here, so SetPlaceId only ever receives nonzero values from this
        /// handler.
        /// </summary>
        public override void PlaceIdChanged(int arg1)
        {
            if (arg1 == 0)
            {
                return;
            }
            AtlasItemImage.SetPlaceId(arg1);
        }
    }
}
