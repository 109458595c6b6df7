/*
 * Binds an award detail view model and mirrors its AwardGrade as text in _AwardGrade. SetData
 * copies the award id from an AwardStore and fires RefreshAward with the view model itself as
 * sender.
 */
using System;
using Assets.Code.Grade.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// The award of AwardDetailsGui; its cost stays in _AwardGrade for the points check.
    /// </summary>
    public class AwardDetailView : ViewBase
    {
        public string _AwardGrade;

        public override Type ViewModelType => typeof(AwardDetailViewModel);

        public AwardDetailViewModel AwardDetail => (AwardDetailViewModel)ViewModelObject;

        public override void Bind()
        {
            base.Bind();
            this.BindProperty(AwardDetail.AwardGradeProperty, grade => _AwardGrade = grade.ToString());
        }

        public void SetData(AwardStore awardStore)
        {
            // The id is set before the signal because the controller's refresh looks the award up
            // by AwardId.
            AwardDetail.AwardId = awardStore.AwardId;
            AwardDetail.RefreshAward.OnNext(new RefreshAwardCommand { Sender = AwardDetail });
        }
    }
}
