// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour: the lifecycle messages found by name, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        internal override string GetName() => go != null ? go.name : base.GetName();
        internal override void SetName(string value) { if (go != null) go.name = value; else base.SetName(value); }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform) { Debug.LogError("Destroying the Transform of a GameObject is not allowed: destroy the GameObject."); return; }
            if (this is MonoBehaviour mb) mb.Shutdown();
            destroyed = true;
            go.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                (this as MonoBehaviour)?.Refresh();
            }
        }

        public bool isActiveAndEnabled => isEnabled && go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Unity counts an Invoke delay in game time scaled by Time.timeScale, while Invoke in this
    /// stub schedules the call at Host.Now plus the delay.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, running, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();
        Messages messages;

        internal Messages Msg => messages ?? (messages = Messages.For(GetType()));

        /// <summary>Awake on the first activation, then OnEnable/OnDisable as the behaviour starts or stops running.</summary>
        internal void Refresh()
        {
            if (destroyed || go == null) return;
            if (!awoken && go.activeInHierarchy)
            {
                awoken = true;
                Call(Msg.Awake);
            }
            var run = awoken && isEnabled && !destroyed && go.activeInHierarchy;
            if (!go.activeInHierarchy) StopAllCoroutines();
            if (run == running) return;
            running = run;
            if (run)
            {
                Host.running.Add(this);
                Call(Msg.OnEnable);
            }
            else
            {
                Host.running.Remove(this);
                Call(Msg.OnDisable);
            }
        }

        internal void CallStart()
        {
            started = true;
            var result = Call(Msg.Start);
            if (result is IEnumerator routine) StartCoroutine(routine);
        }

        internal void CallOnDestroy()
        {
            if (awoken) Call(Msg.OnDestroy);
        }

        internal void Shutdown()
        {
            if (running)
            {
                running = false;
                Host.running.Remove(this);
                Call(Msg.OnDisable);
            }
            StopAllCoroutines();
            CancelInvoke();
            CallOnDestroy();
        }

        internal object Call(MethodInfo method, params object[] args)
        {
            if (method == null) return null;
            try { return method.Invoke(this, args); }
            catch (TargetInvocationException e) { Host.Report(e.InnerException); }
            catch (Exception e) { Host.Report(e); }
            return null;
        }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var method = Messages.Find(GetType(), methodName, null);
            var routine = method == null ? null : Call(method, method.GetParameters().Length == 0 ? null : new[] { value }) as IEnumerator;
            if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Begin(routine, methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine, methodName);
            routines.Add(c);
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName) { foreach (var c in routines.ToArray()) if (c.method == methodName) c.Stop(); }
        public void StopAllCoroutines() { foreach (var c in routines.ToArray()) c.Stop(); }

        /// <summary>Calls the parameterless method methodName after time seconds of the real clock.</summary>
        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation(this, methodName, Host.Now + time)); }
        public void CancelInvoke() { Host.invokes.RemoveAll(i => i.owner == (object)this); }
        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
    }

    /// <summary>The lifecycle methods of one behaviour type, found by name whatever their access.</summary>
    internal sealed class Messages
    {
        static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
        public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;

        public static Messages For(Type type)
        {
            if (cache.TryGetValue(type, out var m)) return m;
            var none = Type.EmptyTypes;
            return cache[type] = new Messages
            {
                Awake = Find(type, "Awake", none), OnEnable = Find(type, "OnEnable", none), Start = Find(type, "Start", none),
                Update = Find(type, "Update", none), LateUpdate = Find(type, "LateUpdate", none), FixedUpdate = Find(type, "FixedUpdate", none),
                OnDisable = Find(type, "OnDisable", none), OnDestroy = Find(type, "OnDestroy", none),
            };
        }

        /// <summary>The most derived instance method of that name (and those parameters, when given).</summary>
        public static MethodInfo Find(Type type, string name, Type[] parameters)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (var m in type.GetMethods(flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && (parameters == null ? m.GetParameters().Length <= 1 : Same(m.GetParameters(), parameters)))
                        return m;
            }
            return null;
        }

        static bool Same(ParameterInfo[] a, Type[] b)
        {
            if (a.Length != b.Length) return false;
            for (var i = 0; i < a.Length; i++) if (a[i].ParameterType != b[i]) return false;
            return true;
        }
    }
}
