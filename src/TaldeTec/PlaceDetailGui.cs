/*
 * Two screens that pass a place id into a detail view. PlaceDetailGui takes args[0] as either a
 * PlaceDto or a boxed int id and writes it to PlaceDetailInfoView; SetPlaceId can change it later.
 * PublicPlaceDetailGui parses args[0] as an int for PublicPlaceDetailInfoView and shifts its
 * Center object down according to the screen scale.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine.UI;
using UniRx;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using uFrame.Attributes;

namespace TaldeTec
{
    public class PlaceDetailGui : BaseGui
    {
        private Carousel _carousel;
        private PlaceDto _placeDto;

        private Text _intro;
        private Text _rTime;

        private GameObject _tagSeel;

        private GameObject _tagGame;
        private GameObject _chatItems;
        private GameObject _chatItem;

        TableView _tableView;
        private Text _allIntroBtn;

        private GameObject _backBtn;

        private GameObject _upBtn;
        private GameObject _shareBtn;
        private GameObject _arOn;
        private GameObject _chatBtn;
        private GameObject _moreBtn;
        private GameObject _introBtn;
        private RectTransform _centerObj;
        private Vector3 _firstObjPos;
        private InputField _inputField;

        private PlaceDetailInfoView _placeDetailInfoView;

        private string _textIntro;
        private List<PlaceCommentsItemViewModel> _comments;
        private HedgehogTeam.EasyTouch.QuickDrag _quickDrag;
        private GameObject _bottom;
        private float _introHeight;
        private float _deltaIntroHeight;

        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();
            //景点详情View
            this._placeDetailInfoView = refs["View"].GetComponent<PlaceDetailInfoView>();
        }

        ///参数设置
        public override void SetArgs()
        {
            base.SetArgs();
            // The as cast gives null for anything that is not a PlaceDto. That case is unboxed as
            // an int id, so any other type throws InvalidCastException.
            var obj = args[0] as PlaceDto;
            if (args.Length > 0)
            {
                if (obj != null)
                {
                    this._placeDetailInfoView._PlaceId = obj.Id;
                    if (this._placeDetailInfoView.PlaceDetailInfo != null)
                    {
                        this._placeDetailInfoView.PlaceDetailInfo.PlaceId = obj.Id;
                    }
                }
                else
                {
                    int id = (int)args[0];
                    this._placeDetailInfoView._PlaceId = id;
                    if (this._placeDetailInfoView.PlaceDetailInfo != null)
                    {
                        this._placeDetailInfoView.PlaceDetailInfo.PlaceId = id;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike SetArgs, writes only one place: the view's _PlaceId while PlaceDetailInfo is
        /// null, otherwise the info's PlaceId.
        /// </summary>
        public void SetPlaceId(int placeId)
        {
            if (this._placeDetailInfoView.PlaceDetailInfo == null)
            {
                this._placeDetailInfoView._PlaceId = placeId;
            }
            else
            {
                this._placeDetailInfoView.PlaceDetailInfo.PlaceId = placeId;
            }
        }

        public override void Close()
        {
            base.Close();
        }
    }

    public class PublicPlaceDetailGui : BaseGui
    {
        private Text intro;
        private RectTransform textItem;

        private GameObject allIntro;

        private float deltaHeight;

        private RectTransform centerObj;
        private Vector3 firstObjPos;

        public override void Init()
        {
            base.Init();
            var br = this.GetComponent<GameObjectRef>();
            centerObj = br["Center"].GetComponent<RectTransform>();
            // Captured once in Init so every SetArgs offsets from the same position instead of
            // compounding earlier shifts.
            this.firstObjPos = centerObj.anchoredPosition;
        }

        public override void SetArgs()
        {
            base.SetArgs();

            // Going through ToString accepts an int or a numeric string; anything else makes
            // int.Parse throw FormatException.
            var id = int.Parse(args[0].ToString());
            var obj = this.GetComponent<GameObjectRef>()["View"].GetComponent<PublicPlaceDetailInfoView>();

            obj._PublicPlaceId = id;
            // The id goes to the view and, if already created, to its info as well.
            if (obj.PublicPlaceDetailInfo != null)
            {
                obj.PublicPlaceDetailInfo.PublicPlaceId = id;
            }

            // The shift is the absolute value of half of y times (scale - 1), so the object only
            // ever moves down. y = -200 and scale 1.2 give a shift of 20 and a new y of -220,
            // while scale 1 leaves it in place. The z is dropped by the Vector2 property.
            this.centerObj.anchoredPosition =
                new Vector3(this.firstObjPos.x,
                    this.firstObjPos.y - Mathf.Abs(this.firstObjPos.y * (ScreenUtils.ScreenLocalScale - 1f) / 2f), 0f);
        }

        public override void Close()
        {
            base.Close();
        }
    }
}
