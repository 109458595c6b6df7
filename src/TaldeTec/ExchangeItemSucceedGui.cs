/*
 * Fills the screen shown after an item exchange. Init looks up the text and image widgets by name
 * and wires two buttons, and SetArgs then fills those widgets from an ItemDto and a ShopDataDto
 * passed in args. SetArgs also builds a MyAwardItemViewModel from the same data plus the shop's
 * code, and the Use button passes that model to ExchangeAwardGui. Init must run before SetArgs,
 * because SetArgs writes to the widgets that Init cached.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using uFrame.MVVM;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ExchangeItemSucceedGui : BaseGui
    {
        private Text _name;
        private Text _dateLine;
        private Text _address;
        private Text _intro;
        private Image _icon;
        private MyAwardItemViewModel _awardItemViewModel;


        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            _name = refs["Name"].GetComponent<Text>();
            _dateLine = refs["DateLine"].GetComponent<Text>();
            _address = refs["Address"].GetComponent<Text>();
            _intro = refs["Intro"].GetComponent<Text>();
            _icon = refs["Icon"].GetComponent<Image>();

            // The lambda reads _awardItemViewModel when the button is clicked, not when it is
            // wired, so it gets whatever SetArgs stored last.
            EventTriggerListener.Get(refs["UseBtn"]).OnClick += o =>
            {
                GuiManager.Instance.Open<ExchangeAwardGui>(_awardItemViewModel);
            };
            EventTriggerListener.Get(refs["MyAwardsBtn"]).OnClick += o =>
            {
                GuiManager.Instance.Open<MyAwardsGui>();
            };
        }

        public override async void SetArgs()
        {
            base.SetArgs();
            // args must hold an ItemDto at index 0 and a ShopDataDto at index 1; any other type
            // makes the cast throw an InvalidCastException.
            var item = (ItemDto)args[0];
            var shopData = (ShopDataDto)args[1];
            _name.text = item.Name;
            
            var iconUrl = item.IconName;
            _address.text = $"兑换点：" + item.Address;
            _intro.text = item.Intro;
            // Year, month and day are inserted without zero padding, so month 3 and day 5 appear
            // as 3 and 5.
            _dateLine.text = $"限{shopData.end.Year}-{shopData.end.Month}-{shopData.end.Day}前使用";

            // The icon loads only when IconName is set. The await suspends SetArgs, so the view
            // model below is built only after the texture arrives.
            if (!string.IsNullOrEmpty(iconUrl))
            {
                var image = _icon;
                var tex = await ImageCacheService.Instance.LoadTexture2DFromServer(iconUrl);
                UnityUtils.ChangeImageSprite(image, tex);
            }

           
            _awardItemViewModel = MVVMKernelExtensions.CreateViewModel<MyAwardItemViewModel>();
            _awardItemViewModel.ItemId = item.Id;
            _awardItemViewModel.Type = (int) item.Type;
            _awardItemViewModel.Name = item.Name;
            _awardItemViewModel.IconName = item.IconName;
            _awardItemViewModel.Address = $"兑换点：" + item.Address;
            _awardItemViewModel.Intro = item.Intro;
            // DateLine copies the formatted label text, not the raw end date.
            _awardItemViewModel.DateLine = _dateLine.text;
            _awardItemViewModel.Code = shopData.code;

        }

        /// <summary>
        /// async void means Init does not wait here, so the header can finish building after Init
        /// has returned.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.Init(this, "兑换成功", GuiHeader.HeaderType.Type01);
        }
    }
}
