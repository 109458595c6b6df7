/*
 * A system service base whose Setup only runs the inherited setup.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class AssetCacheServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }
    }
}
