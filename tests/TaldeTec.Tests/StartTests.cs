using System.IO;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace TaldeTec.Tests
{
    [Collection("Kernel")]
    public class StartTests
    {
        [Fact]
        public void KernelLoadsAssetsFinishAndStartupCompleteBringsTheMainScene()
        {
            using (var server = Server.ServerHost.Start())
            {
                HostSettings.HostMap = HostSettings.ParseHostMap("*.example=" + server.BaseUrl);
                HostSettings.DataPath = Path.Combine(Path.GetTempPath(), "taldetec-tests", Path.GetRandomFileName());
                Host.Reset();
                Player.Player.Boot();
                var finished = false;
                uFrameKernel.EventAggregator.GetEvent<InitAssetBundlesFinished>().Subscribe(_ => finished = true);

                Assert.True(Host.RunUntil(() => uFrameKernel.IsKernelLoaded && finished, 20));
                Assert.False(SceneManager.GetSceneByName("Main").isLoaded);

                uFrameKernel.EventAggregator.Publish(new StartupCompleteEvent());
                Assert.True(Host.RunUntil(() => SceneManager.GetSceneByName("Main").isLoaded, 10));
            }
        }
    }
}
