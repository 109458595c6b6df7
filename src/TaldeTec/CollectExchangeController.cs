namespace TaldeTec
{
    public class CollectExchangeController : CollectExchangeControllerBase
    {
    }
}
