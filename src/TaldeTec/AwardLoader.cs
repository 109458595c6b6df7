namespace TaldeTec
{
    public class AwardLoader : AwardLoaderBase
    {
    }
}
