using uFrame.Kernel;
using uFrame.MVVM;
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
    public partial class ScenicSpotLoader : ScenicSpotLoaderBase
    {
        /// <summary>
        /// Called when the system is loaded.
        /// </summary>
        public override void Load()
        {
            // Base registrations come first, then ScenicSpotService is registered for controllers
            // that inject it.
            base.Load();
    
            // Register a service called ScenicSpotService
            Container.RegisterService(new ScenicSpotService());
        }
        
    }
}
