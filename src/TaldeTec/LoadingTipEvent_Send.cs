/*
 * Event carrying a single float, ABSize, and nothing else.
 */
namespace TaldeTec
{
    public class LoadingTipEvent_Send  
    {
        public float ABSize;
    }
}
