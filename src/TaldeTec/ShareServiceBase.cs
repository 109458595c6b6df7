/*
 * Base share service whose Setup only forwards to SystemServiceMonoBehavior's setup.
 */
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class ShareServiceBase : SystemServiceMonoBehavior {

        // Use this for initialization
        public override void Setup()
        {
            base.Setup();
        }

    }

}
