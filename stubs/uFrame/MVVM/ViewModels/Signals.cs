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

    /// <summary>A command channel. OnNext gives a command sent without a Sender the owning view model as its Sender,
    /// runs Action (the controller's handler, set by plain assignment) and then pushes to subscribers.</summary>
    public class Signal<T> : ISubject<T>, ISignal where T : IViewModelCommand, new()
    {
        readonly Subject<T> subject = new Subject<T>();
        readonly ViewModel owner;

        public Signal(ViewModel owner) { this.owner = owner; }

        public Action<T> Action { get; set; }

        public void OnNext(T command)
        {
            if (command.Sender == null) command.Sender = owner;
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
