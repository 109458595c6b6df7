namespace TaldeTec
{
    public class ExchangeAwardController : ExchangeAwardControllerBase
    {
    }
}
