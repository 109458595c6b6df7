/*
 * When its view model initializes, the controller loads scenic spot 1 from ScenicSpotService and
 * fills in the name, with "介绍" appended, plus the intro, open time, address, two labels and the
 * icon texture. A null result leaves the view model unchanged.
 */
using TaldeTecApi.DTO;
using TaldeTec.Scripts.Common;
using System;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 景区详情
    /// </summary>
    public class SceneSpotElementController : SceneSpotElementControllerBase
    {
        [Inject]
        public ScenicSpotService ScenicSpotService;
        [Inject]
        public ImageCacheService ImageCacheService;


        public override void InitializeSceneSpotElement(SceneSpotElementViewModel viewModel)
        {
            base.InitializeSceneSpotElement(viewModel);
            InitScenicSpot(viewModel);
        }

        public async void InitScenicSpot(SceneSpotElementViewModel viewMode)
        {
            var result = await ScenicSpotService.GetScene(1);
            if (result != null)
            {
                viewMode.SceneName = string.Format("{0}介绍", result.SceneName);
                viewMode.SceneIntro = result.Intro;
                viewMode.OpenTime = result.Time;
                viewMode.Address = result.Address;
                // Labels are joined by '&': "A&B&C" gives "A" and "B" and ignores the rest, and a
                // label with no '&' leaves the second slot empty.
                var lables = result.Label.Split('&');

                viewMode.Lable01 = lables[0];
                viewMode.Label02 = lables.Length > 1 ? lables[1] : string.Empty;

                // The icon is fetched only when a name is given; otherwise Icon keeps its current
                // value.
                if (!string.IsNullOrEmpty(result.IconName))
                    viewMode.Icon = await ImageCacheService.LoadTexture2DFromServer(result.IconName);
            }
        }
    }

}
