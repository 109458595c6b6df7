/*
 * During system loading, runs the empty base Load and then registers ten service instances with
 * the container in a fixed order: persistence, setting, LBS, map info, AR scene loading, GUI,
 * common, hub, lucky box and feedback. Each call to Load builds new instances.
 */
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CommonLoader : CommonLoaderBase {

        public override void Load()
        {
            base.Load();
            Container.RegisterService(new PersistenceService());
            Container.RegisterService(new SettingService());
            Container.RegisterService(new LBSService());
            Container.RegisterService(new MapInfoService());
            Container.RegisterService(new LoadToARSceneService());
            Container.RegisterService(new GuiService());
            Container.RegisterService(new CommonService());
            Container.RegisterService(new HubService());
            Container.RegisterService(new LuckyBoxService());
            Container.RegisterService(new FeedbackService());
        }
    }
}
