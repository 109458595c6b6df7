/*
 * Fills the ticket list of a ScenicSpotTicketViewModel from the server when the view model is
 * initialized. Init fetches the tickets for spot 1 and builds one TicketItemViewModel per ticket.
 * For each ticket it loads the icon and detail image when their names are given, and copies the
 * text fields. Each item is added as soon as it is built, so the list grows while later images are
 * still downloading.
 */
using System.Collections.Generic;
using TaldeTecApi;
using TaldeTecApi.DTO;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;

namespace TaldeTec
{
    public class ScenicSpotTicketController : ScenicSpotTicketControllerBase
    {

        [Inject]
        public ScenicSpotService ScenicSpotService;
        [Inject]
        public ImageCacheService ImageCacheService;

        public override void InitializeScenicSpotTicket(ScenicSpotTicketViewModel viewModel)
        {
            base.InitializeScenicSpotTicket(viewModel);

            // Init is not awaited, so initialization returns before any ticket is loaded.
            Init(viewModel);
        }

        private async void Init(ScenicSpotTicketViewModel viewModel)
        {
            List<ScenicSpotTicketDto> dtoList = await ScenicSpotService.GetTickets(1);
            // A null list leaves TicketItems unchanged.
            if (dtoList == null)
            {
                return;
            }
            foreach (ScenicSpotTicketDto dto in dtoList)
            {
                TicketItemViewModel vm = this.CreateViewModel<TicketItemViewModel>();
                // An empty image name skips the download, and the icon keeps its default value.
                if (!string.IsNullOrEmpty(dto.IconName))
                {
                    vm.Icon = await ImageCacheService.LoadTexture2DFromServer(dto.IconName);
                }
                if (!string.IsNullOrEmpty(dto.DetailImageName))
                {
                    vm.DetailIcon = await ImageCacheService.LoadTexture2DFromServer(dto.DetailImageName);
                }
                vm.SceneName = dto.SceneName;
                // The price is shown as the number's default ToString text.
                vm.Price = dto.Pirce.ToString();
                vm.Attention = dto.Attention;
                vm.Intro = dto.SceneIntro;
                vm.IsOnSell = dto.IsOnSell;
                viewModel.TicketItems.Add(vm);
            }
        }

    }
}
