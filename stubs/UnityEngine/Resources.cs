// Stand-in for UnityEngine's Resources and AssetBundle: the engine's assets are those the host has put in by name
// (Resources.Put), as the project's Resources folder and its bundles hold them; nothing else is found.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host's part: keeps the asset under its path until the host resets; a prefab outlives scene loads.</summary>
        public static void Put(string path, Object asset)
        {
            assets[path] = asset;
            if (asset is GameObject) Object.DontDestroyOnLoad(asset);
        }

        public static T Load<T>(string path) where T : Object { return assets.TryGetValue(path, out var asset) ? asset as T : null; }

        internal static void Clear() { assets.Clear(); }
    }

    public class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object { return Resources.Load<T>(name); }
    }
}
