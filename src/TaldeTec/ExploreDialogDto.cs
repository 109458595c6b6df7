/*
 * Data object with a single string property, Contnent.
 */
namespace TaldeTec
{
    public class ExploreDialogDto
    {
        public string Contnent { get; set; }
    }
}
