/*
 * Drives a shop-item exchange panel: Init binds named child objects and button handlers, then
 * SetArgs fills them from a SellItemViewModel and loads the icon. The exchange button publishes an
 * ExchangeShopItemEvent only while the mask is hidden and no request is pending. The event's
 * callback clears the pending flag. Init must run before SetArgs, which writes to the fields Init
 * assigns.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec {
    public class ExchangeItemGui : BaseGui {
        private Text _name = null;
        private Text _grade = null;
        private Text _dateLine = null;
        private Image _icon = null;
        private GameObject _maskGo = null;
        private int _itemId = 0;
        /// <summary>
        /// Set on an exchange click and cleared by the event callback, so repeated clicks send no
        /// extra requests.
        /// </summary>
        private bool _isExchange;

        public override void Init() {
            base.Init();
            var go = this.GetComponent<GameObjectRef>();
            _name = go["Name"].GetComponent<Text>();
            _grade = go["Grade"].GetComponent<Text>();
            _dateLine = go["DateLine"].GetComponent<Text>();
            _icon = go["Icon"].GetComponent<Image>();
            _maskGo = go["Mask"];
            EventTriggerListener.Get(go["BackBtn"]).OnClick += delegate { GuiManager.Instance.Close(this); };
            EventTriggerListener.Get(go["RuleBtn"]).OnClick += delegate { GuiManager.Instance.Open<GradeRulesGui>(); };
            EventTriggerListener.Get(go["ExchangeBtn"]).OnClick += delegate {
                // A zero mask scale means the last model allowed the exchange.
                if (_maskGo.transform.localScale == Vector3.zero && !_isExchange) {
                    _isExchange = true;
                    Publish(new ExchangeShopItemEvent {
                        ItemId = _itemId,
                        Callback = b => { _isExchange = false; }
                    });
                }
            };
        }

        public override async void SetArgs() {
            base.SetArgs();
            var model = (SellItemViewModel) args[0];
            // A zero scale hides the mask and enables exchanging; a unit scale shows it and blocks
            // clicks.
            _maskGo.transform.localScale = model.IsCanExchange ? Vector3.zero : Vector3.one;
            _itemId = model.ItemId;
            _name.text = model.Name;
            _grade.text = model.Grade.ToString();
            _dateLine.text = $"兑换后{model.DateLine}天内有效";
            // Without an icon name, the image keeps its current sprite.
            if (!string.IsNullOrEmpty(model.IconName)) {
                var icon = _icon;
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(model.IconName);
                UnityUtils.ChangeImageSprite(icon, texture);
            }
            _isExchange = false;
        }
    }
}
