/*
 * Runs the base registrations first, then adds RouteService and RouteCommentService instances to
 * the container.
 */
using uFrame.Kernel;


namespace TaldeTec
{
    public class RouteLoader : RouteLoaderBase
    {

        public override void Load()
        {
            base.Load();

            Container.RegisterService(new RouteService());
            Container.RegisterService(new RouteCommentService());
        }
    }
}
