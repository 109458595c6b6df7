// Stand-in for Vuforia's AR controller: there is no AR camera here, so it never pauses and keeps no callbacks.
using System;

namespace Vuforia
{
    public class VuforiaARController
    {
        public static readonly VuforiaARController Instance = new VuforiaARController();

        VuforiaARController() { }

        public void RegisterOnPauseCallback(Action<bool> callback) { }
        public void UnregisterOnPauseCallback(Action<bool> callback) { }
    }
}
