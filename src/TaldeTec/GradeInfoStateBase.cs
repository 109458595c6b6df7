/*
 * Base view component that exposes the owning view's view model, cast to UserGradeInfoViewModel on
 * each access.
 */
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class GradeInfoStateBase : ViewComponent
    {
        public virtual UserGradeInfoViewModel UserGradeInfo
        {
            get { return (UserGradeInfoViewModel)View.ViewModelObject; }
        }
    }
}
