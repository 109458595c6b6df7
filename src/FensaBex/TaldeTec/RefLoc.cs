namespace FensaBex.TaldeTec
{
    /// <summary>
    /// A map reference point: its GPS position ("lng,lat") and its pixel on the map image ("x,y").
    /// </summary>
    public class RefLoc
    {
        public RefLoc(string loc, string pixel)
        {
            Loc = loc;
            Pixel = pixel;
        }

        public string Loc { get; private set; }
        public string Pixel { get; private set; }
    }
}
