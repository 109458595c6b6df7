namespace TaldeTec
{
    public class PlaceLoader : PlaceLoaderBase
    {
    }
}
