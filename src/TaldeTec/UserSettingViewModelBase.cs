/*
 * Holds the vibration switch, EnableShake, as an observable property that Bind creates. Write
 * saves it and Read restores it under the key "EnableShake", and FillProperties lists it for the
 * framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class UserSettingViewModelBase : ViewModel
    {
        private P<bool> _EnableShakeProperty;

        public UserSettingViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<bool> EnableShakeProperty { get => _EnableShakeProperty; set => _EnableShakeProperty = value; }
        /// <summary>
        /// Goes through the property object, so it throws NullReferenceException until Bind or the
        /// EnableShakeProperty setter has assigned it.
        /// </summary>
        public virtual bool EnableShake { get => EnableShakeProperty.Value; set => EnableShakeProperty.Value = value; }

        public override void Bind()
        {
            base.Bind();
            _EnableShakeProperty = new P<bool>(this, "EnableShake");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Read and Write share the key "EnableShake"; renaming it in one alone breaks
            // restoring saved state.
            EnableShake = stream.DeserializeBool("EnableShake");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("EnableShake", EnableShake);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_EnableShakeProperty, false, false, false, false));
        }
    }
}
