/*
 * Service base whose Setup and OnDestroy only call the SystemServiceMonoBehavior versions, leaving
 * override points.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class TimerServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
