using System.Threading.Tasks;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// Sends the user's feedback (OpinionGui) to the server, which keeps it and checks its content and e-mail.
    /// </summary>
    public class FeedbackService : SystemService
    {
        [Inject]
        public RestService RestService { get; set; }

        /// <summary>
        /// The question as the server kept it; on failure Error.Message says why.
        /// </summary>
        public Task<AbpRestResult<QuestionDto>> CreateQuestion(QuestionDto question)
        {
            return RestService.Post<QuestionDto>("/services/app/Feedback/CreateQuestion", JsonConvert.SerializeObject(question));
        }
    }
}
