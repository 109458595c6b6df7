/*
 * Base for CaptureScreenService whose Setup only forwards to the base system service setup.
 */
using UnityEngine;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CaptureScreenServiceBase : SystemServiceMonoBehavior
    {
        // Use this for initialization
        public override void Setup()
        {
            base.Setup();
        }

    }
}
