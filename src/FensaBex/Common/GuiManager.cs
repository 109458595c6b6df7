using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// Opens screens by type name: the screen already under the Canvas of a loaded scene, else an
    /// instance of the prefab of that name put there. Each screen is made once and kept until
    /// released. A missing prefab is logged and the call hands back null.
    /// </summary>
    public class GuiManager : MonoBehaviour
    {
        private static GuiManager _instance;

        private readonly Dictionary<string, BaseGui> _guis = new Dictionary<string, BaseGui>();

        /// <summary>
        /// The screens each OpenBack screen hid, shown again when it closes.
        /// </summary>
        private readonly Dictionary<BaseGui, List<BaseGui>> _hiddenBy = new Dictionary<BaseGui, List<BaseGui>>();

        /// <summary>
        /// The manager on the kernel object, or a new one kept across scene loads.
        /// </summary>
        public static GuiManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("GuiManager").AddComponent<GuiManager>();
                    DontDestroyOnLoad(_instance.gameObject);
                }

                return _instance;
            }
        }

        /// <summary>
        /// Measures the screen once, on the UI camera and the Canvas of the start-up scene, before the first screen
        /// is made: the screens size themselves by ScreenUtils.
        /// </summary>
        public void Awake()
        {
            _instance = this;
            ScreenUtils.Init();
        }

        public T Open<T>(params object[] args) where T : BaseGui
        {
            return Show(GetGui(typeof(T).Name) as T ?? AddGui<T>(), args);
        }

        /// <summary>
        /// Open, for callers that wait for the screen; prefabs load at once here.
        /// </summary>
        public Task<T> OpenAsync<T>(params object[] args) where T : BaseGui
        {
            return Task.FromResult(Open<T>(args));
        }

        /// <summary>
        /// Opens T in place of every open screen; when T closes through Close they open again.
        /// </summary>
        public T OpenBack<T>(params object[] args) where T : BaseGui
        {
            var hidden = Opened().ToList();
            var gui = Open<T>(args);
            if (gui != null)
            {
                hidden.Remove(gui);
                hidden.ForEach(g => g.Close());
                _hiddenBy[gui] = hidden;
            }

            return gui;
        }

        public void Close(BaseGui gui)
        {
            if (gui == null || !gui.IsOpened)
            {
                return;
            }

            gui.Close();
            List<BaseGui> hidden;
            if (_hiddenBy.TryGetValue(gui, out hidden))
            {
                _hiddenBy.Remove(gui);
                foreach (var g in hidden.Where(g => g != null))
                {
                    g.transform.SetAsLastSibling();
                    g.Open();
                }
            }
        }

        public void Close(string name)
        {
            Close(GetGui(name));
        }

        public void HideAll()
        {
            foreach (var gui in Opened().ToList())
            {
                gui.Close();
            }
        }

        /// <summary>
        /// The screen of that type name made so far or found under the Canvas of a loaded scene,
        /// else null.
        /// </summary>
        public BaseGui GetGui(string name)
        {
            BaseGui gui;
            if (_guis.TryGetValue(name, out gui) && gui != null)
            {
                return gui;
            }

            var canvas = Canvas;
            gui = canvas == null ? null : canvas.GetComponentsInChildren<BaseGui>(true).FirstOrDefault(g => g.GetType().Name == name);
            if (gui == null)
            {
                _guis.Remove(name);
                return null;
            }

            _guis[name] = gui;
            return gui;
        }

        public void ReleaseGui(BaseGui gui)
        {
            if (gui == null)
            {
                return;
            }

            foreach (var name in _guis.Where(p => p.Value == gui).Select(p => p.Key).ToList())
            {
                _guis.Remove(name);
            }

            _hiddenBy.Remove(gui);
            gui.Cleanup();
            // Off the Canvas at once, as the object goes only at the end of the frame: a released screen is no
            // longer found, and the next Open makes it anew.
            gui.transform.SetParent(null, false);
            Destroy(gui.gameObject);
        }

        /// <summary>
        /// Releases every screen but those with IsReleaseWhenLogout false.
        /// </summary>
        public void ReleaseAllGui()
        {
            foreach (var gui in _guis.Values.Where(g => g != null && g.IsReleaseWhenLogout).ToList())
            {
                ReleaseGui(gui);
            }
        }

        public Task<GuiHeader> CreateHeaderAsync(Transform parent)
        {
            return CreateUIGameObject<GuiHeader>(parent, true);
        }

        /// <summary>
        /// Instantiates the prefab named after T under parent, active or not. A BaseGui made this
        /// way is inited but not opened, and not kept as a screen.
        /// </summary>
        public Task<T> CreateUIGameObject<T>(Transform parent, bool active) where T : Component
        {
            var ui = Create<T>(parent, active);
            var gui = ui as BaseGui;
            if (gui != null)
            {
                gui.InitOnce();
            }

            return Task.FromResult(ui);
        }

        private static Transform Canvas
        {
            get
            {
                var canvas = GameObject.Find("Canvas");
                return canvas == null ? null : canvas.transform;
            }
        }

        private IEnumerable<BaseGui> Opened()
        {
            return _guis.Values.Where(g => g != null && g.IsOpened);
        }

        private T Show<T>(T gui, object[] args) where T : BaseGui
        {
            if (gui == null)
            {
                return null;
            }

            // A screen is active before its Init, as a screen of the scene is: Init may start coroutines.
            gui.gameObject.SetActive(true);
            gui.InitOnce();
            gui.args = args;
            gui.SetArgs();
            gui.transform.SetAsLastSibling();
            gui.Open();
            return gui;
        }

        private T AddGui<T>() where T : BaseGui
        {
            var gui = Create<T>(Canvas, true);
            if (gui != null)
            {
                _guis[typeof(T).Name] = gui;
            }

            return gui;
        }

        private static T Create<T>(Transform parent, bool active) where T : Component
        {
            var name = typeof(T).Name;
            var prefab = Resources.Load<GameObject>(name);
            if (prefab == null)
            {
                Debug.LogWarning("GuiManager: no prefab named " + name);
                return null;
            }

            var go = Instantiate(prefab, parent, false);
            go.name = name;
            go.SetActive(active);
            return go.GetComponent<T>();
        }
    }
}
