using FensaBex.TaldeTec.View;
using TaldeTec;

namespace FensaBex.Common
{
    /// <summary>
    /// A group photo with a figure in the AR camera, args[0] being its explore point: the camera films while
    /// the screen is open; back closes it.
    /// </summary>
    public class ArGroupPhotoGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            EventTriggerListener.Get(GetComponent<GameObjectRef>()["Back"]).OnClick += o => GuiManager.Instance.Close(this);
        }

        public override void Open()
        {
            base.Open();
            CameraDeviceHelper.Instance.OpenCameraDevice();
        }

        public override void Close()
        {
            base.Close();
            CameraDeviceHelper.Instance.CloseCameraDevice();
        }
    }
}
