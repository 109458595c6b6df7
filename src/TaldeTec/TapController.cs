namespace TaldeTec
{
    public class TapController : TapControllerBase
    {
    }
}
