/*
 * Loader for the Mainpage system; Load adds nothing beyond the base registrations.
 */
namespace TaldeTec
{
    public class MainpageLoader : MainpageLoaderBase
    {
        
        public override void Load()
        {
            base.Load();
        }

    }
}
