/*
 * Holds the state of a place question screen: its route, explore point and question, the question
 * text and tips, dialog progress, answer type and right answer. It also holds six answer-option
 * view models, named as two for type 1 and four for type 2. Each value lives in a holder that Bind
 * creates, and the plain accessors read and write the holder's Value, so Bind must run before any
 * of them is used. Read and Write carry the fourteen plain values under the same keys, and
 * FillProperties lists all twenty holders, flagging the six options apart.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM.ViewModels;

    /// <summary>The six answer options are view models the view fetches; they are not serialized.</summary>
    public class PlaceQuestionViewModelBase : ViewModel
    {
        /// <summary>
        /// These fields are null until Bind. Every accessor pair below dereferences them, so
        /// touching a value earlier throws a NullReferenceException.
        /// </summary>
        private P<string> _FigureIdsProperty;
        private P<bool> _IsCompleteProperty;
        private P<int> _RouteIdProperty;
        private P<int> _ExploreIdProperty;
        /// <summary>
        /// QuestionProcess and DialogProcess are plain ints; nothing in this class limits their
        /// range.
        /// </summary>
        private P<int> _QuestionProcessProperty;
        private P<int> _IsAnsweringProperty;
        private P<int> _QuestionIdProperty;
        private P<string> _QuestionProperty;
        private P<int> _DialogProcessProperty;
        private P<string> _TipProperty;
        private P<string> _EndTipProperty;
        private P<int> _AnswserTypeProperty;
        private P<string> _DialogShowProperty;
        private P<int> _RighAnswerProperty;
        /// <summary>
        /// Bind creates only the holders, and no code here creates the AnswerItemViewModel
        /// instances, so whatever fills them must run after Bind.
        /// </summary>
        private P<AnswerItemViewModel> _OptionAType1Property;
        private P<AnswerItemViewModel> _OptionBType1Property;
        private P<AnswerItemViewModel> _OptionAType2Property;
        private P<AnswerItemViewModel> _OptionBType2Property;
        private P<AnswerItemViewModel> _OptionCType2Property;
        private P<AnswerItemViewModel> _OptionDType2Property;

        /// <summary>
        /// Only passes the aggregator on; no holder exists yet, since Bind makes them.
        /// </summary>
        public PlaceQuestionViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// Each Property accessor hands out the holder itself, and each plain accessor goes through
        /// the virtual Property accessor and then its Value. A subclass that overrides a Property
        /// accessor, or code that swaps a holder through its setter, therefore redirects the
        /// matching plain value too.
        /// </summary>
        public virtual P<string> FigureIdsProperty { get => _FigureIdsProperty; set => _FigureIdsProperty = value; }
        public virtual string FigureIds { get => FigureIdsProperty.Value; set => FigureIdsProperty.Value = value; }
        public virtual P<bool> IsCompleteProperty { get => _IsCompleteProperty; set => _IsCompleteProperty = value; }
        public virtual bool IsComplete { get => IsCompleteProperty.Value; set => IsCompleteProperty.Value = value; }
        public virtual P<int> RouteIdProperty { get => _RouteIdProperty; set => _RouteIdProperty = value; }
        public virtual int RouteId { get => RouteIdProperty.Value; set => RouteIdProperty.Value = value; }
        public virtual P<int> ExploreIdProperty { get => _ExploreIdProperty; set => _ExploreIdProperty = value; }
        public virtual int ExploreId { get => ExploreIdProperty.Value; set => ExploreIdProperty.Value = value; }
        public virtual P<int> QuestionProcessProperty { get => _QuestionProcessProperty; set => _QuestionProcessProperty = value; }
        public virtual int QuestionProcess { get => QuestionProcessProperty.Value; set => QuestionProcessProperty.Value = value; }
        public virtual P<int> IsAnsweringProperty { get => _IsAnsweringProperty; set => _IsAnsweringProperty = value; }
        public virtual int IsAnswering { get => IsAnsweringProperty.Value; set => IsAnsweringProperty.Value = value; }
        public virtual P<int> QuestionIdProperty { get => _QuestionIdProperty; set => _QuestionIdProperty = value; }
        public virtual int QuestionId { get => QuestionIdProperty.Value; set => QuestionIdProperty.Value = value; }
        public virtual P<string> QuestionProperty { get => _QuestionProperty; set => _QuestionProperty = value; }
        public virtual string Question { get => QuestionProperty.Value; set => QuestionProperty.Value = value; }
        public virtual P<int> DialogProcessProperty { get => _DialogProcessProperty; set => _DialogProcessProperty = value; }
        public virtual int DialogProcess { get => DialogProcessProperty.Value; set => DialogProcessProperty.Value = value; }
        public virtual P<string> TipProperty { get => _TipProperty; set => _TipProperty = value; }
        public virtual string Tip { get => TipProperty.Value; set => TipProperty.Value = value; }
        public virtual P<string> EndTipProperty { get => _EndTipProperty; set => _EndTipProperty = value; }
        public virtual string EndTip { get => EndTipProperty.Value; set => EndTipProperty.Value = value; }
        /// <summary>
        /// AnswserType and RighAnswer keep these spellings in Bind, Read and Write as well, so
        /// renaming one means changing all three together to keep stored data readable.
        /// </summary>
        public virtual P<int> AnswserTypeProperty { get => _AnswserTypeProperty; set => _AnswserTypeProperty = value; }
        public virtual int AnswserType { get => AnswserTypeProperty.Value; set => AnswserTypeProperty.Value = value; }
        public virtual P<string> DialogShowProperty { get => _DialogShowProperty; set => _DialogShowProperty = value; }
        public virtual string DialogShow { get => DialogShowProperty.Value; set => DialogShowProperty.Value = value; }
        public virtual P<int> RighAnswerProperty { get => _RighAnswerProperty; set => _RighAnswerProperty = value; }
        public virtual int RighAnswer { get => RighAnswerProperty.Value; set => RighAnswerProperty.Value = value; }
        public virtual P<AnswerItemViewModel> OptionAType1Property { get => _OptionAType1Property; set => _OptionAType1Property = value; }
        public virtual AnswerItemViewModel OptionAType1 { get => OptionAType1Property.Value; set => OptionAType1Property.Value = value; }
        public virtual P<AnswerItemViewModel> OptionBType1Property { get => _OptionBType1Property; set => _OptionBType1Property = value; }
        public virtual AnswerItemViewModel OptionBType1 { get => OptionBType1Property.Value; set => OptionBType1Property.Value = value; }
        public virtual P<AnswerItemViewModel> OptionAType2Property { get => _OptionAType2Property; set => _OptionAType2Property = value; }
        public virtual AnswerItemViewModel OptionAType2 { get => OptionAType2Property.Value; set => OptionAType2Property.Value = value; }
        public virtual P<AnswerItemViewModel> OptionBType2Property { get => _OptionBType2Property; set => _OptionBType2Property = value; }
        public virtual AnswerItemViewModel OptionBType2 { get => OptionBType2Property.Value; set => OptionBType2Property.Value = value; }
        public virtual P<AnswerItemViewModel> OptionCType2Property { get => _OptionCType2Property; set => _OptionCType2Property = value; }
        public virtual AnswerItemViewModel OptionCType2 { get => OptionCType2Property.Value; set => OptionCType2Property.Value = value; }
        public virtual P<AnswerItemViewModel> OptionDType2Property { get => _OptionDType2Property; set => _OptionDType2Property = value; }
        public virtual AnswerItemViewModel OptionDType2 { get => OptionDType2Property.Value; set => OptionDType2Property.Value = value; }

        /// <summary>
        /// base.Bind runs first. Each holder is then given a name string equal to its property's
        /// name, and the same strings serve as keys in Read and Write, so renaming a property needs
        /// all three places updated.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _FigureIdsProperty = new P<string>(this, "FigureIds");
            _IsCompleteProperty = new P<bool>(this, "IsComplete");
            _RouteIdProperty = new P<int>(this, "RouteId");
            _ExploreIdProperty = new P<int>(this, "ExploreId");
            _QuestionProcessProperty = new P<int>(this, "QuestionProcess");
            _IsAnsweringProperty = new P<int>(this, "IsAnswering");
            _QuestionIdProperty = new P<int>(this, "QuestionId");
            _QuestionProperty = new P<string>(this, "Question");
            _DialogProcessProperty = new P<int>(this, "DialogProcess");
            _TipProperty = new P<string>(this, "Tip");
            _EndTipProperty = new P<string>(this, "EndTip");
            _AnswserTypeProperty = new P<int>(this, "AnswserType");
            _DialogShowProperty = new P<string>(this, "DialogShow");
            _RighAnswerProperty = new P<int>(this, "RighAnswer");
            // The option holders are created like the rest, but nothing here assigns them a view
            // model.
            _OptionAType1Property = new P<AnswerItemViewModel>(this, "OptionAType1");
            _OptionBType1Property = new P<AnswerItemViewModel>(this, "OptionBType1");
            _OptionAType2Property = new P<AnswerItemViewModel>(this, "OptionAType2");
            _OptionBType2Property = new P<AnswerItemViewModel>(this, "OptionBType2");
            _OptionCType2Property = new P<AnswerItemViewModel>(this, "OptionCType2");
            // Creation order here does not matter to Read or Write, which never touch the six
            // option holders.
            _OptionDType2Property = new P<AnswerItemViewModel>(this, "OptionDType2");
        }

        /// <summary>
        /// Reads the fourteen plain values through the setters, and so through the holders, so Bind
        /// must have run first. The keys and their order match Write.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            FigureIds = stream.DeserializeString("FigureIds");
            IsComplete = stream.DeserializeBool("IsComplete");
            RouteId = stream.DeserializeInt("RouteId");
            ExploreId = stream.DeserializeInt("ExploreId");
            QuestionProcess = stream.DeserializeInt("QuestionProcess");
            IsAnswering = stream.DeserializeInt("IsAnswering");
            QuestionId = stream.DeserializeInt("QuestionId");
            Question = stream.DeserializeString("Question");
            DialogProcess = stream.DeserializeInt("DialogProcess");
            Tip = stream.DeserializeString("Tip");
            EndTip = stream.DeserializeString("EndTip");
            AnswserType = stream.DeserializeInt("AnswserType");
            DialogShow = stream.DeserializeString("DialogShow");
            RighAnswer = stream.DeserializeInt("RighAnswer");
        }

        /// <summary>
        /// Writes the same fourteen values under the keys Read expects. A value added to one of the
        /// two methods must go into the other as well.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            // base.Write goes first, so the base's fields come before these, matching base.Read at
            // the start of Read.
            base.Write(stream);
            stream.SerializeString("FigureIds", FigureIds);
            stream.SerializeBool("IsComplete", IsComplete);
            stream.SerializeInt("RouteId", RouteId);
            stream.SerializeInt("ExploreId", ExploreId);
            stream.SerializeInt("QuestionProcess", QuestionProcess);
            stream.SerializeInt("IsAnswering", IsAnswering);
            stream.SerializeInt("QuestionId", QuestionId);
            stream.SerializeString("Question", Question);
            stream.SerializeInt("DialogProcess", DialogProcess);
            stream.SerializeString("Tip", Tip);
            stream.SerializeString("EndTip", EndTip);
            stream.SerializeInt("AnswserType", AnswserType);
            stream.SerializeString("DialogShow", DialogShow);
            stream.SerializeInt("RighAnswer", RighAnswer);
        }

        /// <summary>
        /// Adds all twenty holders after the base's entries, in declaration order. The first flag
        /// is true only for the six option holders, which hold view models, and false for the
        /// fourteen plain ones.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Uses the fields, not the virtual Property accessors, so overriding a Property
            // accessor does not change what is listed here.
            list.Add(new ViewModelPropertyInfo(_FigureIdsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsCompleteProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExploreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_QuestionProcessProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsAnsweringProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_QuestionIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_QuestionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DialogProcessProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TipProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_EndTipProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AnswserTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_DialogShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RighAnswerProperty, false, false, false, false));
            // A new option holding a view model needs its own entry here, with the first flag set
            // like these six.
            list.Add(new ViewModelPropertyInfo(_OptionAType1Property, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OptionBType1Property, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OptionAType2Property, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OptionBType2Property, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OptionCType2Property, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OptionDType2Property, true, false, false, false));
        }
    }
}
