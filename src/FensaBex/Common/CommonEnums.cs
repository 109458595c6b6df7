/*
 * Enums shared under FensaBex.Common for audio helper kinds and tip button layouts.
 */
namespace FensaBex.Common
{
    public enum AudioHelperType
    {
        Music = 0,
        Voice = 1,
    }

    public enum TipMessageType
    {
        None = 0,
        DoubleBtn = 1,
        SingleBtn = 2,
    }
}
