using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;
using uFrame.IOC;
using uFrame.Kernel;
namespace TaldeTec
{
    public class ScenicAreaGuiController : ScenicAreaGuiControllerBase
    {
        private ScenicAreaGuiViewModel _scenicAreaGuiViewModel;

        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }
        

        public override void Setup()
        {
            base.Setup();
           this.OnEvent<SetVideoUrlEvent>().Subscribe(SetUrl);
        }

        public override void InitializeScenicAreaGui(ScenicAreaGuiViewModel viewModel)
        {
            base.InitializeScenicAreaGui(viewModel);
            _scenicAreaGuiViewModel = viewModel;
 
            GetScenicArea(viewModel);

        }


        private void SetUrl(SetVideoUrlEvent evt)
        {
            GetScenicArea(_scenicAreaGuiViewModel);
        }



        /// <summary>
        /// Being async void, overlapping reloads are not awaited and can finish in any order, with
        /// the last to complete setting the fields. A null result leaves the previous values in
        /// place.
        /// </summary>
        public override async void GetScenicArea(ScenicAreaGuiViewModel viewModel)
        {
            base.GetScenicArea(viewModel);
            if (viewModel == null)
            {
                return;
            }
            var scenicAreaDto = await ScenicAreaService.GetScenicAreaDto(1);
            if (scenicAreaDto != null)
            {
                viewModel.ScenicName = scenicAreaDto.Name;
                viewModel.OpenTime = scenicAreaDto.OpenTime;
                viewModel.Location = scenicAreaDto.Location;
                viewModel.Presentation = scenicAreaDto.Presentation;
                viewModel.Copyright = scenicAreaDto.Copyright;
                viewModel.VideoUrl = scenicAreaDto.VideoUrl;
            }

        }

    }

}
