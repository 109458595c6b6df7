/*
 * Data holder that carries a single Url string.
 */
namespace TaldeTec
{
    public class CYTANOAdDto
    {
        public string Url { get; set; }
    }
}
