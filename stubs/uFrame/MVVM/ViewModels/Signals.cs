// Replaces uFrame's part MVVM (commands): Signal<T>, the command base and the command info.
using System;
using UniRx;

namespace uFrame.MVVM.ViewModels
{
    public interface IViewModelCommand
    {
        ViewModel Sender { get; set; }
    }

    public class ViewModelCommand : IViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    public interface ISignal
    {
    }

    /// <summary>A command channel. OnNext runs Action (the controller's handler, set by plain assignment) and then
    /// pushes to subscribers. It leaves Sender as it is: the caller sets it.</summary>
    public class Signal<T> : ISubject<T>, ISignal where T : IViewModelCommand, new()
    {
        readonly Subject<T> subject = new Subject<T>();

        public Signal(ViewModel owner) { }

        public Action<T> Action { get; set; }

        public void OnNext(T command)
        {
            Action?.Invoke(command);
            subject.OnNext(command);
        }

        public void OnError(Exception error) { subject.OnError(error); }
        public void OnCompleted() { subject.OnCompleted(); }
        public IDisposable Subscribe(IObserver<T> observer) { return subject.Subscribe(observer); }
    }

    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, ISignal signal)
        {
        }

        public Type ParameterType { get; set; }
    }
}
