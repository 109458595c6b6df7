/*
 * Fills the public place detail view: an id change fetches the record through PublicPlaceService
 * and copies its name, open time and tips onto the view model, and the back button closes the
 * panel through the GUI manager.
 */
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
    public class PublicPlaceDetailInfoController : PublicPlaceDetailInfoControllerBase
    {
        [Inject]public PublicPlaceService PublicPlaceService;
        
        
        public override void InitializePublicPlaceDetailInfo(PublicPlaceDetailInfoViewModel viewModel)
        {
            base.InitializePublicPlaceDetailInfo(viewModel);
        }

        public override void IdChange(PublicPlaceDetailInfoViewModel viewModel)
        {
            base.IdChange(viewModel);
            Debug.Log(viewModel.PublicPlaceId);
            SetView(viewModel);
            
        }

        /// <summary>
        /// Async void, so IdChange returns before the fetch ends; a null record leaves every view
        /// field unchanged.
        /// </summary>
        public async void SetView(PublicPlaceDetailInfoViewModel viewModel)
        {
            PublicPlaceDto dto =await PublicPlaceService.GetPublicPlacesById(viewModel.PublicPlaceId);

            if (dto == null) return;
            viewModel.Title = dto.Name;
            viewModel.TimeStr = dto.OpenTime;
            viewModel.TipStr = dto.Tips;
            viewModel.Intro = dto.Tips;

        }

        public override void BackBtn(PublicPlaceDetailInfoViewModel viewModel)
        {
            base.BackBtn(viewModel);
            // Closes the panel by its name, after the base back handler has run.
            FensaBex.Common.GuiManager.Instance.Close("PublicPlaceDetailGui");
        }
    }
}
