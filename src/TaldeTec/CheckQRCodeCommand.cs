using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// Argument: the text read from a QR code.
    /// </summary>
    public class CheckQRCodeCommand : ViewModelCommand
    {
        public string Argument { get; set; }
    }
}
