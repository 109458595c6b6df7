/*
 * Base controller that connects a PersonalInfoViewModel's two command signals to handler methods
 * and keeps the view model in a named manager while it lives. Each handler casts the command's
 * sender and passes it to an empty virtual method, which a subclass overrides to do the work.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;

    public class PersonalInfoControllerBase : Controller
    {
        [Inject("PersonalInfo")]
        public IViewModelManager<PersonalInfoViewModel> PersonalInfoViewModelManager { get; set; }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so a view model of another type throws InvalidCastException here.
            InitializePersonalInfo((PersonalInfoViewModel)viewModel);
        }

        public override ViewModel CreateEmpty()
        {
            return new PersonalInfoViewModel(EventAggregator);
        }

        public virtual void InitializePersonalInfo(PersonalInfoViewModel viewModel)
        {
            // The view model's Bind creates these signals; if they do not exist yet, this line
            // throws.
            viewModel.GetPersonalInfo.Action = GetPersonalInfoHandler;
            viewModel.ChangePersonalInfo.Action = ChangePersonalInfoHandler;
            PersonalInfoViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal here matches the Add in InitializePersonalInfo.
            PersonalInfoViewModelManager.Remove(viewModel);
        }

        public virtual void GetPersonalInfo(PersonalInfoViewModel viewModel)
        {
        }

        public virtual void GetPersonalInfoHandler(GetPersonalInfoCommand command)
        {
            // A sender of another type arrives as null.
            GetPersonalInfo(command.Sender as PersonalInfoViewModel);
        }

        public virtual void ChangePersonalInfo(PersonalInfoViewModel viewModel)
        {
        }

        public virtual void ChangePersonalInfoHandler(ChangePersonalInfoCommand command)
        {
            ChangePersonalInfo(command.Sender as PersonalInfoViewModel);
        }
    }
}
