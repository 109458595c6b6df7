using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    /// <summary>
    /// An atlas full size, paged left and right (AtlasDetailGuiController). Opened with the AtlasType,
    /// the atlas's or the place's id, and the index of the picture it opens at.
    /// </summary>
    public class AtlasDetailGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += _ => GuiManager.Instance.Close(this);
            EventTriggerListener.Get(refs["Left"]).OnClick += _ => Publish(new NextPictureEvent { Direction = Direction.Left });
            EventTriggerListener.Get(refs["Right"]).OnClick += _ => Publish(new NextPictureEvent { Direction = Direction.Right });
        }

        public override void SetArgs()
        {
            base.SetArgs();
            var type = (AtlasType)args[0];
            var id = (int)args[1];
            Publish(new SetAtlasPlaceIdEvent
            {
                Type = type,
                AtlasId = type == AtlasType.AtlasId ? id : 0,
                PlaceId = type == AtlasType.PlaceId ? id : 0,
                Index = (int)args[2]
            });
        }
    }
}
