namespace TaldeTec {
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using TaldeTec.SimpleClasses;
    using uFrame.IOC;

    public class IsAdministratorController : IsAdministratorControllerBase {
        private const string Api = "/services/app/Administrator/";

        /// <summary>
        /// Filled by injection, so it is null until the container has processed this controller.
        /// </summary>
        [Inject]
        public UserService UserService;

        [Inject]
        public RestService RestService;

        [Inject]
        public UserInfoService UserInfoService;

        /// <summary>
        /// Called when the ViewModel is initialized.  This is the earliest that 
        /// DataBinding will work with your ViewModel.  This method is used for calling 
        /// methods or setting properties on your ViewModel to initialize data.
        /// 
        /// This method is different from the Setup method, because the ViewModel is 
        /// guaranteed to be DataBound when this method is called.  So changing properties
        /// here will reflect in the UI.
        /// </summary>
        public override void InitializeIsAdministrator(IsAdministratorViewModel viewModel) {
            // The base call is required because it wires GetAdministrator and registers the view
            // model with the manager.
            base.InitializeIsAdministrator(viewModel);
        }

        /// <summary>
        /// IsAdministrator: the signed-in user's UserDto.IsAdministrator; false signed out.
        /// </summary>
        public override async void GetAdministrator(IsAdministratorViewModel viewModel) {
            base.GetAdministrator(viewModel);
            viewModel.IsAdministrator = (await UserInfoService.GetPersonalInfoOutput()).IsAdministrator;
        }

        /// <summary>
        /// An award's QR code is {"type":N,"code":"..."} (MyAwardGui); the server checks that award and marks it
        /// used. The outcome shows as a hint.
        /// </summary>
        public override async void CheckQRCode(IsAdministratorViewModel viewModel, string arg) {
            base.CheckQRCode(viewModel, arg);
            JObject award = null;
            try {
                award = JObject.Parse(arg ?? "");
            }
            catch (JsonException) {
            }

            if (award == null || award["type"]?.Type != JTokenType.Integer || award["code"]?.Type != JTokenType.String) {
                Publish(new ShowHintCommand("不是奖品的二维码"));
                return;
            }

            var result = await RestService.Post<bool>(Api + "CheckQRCode?type=" + (int)award["type"] + "&code=" + Uri.EscapeDataString((string)award["code"]));
            Publish(new ShowHintCommand(result.Success ? "核销成功" : result.Error.Message));
        }
    }
}
