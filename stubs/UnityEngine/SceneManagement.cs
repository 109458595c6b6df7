// Stand-in for UnityEngine.SceneManagement: scenes are empty (there are no scene files); loading one names it and
// makes it the place of new GameObjects; unloading one destroys its objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene : IEquatable<Scene>
    {
        internal readonly int handle;
        internal Scene(int handle) { this.handle = handle; }

        SceneManager.Data Info => SceneManager.Get(handle);
        public bool isLoaded => Info?.loaded ?? false;

        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            foreach (var go in Host.objects) if (go.transform.parentT is null && go.sceneHandle == handle) roots.Add(go);
            return roots.ToArray();
        }

        public bool Equals(Scene other) => handle == other.handle;
        public override bool Equals(object other) => other is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        internal sealed class Data
        {
            public int handle;
            public string name;
            public bool loaded;
        }

        internal const string FirstScene = "Untitled";
        static readonly List<Data> scenes = new List<Data>();
        static List<Action> pending = new List<Action>();
        static int lastHandle, active, dontDestroy;

        static SceneManager() { Clear(); }

        internal static int ActiveHandle => active;

        internal static int DontDestroyHandle => dontDestroy != 0 ? dontDestroy : dontDestroy = Add("DontDestroyOnLoad").handle;

        internal static Data Get(int handle) => scenes.Find(s => s.handle == handle);

        static Data Add(string name)
        {
            var data = new Data { handle = ++lastHandle, name = name, loaded = true };
            scenes.Add(data);
            return data;
        }

        /// <summary>Back to one empty scene named "Untitled" (Host.Reset).</summary>
        internal static void Clear()
        {
            scenes.Clear();
            pending.Clear();
            dontDestroy = 0;
            active = Add(FirstScene).handle;
        }

        /// <summary>Runs the loads and unloads asked for before this frame.</summary>
        internal static void RunPending()
        {
            var due = pending;
            pending = new List<Action>();
            foreach (var action in due) action();
        }

        public static Scene GetSceneByName(string name)
        {
            var data = scenes.Find(s => s.name == name && s.handle != dontDestroy);
            return new Scene(data?.handle ?? 0);
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        /// <summary>
        /// Takes effect at once and accepts any name, so the old scenes are gone and the new one is
        /// active before the call returns; Unity loads in the next frame and refuses a scene that
        /// is not in the build settings.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var s in scenes.ToArray()) if (s.handle != dontDestroy) Unload(s);
            var scene = Add(sceneName);
            if (mode == LoadSceneMode.Single || Get(active) == null) active = scene.handle;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        /// <summary>The scene is there at the start of the next frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add(() => { LoadScene(sceneName, mode); op.Finish(); });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            pending.Add(() => { var data = Get(scene.handle); if (data != null) Unload(data); op.Finish(); });
            return op;
        }

        static void Unload(Data data)
        {
            foreach (var go in new Scene(data.handle).GetRootGameObjects())
                try { go.DestroyNow(); } catch (Exception e) { Host.Report(e); }
            data.loaded = false;
            scenes.Remove(data);
            // After the last scene other than DontDestroyOnLoad is unloaded, active becomes 0;
            // Unity does not unload the last loaded scene.
            if (active == data.handle) active = scenes.Find(s => s.handle != dontDestroy)?.handle ?? 0;
        }
    }
}
