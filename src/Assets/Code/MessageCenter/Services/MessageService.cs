using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;

namespace Assets.Code.MessageCenter.Services
{
    /// <summary>
    /// What a tap on a message does: marks it read (ReadMessage) and publishes ClickMessageEvent with the place
    /// that its parameter names, for the home screen to jump to.
    /// </summary>
    public class MessageService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        public async Task ClickMessage(NewsDto message)
        {
            if (!message.ReadState)
            {
                var result = await RestService.Post<bool>(GetMessageService.Api + "SetMessageRead?id=" + message.Id);
                message.ReadState = result.Success && result.Result;
                Publish(new ReadMessage());
            }

            int placeId;
            int.TryParse(message.Parameter, out placeId);
            Publish(new ClickMessageEvent { messageType = message.Type, PlaceId = placeId });
        }
    }
}
