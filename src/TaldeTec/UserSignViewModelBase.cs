/*
 * Holds the daily sign-in state as observable properties: IsSigned for today and SignDays for the
 * run of days. It also holds two command signals, ClickSign and GetUserSign, which Bind creates
 * and FillCommands lists by name. There is no Read or Write override here, so this state is not
 * serialized by this class.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class UserSignViewModelBase : ViewModel
    {
        private P<bool> _IsSignedProperty;
        private P<int> _SignDaysProperty;
        private Signal<ClickSignCommand> _ClickSign;
        private Signal<GetUserSignCommand> _GetUserSign;

        public UserSignViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<bool> IsSignedProperty { get => _IsSignedProperty; set => _IsSignedProperty = value; }
        /// <summary>
        /// Like SignDays, it reads and writes through its property object, so it throws
        /// NullReferenceException before Bind runs.
        /// </summary>
        public virtual bool IsSigned { get => IsSignedProperty.Value; set => IsSignedProperty.Value = value; }
        public virtual P<int> SignDaysProperty { get => _SignDaysProperty; set => _SignDaysProperty = value; }
        public virtual int SignDays { get => SignDaysProperty.Value; set => SignDaysProperty.Value = value; }

        public virtual Signal<ClickSignCommand> ClickSign { get => _ClickSign; set => _ClickSign = value; }
        public virtual Signal<GetUserSignCommand> GetUserSign { get => _GetUserSign; set => _GetUserSign = value; }

        public override void Bind()
        {
            base.Bind();
            _IsSignedProperty = new P<bool>(this, "IsSigned");
            _SignDaysProperty = new P<int>(this, "SignDays");
            ClickSign = new Signal<ClickSignCommand>(this);
            GetUserSign = new Signal<GetUserSignCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Neither command carries a value, so each is listed with typeof(void) as its
            // parameter type.
            list.Add(new ViewModelCommandInfo("ClickSign", ClickSign) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("GetUserSign", GetUserSign) { ParameterType = typeof(void) });
        }
    }
}
