using System.Collections.Generic;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using uFrame.Kernel;

namespace Assets.Code.MessageCenter.Services
{
    /// <summary>
    /// The signed-in user's messages, and whether any is unread (the red dot); signed out, there are none.
    /// </summary>
    public class GetMessageService : SystemService
    {
        public const string Api = "/services/app/Message/";

        private int _unread;

        [Inject]
        public RestService RestService { get; set; }

        [Inject]
        public UserService UserService { get; set; }

        public bool IsHaveNewMessage
        {
            get { return _unread > 0; }
        }

        /// <summary>
        /// Asks the server how many messages are unread; true when that changed. A failed call changes nothing.
        /// </summary>
        public async Task<bool> RefreshNewMessage()
        {
            var unread = 0;
            if (UserService.IsLogin())
            {
                var result = await RestService.Get<int>(Api + "GetNewMessageCount");
                if (!result.Success)
                {
                    return false;
                }

                unread = result.Result;
            }

            var changed = unread != _unread;
            _unread = unread;
            return changed;
        }

        /// <summary>
        /// Newest first; empty when signed out or the server fails.
        /// </summary>
        public async Task<List<NewsDto>> GetMessages()
        {
            if (!UserService.IsLogin())
            {
                return new List<NewsDto>();
            }

            var result = await RestService.Get<List<NewsDto>>(Api + "GetMessages");
            return result.Success && result.Result != null ? result.Result : new List<NewsDto>();
        }
    }
}
