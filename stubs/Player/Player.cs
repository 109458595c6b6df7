// Stand-in only, the host's part: builds the kernel object as the app's kernel scene holds it, and the start-up scene's
// Canvas, then runs the frame loop.
using System;
using System.Linq;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Player
    {
        /// <summary>The MonoBehaviour services that the kernel scene holds. The framework's scene and view
        /// services are added by the kernel itself.</summary>
        static readonly Type[] Services =
        {
            typeof(InitService), typeof(NetworkService), typeof(AssetCacheService), typeof(ShopService),
            typeof(CaptureScreenService), typeof(RestService), typeof(ResourceService), typeof(ImageCacheService),
            typeof(ShareService), typeof(UserService), typeof(PersonalInfoService), typeof(UserInfoService), typeof(MapService),
            typeof(FensaBex.Common.ShakeHelper), typeof(FensaBex.Common.GuiManager),
        };

        /// <summary>Loads the first scene with its Canvas, and builds the kernel object in it: the kernel,
        /// every loader of the app and the services, each on a child named after it. The kernel boots on the next frame.</summary>
        public static GameObject Boot()
        {
            Host.Install();
            SceneManager.LoadScene("Startup");
            // Its scaler sizes the Canvas to the 750x1334 of the design, which the screen's ratio matches.
            var canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
            canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(750, 1334);
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            var loaders = typeof(CommonLoader).Assembly.GetTypes()
                .Where(t => typeof(SystemLoader).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            foreach (var type in loaders.Where(t => !loaders.Any(d => d.BaseType == t)).Concat(Services))
            {
                var child = new GameObject(type.Name);
                child.transform.SetParent(kernel.transform);
                child.AddComponent(type);
            }
            return kernel;
        }

        public static void Main()
        {
            Boot();
            uFrameKernel.EventAggregator.GetEvent<KernelLoadedEvent>().Subscribe(_ => Debug.Log("Player: kernel loaded"));
            uFrameKernel.EventAggregator.GetEvent<InitAssetBundlesProgressChangeEvent>()
                .Subscribe(e => Debug.Log("Player: assets " + e.ValueStr));
            uFrameKernel.EventAggregator.GetEvent<InitAssetBundlesFinished>().Subscribe(_ => Debug.Log("Player: assets finished"));
            Host.Run();
        }
    }
}
