/*
 * Manages award view models: each one initialized here gets its ClickAward command wired to
 * ClickAwardHandler and is registered with the injected manager, and it is removed from that
 * manager when disposed. CreateAward builds one with a fresh GUID string as its identifier. A
 * click goes from the command's Action to ClickAwardHandler and then to the overridable
 * ClickAward, which does nothing here.
 */
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using System.Collections.Generic;

namespace TaldeTec
{
    public class AwardControllerBase : uFrame.MVVM.Controller
    {
        IViewModelManager<AwardViewModel> _AwardViewModelManager;

        [Inject("Award")]
        public IViewModelManager<AwardViewModel> AwardViewModelManager
        {
            get
            {
                return _AwardViewModelManager;
            }
            set
            {
                _AwardViewModelManager = value;
            }
        }

        public IEnumerable<AwardViewModel> AwardViewModels
        {
            // Reads the manager directly, so this needs the injected manager to be set first.
            get { return AwardViewModelManager.ViewModels; }
        }

        #region Initialize

        public override void Setup()
        {
            base.Setup();

        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast means only AwardViewModel instances can be initialized; any other type
            // throws InvalidCastException.
            InitializeAward((AwardViewModel)viewModel);
        }

        public virtual AwardViewModel CreateAward()
        {
            var result = (AwardViewModel)Create(System.Guid.NewGuid().ToString());
            return result;
        }

        public override ViewModel CreateEmpty()
        {
            return new AwardViewModel(EventAggregator);
        }

        public virtual void InitializeAward(AwardViewModel viewModel)
        {
            viewModel.ClickAward.Action = ClickAwardHandler;
            AwardViewModelManager.Add(viewModel);
        }
        #endregion
        #region Disposing

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            ((IViewModelManager)AwardViewModelManager).Remove(viewModel);
        }
        #endregion


        #region Commands Invoked Methods
        public virtual void ClickAward(AwardViewModel viewModel) { }

        #endregion
        #region Commands

        public virtual void ClickAwardHandler(ClickAwardCommand command)
        {
            // Uses an as-cast, so a sender that is not an AwardViewModel reaches ClickAward as
            // null.
            ClickAward((command.Sender as AwardViewModel));
        }

        #endregion

    }
}
