/*
 * Event carrying a name string and a parameterless Action callback.
 */
using System;

namespace TaldeTec
{
    public class ResetUserNameEvent
    {
        public string Name { get; set; }
        public Action Callback { get; set; }
    }
}
