/*
 * A login view that removes unwanted characters from the password field as the user types, on top
 * of the bindings in LoginViewBase. Bind attaches OnValueChange to the password InputField;
 * OnValueChange runs both regex filters and writes the result back. AfterBind calls OpenReset,
 * which returns early unless the view is bound.
 */
using System.Text.RegularExpressions;
using UnityEngine;

namespace TaldeTec
{
    using System;

    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;

    public class LoginView : LoginViewBase
    {
        /// <summary>
        /// Matches runs of CJK ideographs in the range U+4E00 to U+9FA5.
        /// </summary>
        private readonly Regex _reg = new Regex(@"[\u4e00-\u9fa5]+");
        /// <summary>
        /// Matches single characters from a set of ASCII and full-width punctuation plus the space.
        /// Letters, digits and signs such as -, _, + and % are not in the set, so they survive.
        /// </summary>
        private readonly Regex _reg2 = new Regex(@"[`~!@#$^&*()=|{}':;',\[\].<>/?~！@#￥……&*（）——|{}【】‘；：”“'。，、？ ]");

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            // base.Bind has already bound _PasswordInput to the model, so this listener is added
            // next to that binding.
            this._PasswordInput.onValueChanged.AddListener(OnValueChange);
        }

        public override void AfterBind()
        {
            base.AfterBind();
            OpenReset();
        }

        public void OpenReset()
        {
            if (!IsBound)
            {
                return;
            }

            ForbidAction();
        }

        private void ForbidAction()
        {
        }

        public void StartAction()
        {
        }

        /// <summary>
        /// Removes ideographs first, then the listed punctuation. For example, "ab 中文!1" becomes
        /// "ab !1" and then "ab1". Writing text back raises onValueChanged again, but the second
        /// pass finds nothing to remove.
        /// </summary>
        private void OnValueChange(string content)
        {
            var reContent = content;
            reContent = Filtration(reContent);
            reContent = Filtration2(reContent);
            this._PasswordInput.text = reContent;
        }

        private string Filtration(string content)
        {
            return _reg.Replace(content, "");
        }

        private string Filtration2(string content)
        {
            return _reg2.Replace(content, "");
        }
    }
}
