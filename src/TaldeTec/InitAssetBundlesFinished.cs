/*
 * A subclass of InitAssetBundlesFinishedBase that adds no members.
 */
namespace TaldeTec
{
    public class InitAssetBundlesFinished : InitAssetBundlesFinishedBase
    {
    }
}
