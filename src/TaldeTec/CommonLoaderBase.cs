/*
 * System loader whose Load does nothing, so subclasses such as CommonLoader can call base.Load
 * without side effects.
 */
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CommonLoaderBase : SystemLoader {
        
        public override void Load()
        {
        }
    }
}
