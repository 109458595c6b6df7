/*
 * View model holding the editable nickname, sex and birthday, plus two command signals: one loads
 * the values and one saves them. Each plain accessor reads through a P wrapper. The wrappers start
 * null and Bind assigns them all, so reading an accessor before that throws
 * NullReferenceException. Read and Write persist the nickname and sex but not the birthday.
 */
namespace TaldeTec
{
    using System;
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    public class PersonalInfoViewModelBase : ViewModel
    {
        /// <summary>
        /// Each P wrapper holds one value under the name given in Bind; the plain properties below
        /// get and set its Value.
        /// </summary>
        private P<string> _NicknameProperty;
        private P<bool> _SexProperty;
        private P<DateTime> _BirthdayDataProperty;
        private Signal<GetPersonalInfoCommand> _GetPersonalInfo;
        private Signal<ChangePersonalInfoCommand> _ChangePersonalInfo;

        public PersonalInfoViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<string> NicknameProperty { get => _NicknameProperty; set => _NicknameProperty = value; }
        public virtual string Nickname { get => NicknameProperty.Value; set => NicknameProperty.Value = value; }
        public virtual P<bool> SexProperty { get => _SexProperty; set => _SexProperty = value; }
        /// <summary>
        /// The controller copies this straight to and from PersonalInfoDto.Sex, where true means
        /// male.
        /// </summary>
        public virtual bool Sex { get => SexProperty.Value; set => SexProperty.Value = value; }
        public virtual P<DateTime> BirthdayDataProperty { get => _BirthdayDataProperty; set => _BirthdayDataProperty = value; }
        /// <summary>
        /// A plain DateTime, so a missing birthday is held as DateTime's default value; the
        /// controller converts to and from the DTO's nullable form.
        /// </summary>
        public virtual DateTime BirthdayData { get => BirthdayDataProperty.Value; set => BirthdayDataProperty.Value = value; }
        public virtual Signal<GetPersonalInfoCommand> GetPersonalInfo { get => _GetPersonalInfo; set => _GetPersonalInfo = value; }
        public virtual Signal<ChangePersonalInfoCommand> ChangePersonalInfo { get => _ChangePersonalInfo; set => _ChangePersonalInfo = value; }

        public override void Bind()
        {
            base.Bind();
            // The signals must exist before a controller assigns their Action in
            // InitializePersonalInfo.
            GetPersonalInfo = new Signal<GetPersonalInfoCommand>(this);
            ChangePersonalInfo = new Signal<ChangePersonalInfoCommand>(this);
            _NicknameProperty = new P<string>(this, "Nickname");
            _SexProperty = new P<bool>(this, "Sex");
            _BirthdayDataProperty = new P<DateTime>(this, "BirthdayData");
        }

        /// <summary>
        /// BirthdayData is not read, so after Read it keeps whatever value the view model already
        /// held.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Nickname = stream.DeserializeString("Nickname");
            Sex = stream.DeserializeBool("Sex");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Keys match the ones Read looks up, since each value is found by name.
            stream.SerializeString("Nickname", Nickname);
            stream.SerializeBool("Sex", Sex);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetPersonalInfo", GetPersonalInfo) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("ChangePersonalInfo", ChangePersonalInfo) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All three scalar values pass false for every flag, unlike a collection registration.
            list.Add(new ViewModelPropertyInfo(_NicknameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SexProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BirthdayDataProperty, false, false, false, false));
        }
    }
}
