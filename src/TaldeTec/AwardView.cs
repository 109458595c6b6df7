using System;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// An award of the store; a click on its image (AwardState) opens its detail.
    /// </summary>
    public class AwardView : ViewBase
    {
        public override Type ViewModelType => typeof(AwardViewModel);

        public AwardViewModel Award => (AwardViewModel)ViewModelObject;

        public void Click()
        {
            Award.ClickAward.OnNext(new ClickAwardCommand { Sender = Award });
        }
    }
}
