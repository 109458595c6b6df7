// Stand-in for UnityEngine's Resources and AssetBundle: there are no engine assets here, so nothing is found.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return null; }
    }

    public class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object { return null; }
    }
}
