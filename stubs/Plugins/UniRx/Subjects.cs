// Stand-in for UniRx's subjects and disposables: thin wrappers over System.Reactive.
using System;
using RxDisposables = System.Reactive.Disposables;

namespace UniRx
{
    /// <summary>An observer that is also observable (System.IObserver and System.IObservable).</summary>
    public interface ISubject<T> : System.Reactive.Subjects.ISubject<T>
    {
    }

    public class Subject<T> : ISubject<T>, IDisposable
    {
        readonly System.Reactive.Subjects.Subject<T> inner = new System.Reactive.Subjects.Subject<T>();

        public void OnNext(T value) { inner.OnNext(value); }
        public void OnError(Exception error) { inner.OnError(error); }
        public void OnCompleted() { inner.OnCompleted(); }
        public IDisposable Subscribe(IObserver<T> observer) { return inner.Subscribe(observer); }
        public void Dispose() { inner.Dispose(); }
    }

    public static class Disposable
    {
        public static IDisposable Create(Action dispose) { return RxDisposables.Disposable.Create(dispose); }
    }

    /// <summary>Disposes everything added to it; an item added after Dispose is disposed at once.</summary>
    public sealed class CompositeDisposable : IDisposable
    {
        readonly RxDisposables.CompositeDisposable inner = new RxDisposables.CompositeDisposable();

        public bool IsDisposed { get { return inner.IsDisposed; } }
        public void Add(IDisposable item) { inner.Add(item); }
        public void Dispose() { inner.Dispose(); }
    }
}
