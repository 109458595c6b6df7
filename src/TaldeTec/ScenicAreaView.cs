/*
 * Reacts only to the video URL of a scenic area and hands each non-null value to ScenicAreaNode;
 * logo and picture changes are received and ignored.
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
    
    
    public partial class ScenicAreaView : ScenicAreaViewBase
    {
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }
        
        /// <summary>
        /// Empty override: logo textures reach this view but nothing is done with them here.
        /// </summary>
        public override void LogoChanged(UnityEngine.Texture2D arg1)
        {
        }
        
        public override void ScenicPicture1Changed(UnityEngine.Texture2D arg1)
        {
        }
        
        public override void ScenicPicture2Changed(UnityEngine.Texture2D arg1)
        {
        }
        
        public override void VideoUrlChanged(string arg1)
        {
            // Null stops here; an empty string is still passed on to SetUrl.
            if (arg1 == null)
            {
                return;
            }
            ScenicAreaNode.SetUrl(arg1);
        }
    }
}
