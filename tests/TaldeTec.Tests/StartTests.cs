/*
 * Startup runs in order: the kernel raises InitAssetBundlesFinished, the Main scene stays
 * unloaded, and it loads only after a StartupCompleteEvent is published.
 */
using TaldeTec;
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
            using (var app = new App())
            {
                var finished = app.Events<InitAssetBundlesFinished>();

                app.RunUntil(() => finished.Count == 1, 20);
                Assert.False(SceneManager.GetSceneByName("Main").isLoaded);

                app.Publish(new StartupCompleteEvent());
                app.RunUntil(() => SceneManager.GetSceneByName("Main").isLoaded);
            }
        }
    }
}
