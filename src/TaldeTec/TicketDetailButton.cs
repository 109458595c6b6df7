/*
 * Makes the button's game object open TicketDetailGui when clicked, then fills it from the
 * TicketItemViewModel bound to this view.
 */
namespace TaldeTec
{
    using System;
    using UnityEngine;
    using FensaBex.Common;

    /// <summary>
    /// 用來設定按鈕切換 TicketDetailGui
    /// </summary>
    public class TicketDetailButton : TicketDetailButtonBase
    {

        public override void Awake()
        {
            base.Awake();

            EventTriggerListener.Get(this.gameObject).OnClick += GotoDetail_OnClick;
        }

        private async void GotoDetail_OnClick(GameObject obj)
        {
            // The GUI is awaited before the view model is read, so SetData runs only once
            // OpenAsync has produced the instance.
            var gui = await GuiManager.Instance.OpenAsync<TicketDetailGui>();
            var viewModel = View.ViewModelObject as TicketItemViewModel;

            //把要傳的資料傳給 TicketDetailGui 顯示
            gui.SetData(viewModel.SceneName, viewModel.Price, viewModel.Intro, viewModel.Attention, viewModel.DetailIcon, viewModel.IsOnSell);
        }
    }


}
