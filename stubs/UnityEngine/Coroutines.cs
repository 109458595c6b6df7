// Stand-in for UnityEngine's coroutine types: yield instructions, Coroutine (run by Host) and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>As in Unity, an IEnumerator whose MoveNext polls keepWaiting once a frame.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => predicate();
    }

    /// <summary>
    /// Unlike Unity's AsyncOperation, this stub has no progress, priority or allowSceneActivation.
    /// isDone turns true only through the internal Finish, which runs the completed handlers once.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        Action<AsyncOperation> done;

        public bool isDone { get; private set; }

        /// <summary>A handler added after the end is called at once, as in Unity.</summary>
        public event Action<AsyncOperation> completed
        {
            add { if (isDone) value(this); else done += value; }
            remove { done -= value; }
        }

        internal void Finish()
        {
            if (isDone) return;
            isDone = true;
            var handlers = done;
            done = null;
            try { handlers?.Invoke(this); } catch (Exception e) { Host.Report(e); }
        }
    }

    /// <summary>A running coroutine: a stack of IEnumerators (a yielded IEnumerator runs to its end first) and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string method;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        int waitFrame;
        double waitUntil;
        Action done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            this.owner = owner;
            this.method = method;
            stack.Push(routine);
        }

        /// <summary>Stand-in only: true once the coroutine has ended or was stopped.</summary>
        public bool IsDone { get; private set; }

        /// <summary>Stand-in only: raised when the coroutine ends or is stopped; a handler added after that is called at once.</summary>
        public event Action Completed
        {
            add { if (IsDone) value(); else done += value; }
            remove { done -= value; }
        }

        internal bool WaitsForEndOfFrame => wait is WaitForEndOfFrame;

        internal bool Ready
        {
            get
            {
                switch (wait)
                {
                    case Coroutine c: return c.IsDone;
                    case AsyncOperation op: return op.isDone;
                    case WaitForEndOfFrame _: return true;
                    case WaitForSeconds _: return Time.frameCount > waitFrame && Host.Now >= waitUntil;
                    default: return Time.frameCount > waitFrame;
                }
            }
        }

        internal void Step()
        {
            while (!IsDone)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Host.Report(e); Stop(); return; }
                if (IsDone) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                var value = top.Current;
                if (value is IEnumerator nested) { stack.Push(nested); continue; }
                if (value is Coroutine c && c.IsDone || value is AsyncOperation op && op.isDone) continue;
                wait = value;
                waitFrame = Time.frameCount;
                if (value is WaitForSeconds s) waitUntil = Host.Now + s.seconds;
                return;
            }
        }

        internal void Stop()
        {
            if (IsDone) return;
            IsDone = true;
            owner.routines.Remove(this);
            var handlers = done;
            done = null;
            try { handlers?.Invoke(); } catch (Exception e) { Host.Report(e); }
        }
    }
}
