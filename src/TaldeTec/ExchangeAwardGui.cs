/*
 * AwardItemView fills one row of an award list from a MyAwardItemViewModel, either as an ordinary
 * award entry or as a toggle button that expands or collapses overdue awards. Clicking an ordinary
 * row opens LuckyBoxGui for box awards, or opens ExchangeAwardGui with the same view model for
 * collect awards that are not past due. ExchangeAwardGui takes that view model as its first
 * argument and shows the award's text, its redemption code and a QR code built from the award type
 * and code. It then asks ShopService whether the code has been used; if so, it marks the award
 * used through CollectExchangeService. That result, or an ExchangeAwardResutlEvent carrying the
 * same item id, switches the screen from the code view to the success view and publishes
 * RefreshMineAwardsEvent.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.Service;
using FensaBex.TaldeTec.View;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class AwardItemView : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Text _name;

        [SerializeField]
        private Text _dateLine;

        [SerializeField]
        private Text _address;

        [SerializeField]
        private Text _useText;

        [SerializeField]
        private Image _useBtnBg;

        /// <summary>
        /// Assigned to the use-button background while the award is past due; otherwise the
        /// material is cleared back to null.
        /// </summary>
        [SerializeField]
        private Material _grayMat;
        
        /// <summary>
        /// _normalView and _btnView are alternatives: SetViewModel shows exactly one of them,
        /// depending on IsButton.
        /// </summary>
        [SerializeField]
        private GameObject _normalView;
        
        [SerializeField]
        private GameObject _btnView;
        [SerializeField]
        private Text _btnText;
        [SerializeField]
        private GameObject _btnArrowGo;
      

        /// <summary>
        /// Stays null until SetViewModel runs; both click handlers return early until then.
        /// </summary>
        private MyAwardItemViewModel _awardItemViewModel;

        void Awake()
        {
            // A box award opens LuckyBoxGui whether or not it is past due, while a collect award
            // opens only when IsPastDue is false. Any other award type ignores the click.
            EventTriggerListener.Get(gameObject).OnClick += delegate(GameObject o)
            {
                if(_awardItemViewModel == null)return;
                if (_awardItemViewModel.AwardType == (int)AwardType.Box)
                {
                    GuiManager.Instance.Open<LuckyBoxGui>();
                }
                else if(_awardItemViewModel.AwardType == (int)AwardType.Collect && !_awardItemViewModel.IsPastDue)
                {
                    GuiManager.Instance.Open<ExchangeAwardGui>(_awardItemViewModel);
                }
            };
            // The toggle view is optional in the prefab, so its click handler is registered only
            // when it is assigned.
            if (_btnView)
            {
                EventTriggerListener.Get(_btnView).OnClick+= delegate(GameObject o)
                {
                    if(_awardItemViewModel == null)return;
                    if (_awardItemViewModel.IsButton)
                    {
                        // Flips the expand state first, so the label, the arrow and the published
                        // IsAdd flag all reflect the new state.
                        _awardItemViewModel.BtnState = !_awardItemViewModel.BtnState;
                        ResetShowOverBtn();
                        uFrameKernel.Instance.Publish(new AddOverDueAwardsEvent(){IsAdd = _awardItemViewModel.BtnState});
                    }
                };
            }
        }

        /// <summary>
        /// All text is set before the first await; only the icon waits on the server load.
        /// </summary>
        public async void SetViewModel(MyAwardItemViewModel vm)
        {
            _awardItemViewModel = vm;
            if (_normalView)
            {
                // Hides a view by setting its scale to zero, so its GameObject stays active.
                _normalView.transform.localScale = vm.IsButton ? Vector3.zero : Vector3.one;
            }
            if (_btnView)
            {
                _btnView.transform.localScale = !vm.IsButton ? Vector3.zero : Vector3.one;
            }

            // A button row refreshes only the toggle label and arrow; the name, date and icon
            // fields are left as they were.
            if (vm.IsButton)
            {
                ResetShowOverBtn();
            }
            else
            {
                if (_name)
                {
                    _name.text = vm.Name;
                }

                if (_useBtnBg)
                {
                    // A null material makes the Image use its default UI material again.
                    _useBtnBg.material = vm.IsPastDue ? _grayMat : null;
                }

                //过期显示
                if (vm.IsPastDue)
                {
                    // A past-due row shows one of two status labels: one if IsUse is true, the
                    // other if the award simply expired. It also shows the date line and address.
                    if (_useText)
                    {
                        _useText.text = vm.IsUse ? "已使用" : "已过期";
                    }

                    if (_dateLine)
                    {
                        _dateLine.text = vm.DateLine;
                        _dateLine.gameObject.SetActive(true);
                    }

                    if (_address)
                    {
                        _address.text = vm.Address;
                    }
                }
                else
                {
                    //没过期显示
                    if (vm.AwardType == (int) AwardType.Box)
                    {
                        // An unexpired box award shows its Intro in the address field and hides
                        // the date line entirely.
                        if (_address)
                        {
                            _address.text = vm.Intro;
                        }

                        if (_useText)
                        {
                            _useText.text = "拆开惊喜";
                        }

                        if (_dateLine)
                        {
                            _dateLine.gameObject.SetActive(false);
                        }
                    }
                    else if (vm.AwardType == (int) AwardType.Collect)
                    {
                        // An unexpired collect award shows the use label, its address and a
                        // visible date line.
                        if (_useText)
                        {
                            _useText.text = "立即使用";
                        }

                        if (_address)
                        {
                            _address.text = vm.Address;
                        }

                        if (_dateLine)
                        {
                            _dateLine.text = vm.DateLine;
                            _dateLine.gameObject.SetActive(true);
                        }
                    }
                }

                // The icon loads only when both an icon name and an icon Image exist. It is
                // resized to native pixels first, so the scale below is relative to the texture's
                // own size.
                if (!string.IsNullOrEmpty(vm.IconName) && _icon)
                {
                    var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(vm.IconName);
                    _icon.ChangeImageSprite(texture);
                    _icon.SetNativeSize();
                    if (vm.AwardType == (int) AwardType.Collect)
                    {
                        // For example, a 200-pixel collect icon ends up 70 pixels wide in the
                        // my-award screen (scale 0.35) and 90 pixels wide elsewhere (scale 0.45).
                        _icon.transform.localScale = Vector3.one * (IsForMyAwardGui ? 0.35f : 0.45f);
                    }
                    else if(vm.AwardType == (int) AwardType.Box)
                    {
                        _icon.transform.localScale = Vector3.one * 1.3f;
                    }
                    else
                    {
                        _icon.transform.localScale = Vector3.one;
                    }
                }
            }
        }

        /// <summary>
        /// Set by whoever creates the row; it changes only the scale of collect-type icons.
        /// </summary>
        public bool IsForMyAwardGui = false;
        private void ResetShowOverBtn()
        {
            // When expanded, the arrow is rotated 180 degrees about z; when collapsed, it is
            // rotated 0 degrees.
            _btnText.text = _awardItemViewModel.BtnState ? "收起" : "查看无效奖励";
            _btnArrowGo.transform.localEulerAngles = (_awardItemViewModel.BtnState ? 180 : 0) * Vector3.forward;
        }
    }

    public delegate void ExchangeAwardResutlCallback(bool isSucceed);

    public class ExchangeAwardGui : BaseGui
    {
        private Image _icon;
        private Image _qrCode;
        private Text _name;
        private Text _dateLine;
        private Text _address;
        private Text _codeAddress;
        private Text _intro;
        private Text _code;
        /// <summary>
        /// Set in SetArgs, and used by ExchangeReusltHandle to ignore results for other awards.
        /// </summary>
        private int _itemId;
        private GameObject _codeView;
        private GameObject _succeedView;

        protected ShopService ShopService;
        protected CollectExchangeService CollectExchangeService;

        public override void Init()
        {
            base.Init();
            // Every named child must exist in the GameObjectRef; otherwise the lookups fail when
            // Init runs.
            var refs = GetComponent<GameObjectRef>();
            _icon = refs["Icon"].GetComponent<Image>();
            _qrCode = refs["QRCode"].GetComponent<Image>();
            _name = refs["Name"].GetComponent<Text>();
            _dateLine = refs["DateLine"].GetComponent<Text>();
            _address = refs["Address"].GetComponent<Text>();
            _code = refs["Code"].GetComponent<Text>();
            _codeAddress = refs["CodeAddress"].GetComponent<Text>();
            _intro = refs["Intro"].GetComponent<Text>();
            _codeView = refs["CodeView"];
            _succeedView = refs["SucceedView"];
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += delegate(GameObject o)
            {
                GuiManager.Instance.Close(this);
            };
            // The subscription is disposed together with this gui, so a closed screen no longer
            // reacts to exchange results.
            OnEvent<ExchangeAwardResutlEvent>().Subscribe(ExchangeReusltHandle).DisposeWith(this);
            ShopService = uFrameKernel.Container.Resolve<ShopService>();
            CollectExchangeService = uFrameKernel.Container.Resolve<CollectExchangeService>();
        }

        public override async void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a MyAwardItemViewModel, or this cast throws.
            var vm = (MyAwardItemViewModel) args[0];
            _itemId = vm.ItemId;

            _name.text = vm.Name;
            _dateLine.text = vm.DateLine;
            _address.text = vm.Address;
            _code.text = string.Format("兑换码：{0}", vm.Code);
            _intro.text = vm.Intro;
            _codeAddress.text = vm.Address;
            // For example, Type 3 and Code "AB12" produce {"type":3,"code":"AB12"}. The type is
            // not quoted, so it is written exactly as its string form.
            string url = "{\"type\":" + vm.Type + ",\"code\":\"" + vm.Code + "\"}";
            // The QR image is generated at 500 by 500 and then sized to those native pixels.
            await CreatQR.CreateClQRCode(_qrCode, url,500,500);
            _qrCode.SetNativeSize();
            if (!string.IsNullOrEmpty(vm.IconName))
            {
                 
                var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(vm.IconName);
                _icon.ChangeImageSprite(texture);
            }

            // The views are reset on every open, so a reused screen starts on the code view until
            // the used check below succeeds.
            _codeView.transform.localScale = Vector3.one;
            _succeedView.transform.localScale = Vector3.zero;
            // A result counts as "already used" only when the response Code is 0 and is_usered is
            // true. Only then is the award marked used, and only a true reply from that call shows
            // success.
            var shopResut =await ShopService.GetShopState<ShopDataDto>(vm.Code);
            if (shopResut.Code == 0 && shopResut.Result.is_usered)
            {
               var result = await CollectExchangeService.SetExchangeAwardUse(vm.Code);
               if (result)
               {
                   ExchangeReusltHandle(new ExchangeAwardResutlEvent()
                   {
                       ItemId = vm.ItemId
                   });
               }
            }
        }

        /// <summary>
        /// Runs both for the pushed event and for the direct call above; when the event is for
        /// this screen's award, the award list is told to refresh.
        /// </summary>
        private void ExchangeReusltHandle(ExchangeAwardResutlEvent evt)
        {
            // Both callers pass an event, and one for a different item id changes nothing.
            if (evt.ItemId != _itemId) return;
            _succeedView.transform.localScale = Vector3.one;
            _codeView.transform.localScale = Vector3.zero;
            
            Publish(new RefreshMineAwardsEvent());
        }
    }
}
