namespace TaldeTec
{
    public class ExploreARController : ExploreARControllerBase
    {
    }
}
