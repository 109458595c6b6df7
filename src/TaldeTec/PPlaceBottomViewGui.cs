/*
 * PPlaceBottomViewGui is a bottom panel that lists places sorted by distance in a TableView and
 * publishes the id of the row the user taps. SetRuleAsync decides the source from a PlaceType.
 * Location loads every place through PlaceService. Toilet, Traffic and CulturalCenter build a tab
 * list and load public places of the matching type. Init must run first, because it wires both
 * tables and the tab ItemList. OnItemCallBack and OnClickBack serve both tables and choose between
 * the public-place list and the place list by whether _ruleDatas is null. That null check must
 * match the list most recently loaded.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.Service;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;

namespace TaldeTec
{
    public class PPlaceBottomViewGui : BaseGui
    {
        
        GameObject _trafficline;
        GameObject _hadRule;
        GameObject _rule;
        /// <summary>
        /// Holds one tab label per RuleData entry, and is filled through OnPublicPlaceRuleItem.
        /// </summary>
        ItemList _itemlistBtns;
      
        List<PublicPlaceData> _publicPlaceDatas;
        List<PlaceData> _placeDatas;
        TableView _tableViewHadRule;
        TableView _tableView;
        
        GameObjectRef refs;
        List<RuleData> _ruleDatas;
        /// <summary>
        /// True when there is at most one tab. It selects _rule with _tableView; otherwise _hadRule
        /// with _tableViewHadRule is used.
        /// </summary>
        bool isRule = false;
        /// <summary>
        /// Multiplied by ScreenUtils.ScreenLocalScale; a scale of 0.5, for example, gives each
        /// table a height of 569.5.
        /// </summary>
        private float FullScreenStateHightOther = 1139;

        public override void Init()
        {
            base.Init();
            // Because of the refs check, the wiring runs only once, so calling Init again does not
            // register the table callbacks a second time.
            if (refs == null)
            {
                refs = GetComponent<GameObjectRef>();
                _hadRule = refs["HadRule"];
                _rule = refs["Rule"];
                _trafficline = refs["Trafficline"];
                _itemlistBtns = refs["btns"].GetComponent<ItemList>();
                _tableViewHadRule = refs["TableViewHadRule"].GetComponent<TableView>();
                _tableViewHadRule.transform.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, FullScreenStateHightOther*ScreenUtils.ScreenLocalScale);
                _tableViewHadRule.SetItemCallBack += OnItemCallBack;
                _tableViewHadRule.SetOnClickBack += OnClickBack;
                _tableViewHadRule.InitList();
                _tableView = refs["TableView"].GetComponent<TableView>();
                _tableView.transform.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, FullScreenStateHightOther*ScreenUtils.ScreenLocalScale);
                _tableView.SetItemCallBack += OnItemCallBack;
                _tableView.SetOnClickBack += OnClickBack;
                _tableView.InitList();
                // The dropdown button only publishes PublicPlaceHideEvent; it does not close this
                // gui itself.
                refs["DropdownBtn"].GetComponent<UIOnClick>().OnClick += () =>
                {
                    Publish(new PublicPlaceHideEvent());
                };
            }
        }

        /// <summary>
        /// An unlisted PlaceType returns before any state changes, so the previous list and tabs
        /// stay on screen.
        /// </summary>
        public void SetRuleAsync(PlaceType placeType)
        {
            switch (placeType)
            {
                case PlaceType.Location:
                    _ruleDatas = null;
                    break;
                case PlaceType.Toilet:
                    _ruleDatas = new List<RuleData>() {new RuleData(PublicPlaceType.Toilet, "公厕")};
                    break;
                case PlaceType.Traffic:
                    _ruleDatas = new List<RuleData>() {new RuleData(PublicPlaceType.Door, "交通")};
                    break;
                case PlaceType.CulturalCenter:
                    _ruleDatas = new List<RuleData>() {new RuleData(PublicPlaceType.Center, "文化站")};
                    break;
                default:
                    return;
            }
            // For example, Toilet builds a single entry, so Count is 1 and isRule is true.
            // Location leaves the list null, which also gives true. Only two or more tabs would
            // pick the other table.
            isRule = _ruleDatas == null || _ruleDatas.Count <= 1;
            _hadRule.SetActive(!isRule);
            _rule.SetActive(isRule);
            
            // The tab list is reset before it is refilled, so no tabs are left over from the
            // previous type. Afterwards the first tab's type is loaded by default.
            _itemlistBtns.Reset();
           
            if (_ruleDatas != null)
            {
                for(int i= 0;i < _ruleDatas.Count; ++i)
                {
                    _itemlistBtns.Refresh(i, i, OnPublicPlaceRuleItem, true);
                }
                //默认设置第一个
                SetPublicPlace(_ruleDatas[0].index);
            }
            else
            {
                SetPlace();
            }
        }

        /// <summary>
        /// Tabs are laid out 140 units apart along x, so index 2 sits at 280. Clicking a tab slides
        /// the underline to it over 0.4 seconds and loads that tab's type; the first tab also sets
        /// the underline's starting position.
        /// </summary>
        void OnPublicPlaceRuleItem(int index, GameObject goItem)
        {
            RuleData data = _ruleDatas[index];
            goItem.GetComponent<Text>().text = data.data;
            goItem.transform.localPosition = new Vector3(index * 140, 0, 0);
            EventTriggerListener.Get(goItem).OnClickCallback = delegate(GameObject go)
            {
                _trafficline.transform.DOMoveX(goItem.transform.position.x, 0.4f);
                SetPublicPlace(data.index);
            };

            if (index == 0)
            {
                _trafficline.transform.DOMoveX(goItem.transform.position.x, 0.4f);
            }
            
            goItem.SetActive(true);
        }
        
       
        
        /// <summary>
        /// When the service returns null, the method stops with an empty list, and neither table is
        /// reloaded.
        /// </summary>
        public async void SetPlace()
        {
            _placeDatas = new List<PlaceData>();
            List<PlaceDto> placelist = await PlaceService.Instance.GetAllPlaces();
            if (placelist == null)
                return;
            for (int i = 0; i < placelist.Count; i++)
            {
                PlaceData data = new PlaceData();
                data.index = i;
                data.name = placelist[i].Name;
                data.address = placelist[i].ARDetailsImageName;
                data.placeDto = placelist[i];
                data.dis = MapService.Instance.DistanceLocation(1, placelist[i].PosInUnityMapUI);
                _placeDatas.Add(data);
            }

            for (var i = 0; i < _placeDatas.Count; i++)
            {
                float remix = -1;
                remix = MapService.Instance.DistanceLocation(1, _placeDatas[i].placeDto.PosInUnityMapUI);
                _placeDatas[i].dis = remix;
            }
            
            // The sort is ascending by distance, so 120, 45 and -1 become -1, 45, 120. Entries at
            // -1, which are shown without a distance, come first.
            _placeDatas.Sort((PlaceData x, PlaceData y) => { return x.dis.CompareTo(y.dis); });
            // The table reloaded here is the one chosen by isRule, which SetRuleAsync sets before
            // this method is called.
            if (!isRule)
                _tableViewHadRule.ReLoad(_placeDatas.Count);
            else
                _tableView.ReLoad(_placeDatas.Count);
        }
       

        /// <summary>
        /// This follows the same build, sort and reload steps as SetPlace, but uses public places
        /// of a single type, with their Address values.
        /// </summary>
        public async void SetPublicPlace(PublicPlaceType publicPlaceType)
        {
            _publicPlaceDatas = new List<PublicPlaceData>();
            List<PublicPlaceDto> publicPlaceList = await PublicPlaceService.Instance.GetPublicPlacesByType((int)publicPlaceType);
            for (int i = 0; i < publicPlaceList.Count; i++)
            {
                PublicPlaceData data = new PublicPlaceData();
                data.index = i;
                data.name = publicPlaceList[i].Name;
                data.address = publicPlaceList[i].Address;
                data.publicPlaceDto = publicPlaceList[i];
                 data.dis = MapService.Instance.DistanceLocation(1, publicPlaceList[i].PosInUnityMapUI);
                
                _publicPlaceDatas.Add(data);
            }

            for (var i = 0; i < _publicPlaceDatas.Count; i++)
            {
                _publicPlaceDatas[i].dis = MapService.Instance.DistanceLocation(1, _publicPlaceDatas[i].publicPlaceDto.PosInUnityMapUI);
            }

            _publicPlaceDatas.Sort((PublicPlaceData x, PublicPlaceData y) => { return x.dis.CompareTo(y.dis); });
            if(!isRule)
                _tableViewHadRule.ReLoad(_publicPlaceDatas.Count);
            else
                _tableView.ReLoad(_publicPlaceDatas.Count);
        }

       
        /// <summary>
        /// A public-place row with a distance of 45 and address "X" reads "45米|X"; at -1 it shows
        /// only the address. A place row shows "45米", or empty text at -1.
        /// </summary>
        private void OnItemCallBack(GameObject obj, int index)
        {
            if (_ruleDatas != null)
            {
                obj.transform.Find("ScenicSpot").GetComponent<Text>().text =  _publicPlaceDatas[index].name ;
                float dis = _publicPlaceDatas[index].dis;
                if (dis != -1)
                {
                    obj.transform.Find("distance").GetComponent<Text>().text = string.Format("{0}米|{1}",dis,_publicPlaceDatas[index].address);
                }
                else
                {
                    obj.transform.Find("distance").GetComponent<Text>().text =  string.Format("{0}",_publicPlaceDatas[index].address);
                }
            }
            else
            {
                obj.transform.Find("ScenicSpot").GetComponent<Text>().text = _placeDatas[index].name;
                float dis = _placeDatas[index].dis;
                if (dis != -1)
                {
                    obj.transform.Find("distance").GetComponent<Text>().text = string.Format("{0}米", dis);
                }
                else
                {
                    obj.transform.Find("distance").GetComponent<Text>().text = "";
                }
            }
            
          
        }

        /// <summary>
        /// The index is a position in the sorted list, so the published id is the one matching the
        /// row drawn by OnItemCallBack.
        /// </summary>
        private void OnClickBack(GameObject obj, int index)
        {
            if (_ruleDatas != null)
            {
                Publish(new ClickPublicPlaceEvent()
                {
                    PublicPlaceId = _publicPlaceDatas[index].publicPlaceDto.Id
                });
            }
            else
            {
                Publish(new ClickPlaceEvent()
                {
                    PlaceId = _placeDatas[index].placeDto.Id
                });

            }
        }
      
        
    }
    /// <summary>
    /// Pairs a PublicPlaceType with the label shown on its tab.
    /// </summary>
    public class RuleData
    {
        public PublicPlaceType index;
        public string data;
        
        public RuleData(PublicPlaceType index,string data)
        {
            this.index = index;
            this.data = data;
        }
    }
    /// <summary>
    /// A row model for one public place; dis is its map distance, and -1 means no distance is
    /// displayed.
    /// </summary>
    public class PublicPlaceData
    {
        public int index;
        public float dis;
        public string address;
        public string name;
        public PublicPlaceDto publicPlaceDto;
    }

    public class PlaceData
    {
        public int index;
         public float dis;
        public string address;
        
        public string name;
        public PlaceDto placeDto;
    }
}
