// Replaces uFrame's part MVVM (ViewModel): the base of every view model, with its events.
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;

namespace uFrame.MVVM.ViewModels
{
    /// <summary>The constructor calls Bind, which creates the P, Signal and ModelCollection members; a second Bind
    /// replaces them. Dispose publishes ViewModelDestroyedEvent and hands the view model to Disposer (its controller).</summary>
    public abstract class ViewModel : IUFSerializable, ISimpleNotifyPropertyChanged, IDisposable
    {
        protected ViewModel(IEventAggregator aggregator)
        {
            Aggregator = aggregator ?? throw new ArgumentNullException(nameof(aggregator));
            Bind();
        }

        protected IEventAggregator Aggregator { get; private set; }

        public virtual string Identifier { get; set; }

        /// <summary>The number of views bound to this view model.</summary>
        public int References { get; set; }

        public Action<ViewModel> Disposer { get; set; }

        public event PropertyChangedSimpleEventHandler PropertyChanged;

        public virtual void Bind() { }

        public virtual void OnPropertyChanged(object sender, string propertyName)
        {
            PropertyChanged?.Invoke(sender, propertyName);
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }
        protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }

        public virtual void Read(ISerializerStream stream) { Identifier = stream.DeserializeString("Identifier"); }
        public virtual void Write(ISerializerStream stream) { stream.SerializeString("Identifier", Identifier); }

        public virtual void Dispose()
        {
            Aggregator.Publish(new ViewModelDestroyedEvent { ViewModel = this });
            Disposer?.Invoke(this);
        }
    }

    public class ViewModelDestroyedEvent
    {
        public ViewModel ViewModel { get; set; }
    }
}
