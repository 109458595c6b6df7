// Stand-in only, the host's part: the frame loop that drives behaviours, coroutines, Invoke, destruction and await continuations.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Invocation
        {
            public readonly MonoBehaviour owner;
            public readonly string method;
            public readonly double at;
            public Invocation(MonoBehaviour owner, string method, double at) { this.owner = owner; this.method = method; this.at = at; }
        }

        sealed class FrameContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { Host.Post(() => d(state)); }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == frameThread) { d(state); return; }
                using (var done = new ManualResetEventSlim())
                {
                    Host.Post(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
        }

        static readonly Stopwatch clock = Stopwatch.StartNew();
        static readonly FrameContext context = new FrameContext();
        static readonly Queue<Action> posted = new Queue<Action>();
        static Thread frameThread;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> running = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();

        /// <summary>Seconds on the real clock since the start.</summary>
        internal static double Now => clock.Elapsed.TotalSeconds;

        /// <summary>Makes this thread the frame thread: its SynchronizationContext queues work for the next frame.</summary>
        public static void Install()
        {
            frameThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
        }

        /// <summary>Queues an action for the frame thread (from any thread); it runs in the next frame, after Update.</summary>
        internal static void Post(Action action) { lock (posted) posted.Enqueue(action); }

        internal static void QueueDestroy(Object obj, float delay) { doomed.Add(new KeyValuePair<Object, double>(obj, Now + delay)); }

        /// <summary>
        /// Exceptions reach the log as LogType.Error here, while Unity reports exceptions thrown
        /// from script callbacks with LogType.Exception.
        /// </summary>
        internal static void Report(Exception e) { Debug.LogError(e); }

        public static void RunFrame()
        {
            if (SynchronizationContext.Current != context) Install();
            Time.BeginFrame(Now);
            SceneManager.RunPending();
            foreach (var b in running.ToArray()) if (b.running && !b.started) b.CallStart();
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame to keep pace with Time.fixedDeltaTime.
            Each(m => m.FixedUpdate);
            Each(m => m.Update);
            RunPosted();
            foreach (var c in coroutines.ToArray()) if (!c.IsDone && !c.WaitsForEndOfFrame && c.Ready) c.Step();
            RunInvokes();
            Each(m => m.LateUpdate);
            foreach (var c in coroutines.ToArray()) if (!c.IsDone && c.WaitsForEndOfFrame) c.Step();
            coroutines.RemoveAll(c => c.IsDone);
            DestroyDue();
        }

        static void Each(Func<Messages, System.Reflection.MethodInfo> message)
        {
            foreach (var b in running.ToArray())
            {
                var m = message(b.Msg);
                if (m != null && b.running && b.started) b.Call(m);
            }
        }

        static void RunPosted()
        {
            int count;
            lock (posted) count = posted.Count;
            while (count-- > 0)
            {
                Action action;
                lock (posted) action = posted.Dequeue();
                try { action(); } catch (Exception e) { Report(e); }
            }
        }

        static void RunInvokes()
        {
            var now = Now;
            foreach (var i in invokes.ToArray())
            {
                if (i.at > now || !invokes.Remove(i) || i.owner.destroyed) continue;
                var method = Messages.Find(i.owner.GetType(), i.method, Type.EmptyTypes);
                if (method == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else i.owner.Call(method);
            }
        }

        static void DestroyDue()
        {
            var now = Now;
            foreach (var pair in doomed.ToArray())
            {
                if (pair.Value > now) continue;
                doomed.Remove(pair);
                try { pair.Key.DestroyNow(); } catch (Exception e) { Report(e); }
            }
        }

        /// <summary>The app goes to the background (true) or comes back (false): OnApplicationPause on every running behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (var b in running.ToArray()) b.Call(Messages.Find(b.GetType(), "OnApplicationPause", new[] { typeof(bool) }), paused);
        }

        public static void RunFrames(int count)
        {
            for (var i = 0; i < count; i++) RunFrame();
        }

        /// <summary>Runs frames (a few ms apart) until condition holds (true) or timeoutSeconds pass (false).</summary>
        public static bool RunUntil(Func<bool> condition, double timeoutSeconds)
        {
            var end = Now + timeoutSeconds;
            while (true)
            {
                if (condition()) return true;
                if (Now > end) return false;
                RunFrame();
                Thread.Sleep(2);
            }
        }

        /// <summary>Runs frames at Application.targetFrameRate (60 when unset) until Application.Quit.</summary>
        public static void Run()
        {
            while (!Application.quitting)
            {
                var start = Now;
                RunFrame();
                // Unity treats an unset target (-1) as the platform default instead, such as 30
                // frames per second on mobile.
                var rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                var rest = 1.0 / rate - (Now - start);
                if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
            }
        }

        /// <summary>A fresh world for tests: every object destroyed, the scenes, the assets and the frame queues emptied.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parentT is null) try { go.DestroyNow(); } catch (Exception e) { Report(e); }
            objects.Clear();
            running.Clear();
            coroutines.Clear();
            invokes.Clear();
            doomed.Clear();
            lock (posted) posted.Clear();
            SceneManager.Clear();
            Resources.Clear();
            Application.quitting = false;
        }
    }
}
