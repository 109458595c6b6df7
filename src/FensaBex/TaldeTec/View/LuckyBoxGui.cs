/*
 * Runs a lucky box draw screen. Init resolves the widgets and services, and SetArgs calls
 * InitData, which totals the user's earlier type-1 box winnings and lays out nine cards in a 3x3
 * grid. Open arms a one-tap gate. Tapping a card draws a prize from the server's box table, capped
 * by the remaining budget. OpenResult then either registers a cash voucher with the shop service
 * and records it, or shows a no-prize result; both paths consume one box, flip the card and swap
 * the grid for the result panel. _curamount, amount and itemid carry the draw between these async
 * steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


namespace FensaBex.TaldeTec.View
{
    public class LuckyBoxGui : BaseGui
    {
        ItemList gambleItemList;
        GameObject head;
        GameObject result;
        GameObject prop;
        GameObject okBtn;

        Image propIcon;
        Text propName;
        Text propTime;
        Text propAdress;

        protected CollectExchangeService CollectExchangeService;
        protected AwardService AwardService;
        protected ShopService ShopService;
        protected LuckyBoxService LuckyBoxService;

        /// <summary>
        /// Holds first the sum of earlier type-1 winnings, and then, in SetProp, the budget left
        /// under the server maximum.
        /// </summary>
        private float _curamount = 0;
        private float amount;
        private int itemid;

        /// <summary>
        /// One-tap gate: set true in Open and cleared by the first card tap.
        /// </summary>
        private bool isClick;

        private Image _iconImage;
        private ImageCacheService ImageCacheService;

        /// <summary>
        /// Formatted with amount: amount 5 gives "Voucher/100-5.png", and a no-prize draw gives
        /// "Voucher/100-0.png".
        /// </summary>
        const string AwardStr = "Voucher/100-{0}.png";

        public override void Init()
        {
            ImageCacheService = uFrameKernel.Container.Resolve<ImageCacheService>();
            GameObjectRef goRef = this.GetComponent<GameObjectRef>();

            head = goRef["Head"];
            prop = goRef["Prop"];
            gambleItemList = goRef["Gamble"].GetComponent<ItemList>();
            propIcon = goRef["PropIcon"].GetComponent<Image>();
            propName = goRef["PropName"].GetComponent<Text>();
            propTime = goRef["PropTime"].GetComponent<Text>();
            propAdress = goRef["PropAdress"].GetComponent<Text>();
            result = goRef["Result"];

            EventTriggerListener.Get(goRef["BackBtn"]).OnClick += BackBtn_OnClick;

            okBtn = goRef["OKBtn"];
            _iconImage = goRef["IconImage"].GetComponent<Image>();

            EventTriggerListener.Get(goRef["OKBtn"]).OnClick += OKBtn_OnClick;
            ShopService = uFrameKernel.Container.Resolve<ShopService>();
            CollectExchangeService = uFrameKernel.Container.Resolve<CollectExchangeService>();
            AwardService = uFrameKernel.Container.Resolve<AwardService>();
            LuckyBoxService = uFrameKernel.Container.Resolve<LuckyBoxService>();
        }
        
        public override void SetArgs()
        {
            base.SetArgs();
            InitData();
        }
        
        public override void Open()
        {
            base.Open();

            // Re-arms the tap gate each time the screen opens.
            isClick = true;
        }

        private async void InitData()
        {
            // Not awaited, so the avatar loads alongside the record fetch below.
            SetUserIcon();

            result.SetActive(false);
            head.SetActive(true);

            _curamount = 0;
            List<UserExchangeItemDto> userExchangeItemDtos = await CollectExchangeService.GetUserTreasureBoxRecords();
            if (userExchangeItemDtos != null && userExchangeItemDtos.Count > 0)
            {
                for (int i = 0; i < userExchangeItemDtos.Count; i++)
                {
                    // Only Type 1 records count toward the amount already won.
                    if (userExchangeItemDtos[i].Type == 1)
                    {
                        _curamount += userExchangeItemDtos[i].Amount;
                    }
                }
            }

            gambleItemList.gameObject.SetActive(true);
            gambleItemList.Reset();
            // Indices 0 to 8 fill the 3x3 grid laid out in OnGamble.
            for (int i = 0; i < 9; i++)
            {
                gambleItemList.Refresh(i, i, OnGamble);
            }
        }

        private async void SetUserIcon()
        {
            var tex=await ImageCacheService.GetUserIcon();
            // The sprite covers the whole texture, with the pivot at its bottom-left corner.
            var sprite = Sprite.Create(tex, new Rect(0, 0, tex.width,tex.height), new Vector2(0, 0));
            _iconImage.overrideSprite = sprite;
            _iconImage.gameObject.SetActive(true);
        }
        
        private void OnGamble(int index, GameObject obj)
        {
            obj.transform.GetChild(0).gameObject.SetActive(true);
            obj.transform.GetChild(1).gameObject.SetActive(false);
            obj.name = index.ToString();
            obj.transform.localRotation = Quaternion.identity;
            EventTriggerListener.Get(obj).OnClick += GambleBtn_OnClick;
            // The column is index % 3 and the row is index / 3, each shifted by -1 and spaced 150
            // apart: index 0 is (-150, -150), index 4 is (0, 0) and index 8 is (150, 150).
            obj.transform.localPosition = new Vector3((index % 3 -1)*150, (index / 3 - 1) * 150, 0);
        }

        private void GambleBtn_OnClick(GameObject obj)
        {
            if (isClick)
            {
                // Hides the card's first child at once, before the server round trips in SetProp
                // finish.
                obj.transform.GetChild(0).gameObject.SetActive(false);
                GetAward(obj);

                isClick = false;
            }
        }

        private void GetAward(GameObject obj)
        {
            SetProp(obj);
        }

        private async void SetProp(GameObject obj)
        {
            itemid = 42;
            amount = 0;

            List<LuckyBoxDto> luckyBoxDtos= await LuckyBoxService.GetLuckyBoxs();
            
            
            
            float moneyMaxAmount = await LuckyBoxService.GetLuckyBoxMaxmoneys();
            // Turns the running total into the budget left: a maximum of 100 with 30 already won
            // leaves 70.
            _curamount = moneyMaxAmount - _curamount;

            float chance = UnityEngine.Random.value;

            int curIndex = 0;

            // Chance values act as cumulative thresholds. Entry i wins when the previous entry's
            // Chance is below the roll and its own is at or above it, and entries worth more than
            // the budget are skipped. With chances 0.5, 0.8 and 1.0 and a roll of 0.7, entry 0
            // fails and entry 1 wins.
            for (int i = 0; i < luckyBoxDtos.Count; i++)
            {
                if (luckyBoxDtos[i].Money > _curamount)
                    continue;

                if (i <= 0)
                {
                    if (luckyBoxDtos[i].Chance >= chance)
                    {
                        curIndex = i;
                        break;
                    }
                    else
                        continue;
                }

                if (luckyBoxDtos[i - 1].Chance < chance && luckyBoxDtos[i].Chance >= chance)
                {
                    curIndex = i;
                    break;
                }
            }

            // If no entry matched, curIndex stays 0 and the first entry is awarded.
            amount = luckyBoxDtos[curIndex].Money;
            itemid = luckyBoxDtos[curIndex].ItemId;

            // A zero amount counts as no prize: the prop panel sits at y 0 and the OK button is
            // hidden.
            SetPropPos(amount != 0);

            await OpenResult(obj);
        }
        private void SetPropPos(bool hadAward)
        {
            prop.transform.localPosition = new Vector3(0, hadAward ? 40 : 0, 0);
            okBtn.SetActive(hadAward);
        }

        private async Task OpenResult(GameObject obj)
        {
            obj.transform.GetChild(0).gameObject.SetActive(false);
            Image image = obj.transform.GetChild(1).GetComponent<Image>();
            // The card and the result panel both load the voucher image for the drawn amount; the
            // card image stays hidden until the flip ends.
            SetIcon(image, string.Format(AwardStr, amount));
            SetIcon(propIcon, string.Format(AwardStr, amount));
            image.gameObject.SetActive(false);

            if (amount != 0)
            {
                // The voucher runs from midnight today to three days from now, at the current time
                // of day.
                ShopDataDto shopDataDto = new ShopDataDto()
                {
                    type = 1,
                    min_money = 0,
                    amount = amount,
                    start = DateTime.Now.Date,
                    end = DateTime.Now.AddDays(3)
                };

                AbpRestResult<ShopDataDto> PostShop =await ShopService.PostShop<ShopDataDto>(shopDataDto);
                // Code 0 means the post succeeded; the returned voucher code and name are copied
                // into the local dto.
                if (PostShop.Code == 0)
                {
                    shopDataDto.code = PostShop.Result.code;
                    shopDataDto.name = PostShop.Result.name;
                    var time = shopDataDto.end.ToString("yyyy-MM-dd");
                    propName.text = amount + "元现金券";
                    propTime.text = string.Format("限{0}前使用" , time);
                    propAdress.text = "兑换点：示例商店";
                    SetIcon(propIcon, string.Format(AwardStr, amount));

                    UserExchangeItemDto dto = new UserExchangeItemDto()
                    {
                        ItemId = itemid,
                        Type = shopDataDto.type,
                        AwardType = AwardType.TreasureBox,
                        MinOder = shopDataDto.min_money,
                        Name = amount + "元现金券",
                        Amount = shopDataDto.amount,
                        StartTime = shopDataDto.start,
                        EndTime = shopDataDto.end,
                        Code = shopDataDto.code,
                    };
                    // Records the voucher and then consumes one box, awaiting each before the card
                    // flips.
                    await CollectExchangeService.RecordExchangeItemToAward(dto);

                    await AwardService.UseTreasureBox(1);
                    // The card image scale differs between a prize (0.18) and no prize (0.39).
                    image.transform.localScale = Vector3.one * 0.18f;
                    RotateIcon(obj, () =>
                    {
                        propIcon.transform.localScale = Vector3.one * 0.6f;
                        image.gameObject.SetActive(true);
                        StartCoroutine(OpenResultObj(true));
                    });
                }
                else
                {
                    // On failure no box is consumed and the tap gate stays closed, so no card can
                    // be picked until the screen is opened again.
                    Toast.Instance.ShowMessage("网络连接失败");
                }
            }
            else
            {
                await AwardService.UseTreasureBox(1);
                image.transform.localScale = Vector3.one * 0.39f;
                RotateIcon(obj, async () =>
                {
                    image.gameObject.SetActive(true);
                    propIcon.transform.localScale = Vector3.one;
                    propName.text = "谢谢参与";
                    propTime.text = "";
                    propAdress.text = "";
                    await StartCoroutine(OpenResultObj(false));
                });
            }
        }

        private void RotateIcon(GameObject iconGo, Action callback)
        {
            // DOTween.Clear kills every active tween, not only this card's.
            DOTween.Clear();
            AudioManager.Instance.PlayAudio("flip",true);

            // Three yoyo loops of 0.5 s turn the card to -180, back, then to -180 again, so it
            // ends turned after 1.5 s, and then the callback runs.
            iconGo.transform.DOLocalRotate(new Vector3(0, -180, 0), 0.5f)
                .SetLoops(3,LoopType.Yoyo)
                .onComplete = () =>
                {
                    if (callback != null)
                        callback();
                };
        }

        /// <summary>
        /// Stops the flip sound and plays the award sound only for a prize. After one second it
        /// swaps the head and grid for the result panel.
        /// </summary>
        private IEnumerator OpenResultObj(bool hasAward)
        {
            AudioManager.Instance.StopAudio("flip");
            if  (hasAward)
                AudioManager.Instance.PlayAudio("lottery_award");

            yield return new WaitForSeconds(1f);
            result.SetActive(true);
            head.SetActive(false);
            gambleItemList.gameObject.SetActive(false);
        }

        private void BackBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
        private void OKBtn_OnClick(GameObject obj)
        {
            // If MyAwardsGui is found this screen just closes; otherwise it opens MyAwardsGui and
            // this screen stays open.
            if(GuiManager.Instance.GetGui("MyAwardsGui") != null)
            {
                GuiManager.Instance.Close(this);
            }
            else
            {
                GuiManager.Instance.Open<MyAwardsGui>();
            }
        }

        public async void SetIcon(Image image, string icon)
        {
            // Loads the texture from the server through ImageCacheService and resizes the image to
            // it, unlike SetABIcon, which loads through ResourceService and keeps the image size.
            var t2d = await ImageCacheService.Instance.LoadTexture2DFromServer(icon);
            UnityUtils.ChangeImageSprite(image, t2d);
            image.SetNativeSize();
        }
        public async void SetABIcon(Image image, string icon)
        {
            var t2d = await ResourceService.Instance.LoadTexture2DAsync(icon);
            UnityUtils.ChangeImageSprite(image, t2d);
        }
    }
}
