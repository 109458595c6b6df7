/*
 * Bind keeps the text in step with the view model's UserGradeProperty, and RefreshData asks for a
 * new value by sending a command on the GetUserGrade signal.
 */
using System;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The user's points, written into UserGrade (the text AwardDetailsGui checks a cost against).
    /// </summary>
    public class UserGradeView : ViewBase
    {
        public Text UserGrade;

        public override Type ViewModelType => typeof(UserGradeGuiViewModel);

        public UserGradeGuiViewModel UserGradeGui => (UserGradeGuiViewModel)ViewModelObject;

        public override void Bind()
        {
            base.Bind();
            this.BindProperty(UserGradeGui.UserGradeProperty, grade => UserGrade.text = grade.ToString());
        }

        public void RefreshData()
        {
            // Needs a view model attached first, since UserGradeGui casts ViewModelObject; the
            // text changes only once a handler sets UserGradeProperty.
            UserGradeGui.GetUserGrade.OnNext(new GetUserGradeCommand { Sender = UserGradeGui });
        }
    }
}
