/*
 * Loader whose Load only calls ShopLoaderBase.Load, so the base registrations stay unchanged.
 */
using uFrame.Kernel;
using uFrame.ECS;
using uFrame.Logging;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;

namespace TaldeTec
{
    public class ShopLoader : global::TaldeTec.ShopLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
