/*
 * Runs the base registrations, then registers a ScenicAreaService in the container.
 */
namespace TaldeTec
{
    using uFrame.Kernel;

    public class ScenicAreaLoader : ScenicAreaLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new ScenicAreaService());
        }
    }
}
