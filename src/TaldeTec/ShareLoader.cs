/*
 * Adds nothing to ShareLoaderBase, which registers the ShareMain manager and controller.
 */
namespace TaldeTec
{
    public class ShareLoader : ShareLoaderBase
    {
    }
}
