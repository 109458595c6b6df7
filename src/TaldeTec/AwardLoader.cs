/*
 * After the base registrations run, adds one new AwardService instance to the container.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class AwardLoader : AwardLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new AwardService());
        }
    }
}
