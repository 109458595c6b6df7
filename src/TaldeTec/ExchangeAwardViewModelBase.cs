/*
 * Holds the award id that ExchangeAwardView.SetData writes and the AddUserAward signal that its
 * Exchange fires, which ExchangeAwardController answers. Both are created in Bind, so neither may
 * be touched before the model is bound.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM.ViewModels;

    public class ExchangeAwardViewModelBase : ViewModel
    {
        private P<int> _AwardIdProperty;
        private Signal<AddUserAwardCommand> _AddUserAward;

        public ExchangeAwardViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<int> AwardIdProperty { get => _AwardIdProperty; set => _AwardIdProperty = value; }
        /// <summary>
        /// Before Bind, AwardIdProperty is null, so this accessor would throw
        /// NullReferenceException.
        /// </summary>
        public virtual int AwardId { get => AwardIdProperty.Value; set => AwardIdProperty.Value = value; }

        public virtual Signal<AddUserAwardCommand> AddUserAward { get => _AddUserAward; set => _AddUserAward = value; }

        public override void Bind()
        {
            base.Bind();
            _AwardIdProperty = new P<int>(this, "AwardId");
            AddUserAward = new Signal<AddUserAwardCommand>(this);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) records that this command carries no argument, unlike
            // SetCheck's int.
            list.Add(new ViewModelCommandInfo("AddUserAward", AddUserAward) { ParameterType = typeof(void) });
        }
    }
}
