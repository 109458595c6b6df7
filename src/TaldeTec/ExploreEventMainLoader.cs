/*
 * Loader for the ExploreEventMain system that adds nothing of its own and leaves all registration
 * to its base.
 */
using uFrame.Attributes;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.ECS;
using Invert.uFrame.ECS;
namespace TaldeTec
{
    public class ExploreEventMainLoader : ExploreEventMainLoaderBase {
        public override void Load() {
            base.Load();
        }
    }
}
