/*
 * Holds a hint message to be shown, set once through the constructor.
 */
namespace TaldeTec.SimpleClasses
{
    public class ShowHintCommand
    {
        public string Message { get; set; }

        public ShowHintCommand(string message)
        {
            Message = message;
        }
    }
}
