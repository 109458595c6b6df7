using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// A ticket's detail: its name, price, picture and the buy button (DetailImage), greyed when it is not
    /// on sale. The fields are the view model's starting values, set by TicketDetailGui before it binds.
    /// </summary>
    public class TicketDetailView : ViewBase
    {
        public bool _IsOnSell;
        public string _Price;
        public string _SceneName;

        [SerializeField]
        private Text _priceText, _sceneNameText;

        [SerializeField]
        private GameObject _notOnSellMark;

        private DetailImage _detailImage;

        public override System.Type ViewModelType
        {
            get { return typeof(TicketDetailViewModel); }
        }

        public TicketDetailViewModel TicketDetail
        {
            get { return (TicketDetailViewModel)ViewModelObject; }
        }

        public DetailImage DetailImage
        {
            get { return _detailImage ?? (_detailImage = ViewBindings.EnsureComponent<DetailImage>(gameObject)); }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (TicketDetailViewModel)model;
            viewModel.IsOnSell = _IsOnSell;
            viewModel.Price = _Price;
            viewModel.SceneName = _SceneName;
        }

        public override void Bind()
        {
            base.Bind();
            this.BindTextToProperty(_priceText, TicketDetail.PriceProperty);
            this.BindTextToProperty(_sceneNameText, TicketDetail.SceneNameProperty);
            this.BindProperty(TicketDetail.IsOnSellProperty, onSell => _notOnSellMark.SetActive(!onSell));
        }
    }
}
