/*
 * Info bar for a single map point that shows either an explore point with its route or a place,
 * and tells the map which point is focused. SetArgs reads a type and an id from args and loads the
 * names asynchronously from RouteService or PlaceService, resolved from the uFrame container in
 * Init. When loading ends it publishes MapOnlyEvent_Send with Open true, and the button publishes
 * it with Open false before closing.
 */
using UnityEngine;
using Assets.TaldeTec.CodeTestRelease.Script.Services;
using TaldeTec;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class OnlyPointInfoGui : BaseGui
    {

        private Text NameText;
        private Text RouteText;
        private GameObject closeBtn;
        private int type;
        private int typeId;
        protected RouteService RouteService;
        protected PlaceService PlaceService;

        public override void Init()
        {
            // The screen uses the move-up show style instead of the slide used by the help
            // screens.
            ShowStyle = ShowStyle.MoveUp;

            var refs = GetComponent<GameObjectRef>();

            NameText = refs["Name"].GetComponent<Text>();

            RouteText = refs["Route"].GetComponent<Text>();

            EventTriggerListener.Get(refs["Btn"]).OnClick += BackBtn_OnClick;

            // Services come from the uFrame container in Init, so SetArgs must not be called
            // before Init.
            RouteService = uFrame.Kernel.uFrameKernel.Container.Resolve<RouteService>();
            PlaceService = uFrame.Kernel.uFrameKernel.Container.Resolve<PlaceService>();
        }

        /// <summary>
        /// args[0] is the type and args[1] the id, both parsed from their string form; a
        /// non-numeric value throws here.
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            type = int.Parse(args[0].ToString());
            typeId = int.Parse(args[1].ToString());
            InitData(type,typeId);
        }

        /// <summary>
        /// Type 1 needs three awaits in sequence: the explore point, then its route id, then the
        /// route itself.
        /// </summary>
        async void InitData(int type, int typeId)
        {
            if (type == 1)
            {
                ExploreDto exploreDto = await RouteService.GetExploreById(typeId);
                int routeId = await RouteService.GetRouteIdByExploreId(typeId);
                RouteDto routeDto = await RouteService.GetRouteById(routeId);
                NameText.text = exploreDto.Name;
                // The route label is placed 50 units to the right of the name's preferred width so
                // it follows the name however long the name is.
                RouteText.transform.localPosition = NameText.transform.localPosition + Vector3.right * (NameText.preferredWidth + 50);
                RouteText.text = string.Format("所在路线:{0}",routeDto.Name);
            }
            else if(type == 2)
            {
                PlaceDto dto = await PlaceService.GetPlacesById(typeId);
                NameText.text = dto.Name;
                RouteText.text = "";
            }
            
            // Published for any type once loading has finished, including types other than 1 and
            // 2, which load nothing.
            Publish(new MapOnlyEvent_Send() { Type = type, TypeId = typeId, Open = true });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        void Update()
        {

        }
        /// <summary>
        /// Sends the same type and id with Open false so listeners can undo the focus before the
        /// screen closes.
        /// </summary>
        void BackBtn_OnClick(GameObject obj)
        {
            Publish(new MapOnlyEvent_Send() { Type = type, TypeId = typeId, Open = false });

            GuiManager.Instance.Close(this);
        }


    }

}
