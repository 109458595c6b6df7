namespace TaldeTec
{
    public class InitAssetBundlesFinished
    {
    }
}
