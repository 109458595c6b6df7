/*
 * Carries a question's content together with the asking user's id and mail address.
 */
namespace TaldeTec
{
    public class QuestionDto
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string MailAddr { get; set; }
        public string Content { get; set; }
    }
}
