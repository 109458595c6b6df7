/*
 * Draws one explore marker on the map, either a single explore point or a cluster of several
 * points, and sets what a click on it does. Init stores the map control, item data, marker object,
 * per-level map list, current level and selected explore id, then calls Reset. Reset positions the
 * marker by scaling PosInUnityMapUI with the current level's Proportion, toggles the named
 * children from GameObjectRef, and installs a click callback. Clicking a cluster zooms the map to
 * the cluster's next level; clicking a single point opens its event GUI or re-centres the map on
 * it.
 */
using System.Collections.Generic;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class ItemExplore : uFrameComponent
    {
        private MapControl mapControl;
        ExploreItem data;
        GameObject goItem;
        List<MapDto> mapDtos;
        /// <summary>
        /// Index into mapDtos giving the Proportion used to place the marker.
        /// </summary>
        int placeLevel;
        /// <summary>
        /// The highlighted explore point; markers that contain it while it is incomplete show
        /// ExploreEffect.
        /// </summary>
        int selectExploreId;

        /// <summary>
        /// mapDtos needs an entry at placeLevel, because Reset reads its Proportion.
        /// </summary>
        public void Init(MapControl mapControl, ExploreItem data, GameObject goItem, List<MapDto> mapDtos, int placeLevel, float selectRouteId, int selectExploreId)
        {
            this.mapControl = mapControl;
            this.data = data;
            this.goItem = goItem;
            this.mapDtos = new List<MapDto>();
            this.mapDtos = mapDtos;
            this.placeLevel = placeLevel;
            this.selectExploreId = selectExploreId;
            Reset();
        }

        public void Reset()
        {
            GameObjectRef item = goItem.GetComponent<GameObjectRef>();
            if (data == null) return;
            // A null exploreTogetherDto means a single point, and only exploreDto[0] is used.
            if (data.exploreTogetherDto == null)
            {
                ExploreDto exploreDto = data.exploreDto[0];
                item["Name"].GetComponent<Text>().text = exploreDto.Name;
                item["NameText"].GetComponent<Text>().text = exploreDto.Name;
                Vector2? pos = exploreDto.PosInUnityMapUI.ToVector2();
                if (pos.HasValue)
                {
                    // Position (200,100) with Proportion 0.5 places the marker at (100,50).
                    goItem.transform.localPosition = pos.Value * mapDtos[placeLevel].Proportion;
                }
                item["Name"].SetActive(true);
                item["NameText"].SetActive(true);
                item["NoComplete"].SetActive(!exploreDto.isComplete);
                item["Complete"].SetActive(exploreDto.isComplete);
                item["Together"].gameObject.SetActive(false);
                // The icon key is the numeric type, "_" and the subtype; type 2 with subtype 3
                // gives "In_2_3" and "Out_2_3". The completed icon is set only for ImType, while
                // the NoComplete icon is always set.
                string postfix = ((int)exploreDto.Type).ToString() + "_" + exploreDto.SubType.ToString();
                if (!string.IsNullOrEmpty(postfix))
                {
                    string icon = string.Format("In_{0}", postfix);
                    string iconOut = string.Format("Out_{0}", postfix);
                    if (exploreDto.Type == ExploreType.ImType)
                    {
                        SetIcon(item["Complete"].GetComponent<Image>(), icon);
                    }
                    SetIcon(item["NoComplete"].GetComponent<Image>(), iconOut);
                }
                if (!exploreDto.isComplete && selectExploreId == exploreDto.Id)
                {
                    item["ExploreEffect"].SetActive(true);
                }
                else
                {
                    item["ExploreEffect"].SetActive(false);
                }
            }
            else
            {
                // A cluster shows only its member count, placed at nextPosInUnityMapUI or, when
                // that is empty, at PosInUnityMapUI.
                item["Name"].SetActive(false);
                item["NameText"].SetActive(false);
                item["NoComplete"].SetActive(false);
                item["Complete"].SetActive(false);
                item["Together"].gameObject.SetActive(true);
                item["TogetherNum"].GetComponent<Text>().text = data.exploreDto.Count.ToString();
                string postion = data.exploreTogetherDto.nextPosInUnityMapUI;
                Vector2? pos = (string.IsNullOrEmpty(postion) ? data.exploreTogetherDto.PosInUnityMapUI : postion).ToVector2();
                if (pos.HasValue)
                {
                    goItem.transform.localPosition = pos.Value * mapDtos[placeLevel].Proportion;
                }
                // The cluster glows if any member is the selected explore point and is not yet
                // complete.
                var hasUnSelect = false;
                for (int i = 0; i < data.exploreDto.Count; i++)
                {
                    if (selectExploreId == data.exploreDto[i].Id && !data.exploreDto[i].isComplete)
                    {
                        hasUnSelect = true;
                        break;
                    }
                }
                item["ExploreEffect"].SetActive(hasUnSelect);
            }

            if (data.exploreTogetherDto != null)
            {
                // Zooms to level nextScaleLvl - 1, centring on the selected incomplete member if
                // there is one, or else on the cluster's position. Coordinates are divided by that
                // level's Proportion and passed as "x,y"; (300,120) with Proportion 1.5 gives
                // "200,80".
                EventTriggerListener.Get(goItem).OnClickCallback = (GameObject go) =>
                {
                    int newLv = data.exploreTogetherDto.nextScaleLvl - 1;
                    ExploreDto exploreSelect = null;
                    for (int i = 0; i < data.exploreDto.Count; i++)
                    {
                        if (selectExploreId == data.exploreDto[i].Id && !data.exploreDto[i].isComplete)
                        {
                            exploreSelect = data.exploreDto[i];
                            break;
                        }
                    }

                    if (exploreSelect == null)
                    {
                        string position = data.exploreTogetherDto.nextPosInUnityMapUI;
                        position = string.IsNullOrEmpty(position) ? data.exploreTogetherDto.PosInUnityMapUI : position;
                        var pos = position.ToVector2();
                        position = string.Format("{0},{1}", pos.Value.x / mapDtos[newLv].Proportion, pos.Value.y / mapDtos[newLv].Proportion);
                        mapControl.OnChangeScaleSlerp(newLv, position, PlaceType.Find, null);
                        return;
                    }

                    var posX = exploreSelect.PosInUnityMapUI.ToVector2();
                    string posStr = string.Format("{0},{1}", posX.Value.x / mapDtos[newLv].Proportion, posX.Value.y / mapDtos[newLv].Proportion);
                    mapControl.OnChangeScaleSlerp(newLv, posStr, PlaceType.Find, null);
                };
            }
            else
            {
                // At the current level, the selected incomplete point opens ExploreEventGui, and
                // any other point re-centres the map on its unscaled position and passes the dto
                // on.
                EventTriggerListener.Get(goItem).OnClickCallback = (GameObject go) =>
                {
                    int curlvl = MapService.Instance.curMapLevel;
                    var posX = data.exploreDto[0].PosInUnityMapUI.ToVector2();
                    string posStr = string.Format("{0},{1}", posX.Value.x, posX.Value.y);
                    if (selectExploreId == data.exploreDto[0].Id && !data.exploreDto[0].isComplete)
                    {
                        GuiManager.Instance.Open<ExploreEventGui>(selectExploreId);
                    }
                    else
                    {
                        mapControl.OnChangeScaleSlerp(curlvl, posStr, PlaceType.Find, data.exploreDto[0]);
                    }
                };
            }
        }

        /// <summary>
        /// Loads the icon through ResourceService rather than from the server and sets it when the
        /// load finishes.
        /// </summary>
        public async void SetIcon(Image image, string icon)
        {
            var tex = await ResourceService.Instance.LoadTexture2DAsync(icon);
            image.ChangeImageSprite(tex);
        }
    }
}
