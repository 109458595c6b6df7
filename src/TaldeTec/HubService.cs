using Assets.Code.MessageCenter.Services;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    /// <summary>
    /// Publishes the events that only the server raises; the areas add theirs.
    /// </summary>
    public class HubService : SystemService
    {
        /// <summary>
        /// How often the server is asked for new messages.
        /// </summary>
        private const int MessagePollSeconds = 10;

        [Inject]
        public GetMessageService GetMessageService { get; set; }

        public override void Loaded()
        {
            base.Loaded();
            // NewMessageEvent whenever the unread messages change: at sign-in and out, after one is read, and when
            // the server has a new one.
            OnEvent<LoginEvent>().Subscribe(_ => CheckMessages());
            OnEvent<LogoutEvent>().Subscribe(_ => CheckMessages());
            OnEvent<ReadMessage>().Subscribe(_ => CheckMessages());
            CheckMessages();
            Tools.Interval(MessagePollSeconds, CheckMessages);
        }

        private async void CheckMessages()
        {
            if (await GetMessageService.RefreshNewMessage())
            {
                Publish(new NewMessageEvent());
            }
        }
    }
}
