using TaldeTecApi;
using TaldeTecApi.DTO;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Controller for a single note item. It only runs the base initialisation.
    /// </summary>
    public class ScenicNoteItemController : ScenicNoteItemControllerBase
    {
        public override void InitializeScenicNoteItem(ScenicNoteItemViewModel viewModel)
        {
            base.InitializeScenicNoteItem(viewModel);
        }
    }
}
