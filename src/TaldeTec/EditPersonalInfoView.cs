namespace TaldeTec
{
    using System;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The personal info editor's fields: nickname, sex (on: male) and birthday, bound to PersonalInfoViewModel.
    /// </summary>
    public class EditPersonalInfoView : ViewBase
    {
        [SerializeField]
        protected InputField _NicknameInput;

        [SerializeField]
        protected Toggle _SexToggle;

        [SerializeField]
        protected InputField _BirthdayInput;

        public override Type ViewModelType
        {
            get { return typeof(PersonalInfoViewModel); }
        }

        public PersonalInfoViewModel PersonalInfo
        {
            get { return (PersonalInfoViewModel)ViewModelObject; }
        }

        public override void Bind()
        {
            base.Bind();
            this.BindInputFieldToProperty(_NicknameInput, PersonalInfo.NicknameProperty);
            this.BindToggleToProperty(_SexToggle, PersonalInfo.SexProperty);
            this.BindProperty(PersonalInfo.BirthdayDataProperty, BirthdayDataChanged, false);
        }

        /// <summary>
        /// The screen's first Open asks before the view binds at Start: the info is loaded once it is bound.
        /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();
            RefreshData();
        }

        /// <summary>
        /// An unset birthday shows an empty field, which lets the user set it once.
        /// </summary>
        public virtual void BirthdayDataChanged(DateTime birthday)
        {
            _BirthdayInput.text = birthday == default(DateTime) ? "" : birthday.ToShortDateString();
        }

        /// <summary>
        /// Loads the signed-in user's info into the fields; before the view is bound, AfterBind does.
        /// </summary>
        public void RefreshData()
        {
            if (!IsBound)
            {
                return;
            }

            PersonalInfo.GetPersonalInfo.OnNext(new GetPersonalInfoCommand { Sender = PersonalInfo });
        }

        public virtual void ExecuteChangePersonalInfo()
        {
            PersonalInfo.ChangePersonalInfo.OnNext(new ChangePersonalInfoCommand { Sender = PersonalInfo });
        }
    }
}
