/*
 * Overrides the GetChangeItems and GetRecords handlers of MyGradeGuiViewModel. GetChangeItems
 * fetches awards from AwardServices and publishes them in a RefreshMyGradeContentEvent, while
 * GetRecords hands off to GradeRecordsController. A MyGradeStatusEvent runs the same two paths
 * with a null view model.
 */
using Assets.Code.Grade.Services;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Fills MyGradeGui's tabs: the awards points buy, or the points record (by GradeRecordsController).
    /// </summary>
    public class MyGradeGuiController : MyGradeGuiControllerBase
    {
        [Inject]
        public AwardServices AwardServices;

        [Inject]
        public GradeRecordsController GradeRecordsController;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<MyGradeStatusEvent>().Subscribe(evt =>
            {
                // Any value of MyGradeTop other than Award falls through to GetRecords.
                if (evt.MyGradeTop == MyGradeTop.Award) GetChangeItems(null);
                else GetRecords(null);
            });
        }

        public override async void GetChangeItems(MyGradeGuiViewModel viewModel)
        {
            base.GetChangeItems(viewModel);
            var awards = await AwardServices.GetAwards();
            // A null award list stops here, so no refresh event is published for that request.
            if (awards == null) return;
            Publish(new RefreshMyGradeContentEvent { MyGradeTop = MyGradeTop.Award, Awards = awards });
        }

        public override void GetRecords(MyGradeGuiViewModel viewModel)
        {
            base.GetRecords(viewModel);
            GradeRecordsController.GetGradeRecords(null);
        }
    }
}
