/*
 * Playback states: playing, paused or finished, valued 0, 1 and 2.
 */
namespace TaldeTec
{
    public enum PlayerState
    {
        Playing = 0,
        Pause = 1,
        PlayEnd = 2,
    }
}
