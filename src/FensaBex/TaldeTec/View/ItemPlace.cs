/*
 * Configures one map marker from a PlaceItem and wires its tap to the map. Init stores the
 * MapControl, data, marker object and scale, then calls Reset, which looks up the marker's named
 * children through GameObjectRef. Reset takes one of three paths: a grouped marker that shows a
 * count, a lucky box, or a regular place with grade-dependent status icons and a name frame. Each
 * path places the marker at its map UI position times scale. Reset then replaces the click
 * callback so that a tap zooms the map through OnChangeScaleSlerp, and it can be called again to
 * redraw from the stored fields.
 */
using System;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ItemPlace : ItemPointStateBase
    {
        private MapControl mapControl;
        private PlaceItem data;
        private GameObject goItem;
        /// <summary>
        /// Multiplier applied to every map UI position before it becomes the marker's local
        /// position.
        /// </summary>
        private float scale;

        public void Init(MapControl mapControl, PlaceItem data, GameObject goItem, float scale)
        {
            this.mapControl = mapControl;
            this.data = data;
            this.goItem = goItem;
            this.scale = scale;
            // Reset reads the fields just set, so Init must assign them first.
            Reset();
        }

        public void Reset()
        {
            // These lookups run before the null-data check, so goItem must be set even when data
            // is null.
            GameObjectRef goRef= goItem.GetComponent<GameObjectRef>();
            GameObject goName = goRef["Name"];
            GameObject goNameText = goRef["NameText"];
            GameObject goNoComplete = goRef["NoComplete"];
            GameObject goComplete = goRef["Complete"];
            GameObject goPlaceNoComplete = goRef["PlaceNoComplete"];
            GameObject goPlaceComplete = goRef["PlaceComplete"];
            GameObject goTogther = goRef["Together"];
            GameObject goTogtherNum = goRef["TogetherNum"];
            GameObject goFrame = goRef["FrameName"];    
            GameObject goFrame1 = goRef["FrameName1"];    
            
            
            // With no data the marker keeps its previous visuals and click callback.
            if (data == null)
                return;
            if (data.placeTogetherDto != null)//组合点位
            {
                goNoComplete.SetActive(false);
                goComplete.SetActive(false);
                goPlaceNoComplete.SetActive(false);
                goPlaceComplete.SetActive(false);
                goTogther.gameObject.SetActive(true);
                // The badge shows how many places the group holds, taken from the size of the
                // placeDto list.
                goTogtherNum.GetComponent<Text>().text =  data.placeDto.Count.ToString();
                
                //从服务器的动画计算中取下一级的坐标值
                var  pos = data.placeTogetherDto.nextPosInUnityMapUI;
                // Uses the next-level position when present, otherwise the group's own position.
                var up = UnityUtils.ToVector2(String.IsNullOrEmpty(pos) ? data.placeTogetherDto.PosInUnityMapUI : pos);
                
                
                // ToVector2 returns a nullable; when it yields null the marker stays where it was.
                if (up != null)
                {
                    // For example, a UI position of (100, 40) with scale 2 puts the marker at
                    // (200, 80, 0).
                    goItem.transform.localPosition = (Vector3)(up.Value * scale);
                }
                goName.GetComponent<Text>().text = data.placeTogetherDto.Name;
                goNameText.GetComponent<Text>().text = data.placeTogetherDto.Name;
            }
            else//普通点位，幸运宝藏、营业中、未营业
            {
                // A single marker reads only the first entry, so placeDto must hold at least one.
                var placeDto=data.placeDto[0];
                goTogther.SetActive(false);
                if (placeDto.IsLuckyBox)//幸运宝藏
                {
                    // The first sibling is drawn first in Unity UI, so lucky boxes sit beneath the
                    // other markers.
                    transform.SetAsFirstSibling();
                    goPlaceNoComplete.SetActive(false);
                    goPlaceComplete.SetActive(false);
                    // SetIcon is not awaited: the textures swap in later, and these two are
                    // resized to their native size.
                    SetIcon(goNoComplete.GetComponent<Image>(), "LuckyBoxNoComplete",true);
                    SetIcon(goComplete.GetComponent<Image>(), "LuckyBoxComplete",true);

                    if (!placeDto.IsComplete)
                    {
                        var ani = goNoComplete.GetComponent<TreasureBoxAniCtr>();
                        if (ani != null)
                            ani.IsPlay = true;
                    }

                    goNoComplete.SetActive(!placeDto.IsComplete);
                    goComplete.SetActive(placeDto.IsComplete);
                    goName.SetActive(false);
                    goNameText.SetActive(false);
                    goFrame.SetActive(false);
                    goFrame1.SetActive(false);

                    // The place status icons are hidden here but are still recentred to x 0, y 0,
                    // with z kept.
                    Transform tran = goPlaceNoComplete.transform;
                    tran.localPosition = new Vector3(0, 0,tran.localPosition.z);
                    tran = goPlaceComplete.transform;
                    tran.localPosition = new Vector3(0, 0, tran.localPosition.z);
                }
                else
                {
                    goNoComplete.SetActive(false);
                    goComplete.SetActive(false);
                    SetIcon(goPlaceComplete.GetComponent<Image>(), "InScreen");
                    SetIcon(goPlaceNoComplete.GetComponent<Image>(), "OutScreen");
                    // A grade of 0 or below hides both status icons; otherwise IsComplete picks
                    // one.
                    if (GetPlaceGrade(placeDto))//点位级别，未完成，已完成
                    {
                        goPlaceNoComplete.SetActive(!placeDto.IsComplete);
                        goPlaceComplete.SetActive(placeDto.IsComplete);
                    }
                    else
                    {
                        goPlaceNoComplete.SetActive(false);
                        goPlaceComplete.SetActive(false);
                    }

                    goName.SetActive(true);
                    goNameText.SetActive(true);
                    goName.GetComponent<Text>().text = placeDto.Name;
                    goNameText.GetComponent<Text>().text = placeDto.Name;
                    
                    //取得点位名的显示画框
                    goFrame.gameObject.SetActive(true);
                    goFrame1.gameObject.SetActive(true);
                    // Names containing this substring get the alternate frame art and lower
                    // offsets: the name at y -3 and the icons at y 8, instead of 0 and 15.
                    if (placeDto.Name.IndexOf("日光岩顶")==-1)
                    {
                        SetIcon(goFrame.GetComponent<Image>(), "FraneName");
                        SetIcon(goFrame1.GetComponent<Image>(), "FraneName1");

                        Transform tran = goName.transform;
                        goName.transform.localPosition = new Vector3(tran.localPosition.x, 0,tran.localPosition.z);
                        goPlaceNoComplete.transform.localPosition = new Vector3(goPlaceNoComplete.transform.localPosition.x, 15,goPlaceNoComplete.transform.localPosition.z);
                        goPlaceComplete.transform.localPosition = new Vector3(goPlaceComplete.transform.localPosition.x, 15, goPlaceComplete.transform.localPosition.z);

                    }
                    else
                    {
                        SetIcon(goFrame.GetComponent<Image>(), "FraneNameOther");
                        SetIcon(goFrame1.GetComponent<Image>(), "FraneNameOther1");

                        Transform tran = goName.transform;
                        goName.transform.localPosition = new Vector3(tran.localPosition.x, -3,tran.localPosition.z);
                        goPlaceNoComplete.transform.localPosition = new Vector3(goPlaceNoComplete.transform.localPosition.x, 8,goPlaceNoComplete.transform.localPosition.z);
                        goPlaceComplete.transform.localPosition = new Vector3(goPlaceComplete.transform.localPosition.x, 8, goPlaceComplete.transform.localPosition.z);
                    }
                   
                }

                var vct = UnityUtils.ToVector2(placeDto.PosInUnityMapUI);
                if (vct != null)
                {
                    goItem.transform.localPosition = (Vector3)(vct.Value * scale);
                }
            }

            // The explore effect is hidden on every reset that has data.
            goRef["ExploreEffect"].SetActive(false);
           
            if (data.placeTogetherDto != null)//组合点位
            {
                // Assigning rather than adding replaces any earlier callback, so repeated Reset
                // calls do not stack handlers.
                EventTriggerListener.Get(goItem).OnClickCallback = (go) =>
                {
                    var levle = data.placeTogetherDto.nextScaleLvl;
                    var pos = data.placeTogetherDto.nextPosInUnityMapUI;
                    var poss = String.IsNullOrEmpty(pos) ? data.placeTogetherDto.PosInUnityMapUI : pos;
                    // Passes nextScaleLvl minus one as the level, the same next-or-own position
                    // used for placement, and no place.
                    mapControl.OnChangeScaleSlerp(levle - 1, poss,PlaceType.Place, null);
                };
            }
            else
            {
                EventTriggerListener.Get(goItem).OnClickCallback = (go) =>
                {
                    // Keeps the current map level and centres on the place, passing its dto to
                    // OnChangeScaleSlerp.
                    var level = MapService.Instance.curMapLevel;
                    mapControl.OnChangeScaleSlerp(level, data.placeDto[0].PosInUnityMapUI, PlaceType.Place, data.placeDto[0]);
                };
            }
        }
        
        /// <summary>
        /// True only when PlaceGrade is positive.
        /// </summary>
        private bool GetPlaceGrade(PlaceDto placeDto)
        {
            if (placeDto.PlaceGrade<=0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Loads the named texture through ResourceService, swaps it onto the image and can size
        /// the image to it; callers do not wait for it.
        /// </summary>
        public async void SetIcon(Image image, string icon, bool isSetNativeSize = false)
        {
            var t2d = await ResourceService.Instance.LoadTexture2DAsync(icon);
            UnityUtils.ChangeImageSprite(image, t2d);
            if (isSetNativeSize)
            {
                image.SetNativeSize();
            }
        }
    }
}
