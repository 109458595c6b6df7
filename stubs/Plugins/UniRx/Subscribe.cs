// Stand-in for UniRx's Subscribe(Action) extension. It sits in the global namespace on purpose: a file that
// imports both System and UniRx would find System.Reactive's System.ObservableExtensions.Subscribe and a
// UniRx copy in one scope (ambiguous), while a global one is found first, and files without `using System`
// find it too.
using System;

public static class UniRxSubscribeExtensions
{
    public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
    {
        return ObservableExtensions.Subscribe(source, onNext);
    }
}
