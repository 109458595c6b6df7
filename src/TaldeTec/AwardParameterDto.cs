/*
 * Plain data holder for an award parameter's title and content text.
 */
namespace TaldeTec
{
    public class AwardParameterDto
    {
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
