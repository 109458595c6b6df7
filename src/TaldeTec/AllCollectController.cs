namespace TaldeTec
{
    public class AllCollectController : AllCollectControllerBase
    {
    }
}
