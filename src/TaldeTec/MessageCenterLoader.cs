/*
 * Extends the base loader's registrations by adding a MessageService and a GetMessageService to
 * the container after base.Load runs.
 */
using Assets.Code.MessageCenter.Services;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class MessageCenterLoader : MessageCenterLoaderBase
    {
        public override void Load()
        {
            base.Load();
            Container.RegisterService(new MessageService());
            Container.RegisterService(new GetMessageService());
        }
    }
}
