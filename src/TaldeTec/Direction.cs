/*
 * Two directions with fixed values: Left is 0, Right is 1.
 */
namespace TaldeTec
{
    public enum Direction
    {
        Left = 0,
        Right = 1,
    }
}
