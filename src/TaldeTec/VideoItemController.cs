/*
 * Controller for video items. Initialization only runs the base and adds no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class VideoItemController : VideoItemControllerBase
    {
        public override void InitializeVideoItem(VideoItemViewModel viewModel)
        {
            base.InitializeVideoItem(viewModel);
        }
    }
}
