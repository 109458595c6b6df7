// Replaces uFrame's part MVVM (observable members): P<T>, ModelCollection<T> and their infos.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using uFrame.Kernel;
using UniRx;

namespace uFrame.MVVM.ViewModels
{
    public interface IObservableProperty
    {
    }

    /// <summary>An observable property. Every assignment, even of an equal value, keeps the old value in LastValue,
    /// raises PropertyChanged, pushes to subscribers (who do not get the current value when they subscribe), then
    /// tells the owner.</summary>
    public class P<T> : ISubject<T>, IObservableProperty, ISimpleNotifyPropertyChanged
    {
        readonly Subject<T> subject = new Subject<T>();
        T value;

        public P(ViewModel owner, string propertyName)
        {
            Owner = owner;
            PropertyName = propertyName;
        }

        public ViewModel Owner { get; }
        public string PropertyName { get; }
        public T LastValue { get; private set; }

        public event PropertyChangedSimpleEventHandler PropertyChanged;

        public T Value
        {
            get { return value; }
            set
            {
                LastValue = this.value;
                this.value = value;
                PropertyChanged?.Invoke(this, PropertyName);
                subject.OnNext(value);
                Owner?.OnPropertyChanged(this, PropertyName);
            }
        }

        public void OnNext(T next) { Value = next; }
        public void OnError(Exception error) { subject.OnError(error); }
        public void OnCompleted() { subject.OnCompleted(); }
        public IDisposable Subscribe(IObserver<T> observer) { return subject.Subscribe(observer); }
    }

    /// <summary>An observable list; Clear raises Reset and AddRange raises one Add per item.</summary>
    public class ModelCollection<T> : ObservableCollection<T>, IObservableProperty
    {
        public ModelCollection(ViewModel owner, string propertyName)
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items) Add(item);
        }
    }

    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed = false)
        {
        }
    }
}
