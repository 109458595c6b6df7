/*
 * Carries a status flag, a numeric code and a message text; with only the message given, the
 * status is true and the code is 200.
 */
namespace TaldeTec
{
    public class MessageDto
    {
        public MessageDto() { }
        public MessageDto(string message,bool status = true,int code = 200)
        {
            this.status = status;
            this.code = code;
            this.message = message;
        }
        /// <summary>
        /// Casts the HttpStatusCode to its integer value, so NotFound becomes 404, and then calls
        /// the main constructor.
        /// </summary>
        public MessageDto(
            string message, bool status, System.Net.HttpStatusCode code
            ) : this(message, status, (int)code) { }
        public bool status { get; set; }
        public int code { get; set; }

        public string message { get; set; }
    }
}
