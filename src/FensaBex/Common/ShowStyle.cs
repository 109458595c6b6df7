namespace FensaBex.Common
{
    /// <summary>
    /// How BaseGui.Open brings a screen in. None shows it in place.
    /// </summary>
    public enum ShowStyle
    {
        None = 0,
        MoveUp = 1,
        MoveLeft = 2,
    }
}
