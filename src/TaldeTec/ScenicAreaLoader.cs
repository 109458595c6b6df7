namespace TaldeTec
{
    public class ScenicAreaLoader : ScenicAreaLoaderBase
    {
    }
}
