// Stand-in for UniRx's Observable statics and await support: operators hand on to System.Reactive,
// coroutines run on the engine's frame loop through a hidden dispatcher object.
using System;
using System.Collections;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>A cold observable: each subscription starts the coroutine, which reports through the
        /// observer (it completes only when the coroutine calls OnCompleted); disposing stops it.</summary>
        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, IEnumerator> coroutine)
        {
            return Rx.Create<T>(observer =>
            {
                var stop = new BooleanDisposable();
                MainThreadDispatcher.Instance.StartCoroutine(RunUntil(coroutine(observer), stop));
                return stop;
            });
        }

        static IEnumerator RunUntil(IEnumerator routine, BooleanDisposable stop)
        {
            while (!stop.IsDisposed && routine.MoveNext()) yield return routine.Current;
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) { return Rx.Where(source, predicate); }
        public static IObservable<T> Take<T>(this IObservable<T> source, int count) { return Rx.Take(source, count); }

        /// <summary>Awaiting an observable gives its last value once it completes.</summary>
        public static AsyncSubject<T> GetAwaiter<T>(this IObservable<T> source) { return Rx.GetAwaiter(source); }

        public static CoroutineAwaiter GetAwaiter(this Coroutine coroutine) { return new CoroutineAwaiter(coroutine); }
    }

    /// <summary>Resumes when the coroutine ends or is stopped (a null one, never started, counts as ended).</summary>
    public struct CoroutineAwaiter : INotifyCompletion
    {
        readonly Coroutine coroutine;

        internal CoroutineAwaiter(Coroutine coroutine) { this.coroutine = coroutine; }

        public bool IsCompleted { get { return coroutine == null || coroutine.IsDone; } }
        public void GetResult() { }
        public void OnCompleted(Action continuation) { coroutine.Completed += continuation; }
    }

    sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        internal static MainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }
    }
}
