namespace TaldeTec
{
    using uFrame.MVVM.Views;

    public class CheckQRCodeBase : ViewComponent
    {
    }
}
