/*
 * Runs the base loader's registrations first, then registers PlaceService and PublicPlaceService.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class PlaceLoader : PlaceLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new PlaceService());
            Container.RegisterService(new PublicPlaceService());
        }
    }
}
