using System.Threading.Tasks;

namespace TaldeTec
{
    /// <summary>
    /// The figure card of an explore point: SetData loads the point's figure and its relations (FigureService
    /// then publishes the hint that it was obtained), ShowFigure shows the current figure, NextFigure the one after.
    /// </summary>
    public class FigureGuiView : FigureGuiViewBase
    {
        public async Task SetData(int exploreId)
        {
            if (await FigureService.Instance.GetFigureList(exploreId))
            {
                FigureRelations.SetFigureRelations(FigureService.Instance.CurrentFigureRelations);
            }
        }

        public async void NextFigure()
        {
            if (await FigureService.Instance.ShowNextFigure())
            {
                FigureRelations.SetFigureRelations(FigureService.Instance.CurrentFigureRelations);
                ShowFigure();
            }
        }

        public void ShowFigure()
        {
            ExecuteGetFigure();
        }
    }
}
