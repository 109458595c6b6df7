namespace TaldeTec
{
    public class CollectItemDetailController : CollectItemDetailControllerBase
    {
    }
}
