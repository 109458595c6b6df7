using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using Newtonsoft.Json;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TaldeTec
{
    /// <summary>
    /// The app's assets, on the kernel. Once the services are set up it reads the manifest
    /// AssetBundles/AbInfo.json from the resource server and downloads every bundle listed there,
    /// publishing the progress and then InitAssetBundlesFinished; while the server fails, it starts
    /// again every few seconds. An asset is looked up in the bundles first, then on the resource server
    /// by name; null when neither has it.
    /// </summary>
    public class ResourceService : SystemServiceMonoBehavior
    {
        private const string BundleFolder = "AssetBundles/";
        private const float RetrySeconds = 3f;

        private readonly List<AssetBundle> _bundles = new List<AssetBundle>();
        private bool _bundlesLoaded;

        public static ResourceService Instance { get; private set; }

        public void Awake()
        {
            Instance = this;
        }

        public override void Loaded()
        {
            base.Loaded();
            StartCoroutine(InitAssetBundles());
        }

        private IEnumerator InitAssetBundles()
        {
            while (true)
            {
                yield return LoadBundles();
                if (_bundlesLoaded)
                {
                    break;
                }

                yield return new WaitForSeconds(RetrySeconds);
            }

            Publish(new InitAssetBundlesFinished());
        }

        private IEnumerator LoadBundles()
        {
            _bundles.Clear();
            var manifest = new WWW(UrlHelper.GetResourceSeverUrl() + BundleFolder + "AbInfo.json");
            yield return manifest;
            AbInfo info = null;
            try
            {
                info = manifest.error == null ? JsonConvert.DeserializeObject<AbInfo>(manifest.text) : null;
            }
            catch (JsonException)
            {
            }

            if (info == null)
            {
                yield break;
            }

            long loaded = 0;
            foreach (var file in info.AbFileInfos ?? new List<AbFileInfo>())
            {
                var www = new WWW(UrlHelper.GetResourceSeverUrl() + BundleFolder + file.FileName);
                yield return www;
                if (www.error != null)
                {
                    yield break;
                }

                var bundle = www.assetBundle;
                if (bundle != null)
                {
                    _bundles.Add(bundle);
                }

                loaded += file.FileSize;
                Publish(new InitAssetBundlesProgressChangeEvent
                {
                    Value = info.TotalSize > 0 ? (float)loaded / info.TotalSize : 1f,
                    ValueStr = string.Format("{0:F1}M/{1:F1}M", loaded / 1048576f, info.TotalSize / 1048576f)
                });
            }

            _bundlesLoaded = true;
        }

        /// <summary>
        /// Loads the scene in place of the open ones (the kernel stays).
        /// </summary>
        public async Task LoadSceneAsync(string sceneName)
        {
            await SceneManager.LoadSceneAsync(sceneName);
        }

        public async Task<Texture2D> LoadTexture2DAsync(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var texture = FromBundles<Texture2D>(name);
            if (texture != null)
            {
                return texture;
            }

            var www = await Download(name);
            return www == null ? null : www.texture;
        }

        /// <summary>
        /// The sprites of an image; from the resource server, the whole image as one sprite of its name.
        /// </summary>
        public async Task<Sprite[]> LoadSpritesAsync(string name, System.Action<Sprite[]> callback = null)
        {
            Sprite[] sprites = null;
            var sprite = FromBundles<Sprite>(name);
            var texture = sprite == null ? await LoadTexture2DAsync(name) : null;
            if (texture != null)
            {
                sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                sprite.name = name;
            }

            if (sprite != null)
            {
                sprites = new[] { sprite };
            }

            callback?.Invoke(sprites);
            return sprites;
        }

        public async Task<AudioClip> LoadAudioClipAsync(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            var clip = FromBundles<AudioClip>(name);
            if (clip != null)
            {
                return clip;
            }

            var www = await Download("Audio/" + name);
            return www == null ? null : www.GetAudioClip();
        }

        /// <summary>
        /// The address of a video on the resource server; an address is handed back as it is.
        /// </summary>
        public string GetVideoUrl(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Contains("://"))
            {
                return name;
            }

            return UrlHelper.GetResourceSeverUrl() + "Videos/" + name + ".mp4";
        }

        private T FromBundles<T>(string name) where T : Object
        {
            foreach (var bundle in _bundles)
            {
                var asset = bundle.LoadAsset<T>(name);
                if (asset != null)
                {
                    return asset;
                }
            }

            return null;
        }

        /// <summary>
        /// The answer for a file of the resource server; null when it failed.
        /// </summary>
        private Task<WWW> Download(string path)
        {
            var done = new TaskCompletionSource<WWW>();
            StartCoroutine(Wait(new WWW(UrlHelper.GetResourceSeverUrl() + path), done));
            return done.Task;
        }

        private static IEnumerator Wait(WWW www, TaskCompletionSource<WWW> done)
        {
            yield return www;
            done.SetResult(www.error == null ? www : null);
        }
    }
}
