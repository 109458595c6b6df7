namespace TaldeTec
{
    /// <summary>
    /// What a like or completion is about; the value is sent to the server.
    /// </summary>
    public enum PointStateType
    {
        Place = 1,
        Area = 2,
        Atla = 3,
        Commnents = 4,
    }
}
