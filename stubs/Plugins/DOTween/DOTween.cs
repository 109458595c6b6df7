// Stand-in for DOTween's core: tweens that a hidden object advances every frame by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// This stub has only these four eases, while DOTween's own Ease enum has many more.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutQuad, OutBack }
    public enum LoopType { Restart, Yoyo }

    /// <summary>One running tween. It takes its start value on its first update (so a tween made right after
    /// another on the same value starts where that one ends), and fires onComplete once, after the last loop.</summary>
    public class Tween
    {
        public TweenCallback onComplete;
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = DOTween.defaultEase;
        internal bool killed;
        internal Action begin;
        internal Action<float> apply;

        internal Tween() { }

        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; return this; }

        /// <summary>-1 loops forever (never completes); 0 counts as 1.</summary>
        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops < 0 ? -1 : Math.Max(loops, 1);
            this.loopType = loopType;
            return this;
        }

        internal void Update(float deltaTime)
        {
            Begin();
            elapsed += deltaTime;
            if (loops >= 0 && elapsed >= duration * loops)
            {
                Complete();
                return;
            }
            var position = duration > 0 ? elapsed / duration : 1;
            var cycle = (int)position;
            position -= cycle;
            apply(Evaluate(loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1 - position : position));
        }

        internal void Complete()
        {
            Begin();
            killed = true;
            apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
            if (onComplete == null) return;
            try { onComplete(); }
            catch (Exception e) { Debug.LogError(e); }
        }

        void Begin()
        {
            if (begin == null) return;
            begin();
            begin = null;
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.InOutSine: return (float)(1 - Math.Cos(Math.PI * t)) / 2;
                case Ease.OutQuad: return t * (2 - t);
                case Ease.OutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
                default: return t;
            }
        }
    }

    /// <summary>Declared by the app and never built.</summary>
    public sealed class Sequence : Tween
    {
        /// <summary>
        /// DOTween builds sequences with DOTween.Sequence(); this stub has no such factory, so no
        /// Sequence can ever be made.
        /// </summary>
        Sequence() { }
    }

    public sealed class DOTweenInit
    {
        internal DOTweenInit() { }

        public DOTweenInit SetDefaultEase(Ease ease) { DOTween.defaultEase = ease; return this; }
    }

    public static class DOTween
    {
        internal static Ease defaultEase = Ease.OutQuad;
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;

        /// <summary>
        /// DOTween.Init takes optional recycling, safe-mode and logging settings, and its init
        /// object can also set capacities; this one takes no settings and can only set the default
        /// ease.
        /// </summary>
        public static DOTweenInit Init() { return new DOTweenInit(); }

        public static Tween To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Start(null, () => startValue, v => setter(v), endValue, duration, (a, b, f) => a + (b - a) * f);
        }

        /// <summary>Kills every tween without completing it.</summary>
        public static void Clear()
        {
            // DOTween.Clear also takes a flag to destroy its own object and resets its pools; this
            // stub only kills the listed tweens and drops them.
            foreach (var tween in tweens) tween.killed = true;
            tweens.Clear();
        }

        internal static void Kill(UnityEngine.Object target, bool complete)
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.killed || !ReferenceEquals(tween.target, target)) continue;
                if (complete) tween.Complete();
                else tween.killed = true;
            }
        }

        /// <summary>A tween from get()'s value on its first update to end; f 0 and 1 give the exact ends.</summary>
        internal static Tween Start<T>(UnityEngine.Object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            var tween = Start(target, duration);
            tween.begin = () =>
            {
                var from = get();
                tween.apply = f => set(f == 0 ? from : f == 1 ? end : lerp(from, end, f));
            };
            return tween;
        }

        internal static Tween Start(UnityEngine.Object target, float duration)
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            var tween = new Tween { target = target, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        sealed class TweenRunner : MonoBehaviour
        {
            void Update()
            {
                var deltaTime = Time.deltaTime;
                foreach (var tween in tweens.ToArray())
                {
                    if (tween.killed) continue;
                    if (!ReferenceEquals(tween.target, null) && tween.target == null) tween.killed = true;
                    else
                    {
                        try { tween.Update(deltaTime); }
                        catch (Exception e)
                        {
                            tween.killed = true;
                            Debug.LogWarning("DOTween: a tween's target or step failed and the tween was killed: " + e.Message);
                        }
                    }
                }
                tweens.RemoveAll(t => t.killed);
            }
        }
    }
}
