// Stand-in for UnityEngine.GameObject: components, activation (with the lifecycle calls it causes), Find.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool active = true;
        internal bool dying;
        internal int sceneHandle;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            sceneHandle = SceneManager.ActiveHandle;
            Attach(tr = new Transform());
            Host.objects.Add(this);
            foreach (var type in components) AddComponent(type);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public int layer { get; set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !dying && !destroyed && (tr.parentT == null || tr.parentT.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            // On a destroyed object this stub returns quietly, while Unity throws a
            // MissingReferenceException.
            if (active == value || destroyed) return;
            active = value;
            RefreshActive();
        }

        /// <summary>Brings every MonoBehaviour of the subtree in line with its activation: Awake, OnEnable, OnDisable.</summary>
        internal void RefreshActive()
        {
            foreach (var c in components.ToArray()) (c as MonoBehaviour)?.Refresh();
            foreach (var child in tr.children.ToArray()) child.go.RefreshActive();
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return type.IsInstanceOfType(tr) ? tr : ReplaceTransform((Transform)Activator.CreateInstance(type));
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(need.m_Type0) == null) AddComponent(need.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            (c as MonoBehaviour)?.Refresh();
            return c;
        }

        /// <summary>AddComponent&lt;RectTransform&gt;() turns the Transform into a RectTransform, keeping place and children.</summary>
        Transform ReplaceTransform(Transform next)
        {
            var old = tr;
            next.CopyLocal(old);
            Attach(next);
            components.Remove(next);
            components[components.IndexOf(old)] = next;
            next.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = next;
            next.children.AddRange(old.children);
            foreach (var child in next.children) child.parentT = next;
            old.children.Clear();
            old.destroyed = true;
            return tr = next;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var c in components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (includeInactive || activeInHierarchy)
                foreach (var c in components) if (c is T t) return t;
            foreach (var child in tr.children)
            {
                var found = child.go.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in components) if (c is T t) found.Add(t);
            foreach (var child in tr.children) child.go.Collect(found, includeInactive);
        }

        /// <summary>The first active GameObject with this name.</summary>
        public static GameObject Find(string name)
        {
            // Only the plain name is compared, whereas Unity treats a name containing '/' as a
            // path down the hierarchy.
            foreach (var go in Host.objects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            dying = true;
            RefreshActive();
            CallOnDestroy();
            MarkDestroyed();
            tr.Detach();
        }

        void CallOnDestroy()
        {
            foreach (var c in components.ToArray()) (c as MonoBehaviour)?.CallOnDestroy();
            foreach (var child in tr.children.ToArray()) child.go.CallOnDestroy();
        }

        void MarkDestroyed()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            foreach (var child in tr.children) child.go.MarkDestroyed();
            Host.objects.Remove(this);
        }
    }
}
