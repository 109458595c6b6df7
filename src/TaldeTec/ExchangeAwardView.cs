using System;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// The exchange panel of AwardDetailsGui: buys its award with the user's points.
    /// </summary>
    public class ExchangeAwardView : ViewBase
    {
        public override Type ViewModelType => typeof(ExchangeAwardViewModel);

        public ExchangeAwardViewModel ExchangeAward => (ExchangeAwardViewModel)ViewModelObject;

        public void SetData(int awardId)
        {
            ExchangeAward.AwardId = awardId;
        }

        public void Exchange()
        {
            ExchangeAward.AddUserAward.OnNext(new AddUserAwardCommand { Sender = ExchangeAward });
        }
    }
}
