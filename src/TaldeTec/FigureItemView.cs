using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// A figure of the backpack. Tapping one obtained shows its card, and marks it seen the first time.
    /// </summary>
    public class FigureItemView : FigureItemViewBase
    {
        /// <summary>
        /// The backpack's view that lays this item out.
        /// </summary>
        public ViewBase ParentView { get; set; }

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += o => Click();
        }

        public void SetViewModel(ViewModel viewModel)
        {
            ViewModelObject = viewModel;
        }

        private void Click()
        {
            if (FigureItem == null || !FigureItem.IsObtain)
            {
                return;
            }

            if (!FigureItem.IsCheck)
            {
                ExecuteSetCheck(FigureItem.FigureId);
            }

            GuiManager.Instance.Open<ShowFigureGui>(FigureItem.FigureId, FigureItem.ExploreId);
        }
    }
}
