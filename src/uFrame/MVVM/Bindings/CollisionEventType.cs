/*
 * The three collision phases used by bindings: enter, exit and stay.
 */
namespace uFrame.MVVM.Bindings
{
    public enum CollisionEventType
    {
        Enter,
        Exit,
        Stay
    }
}
