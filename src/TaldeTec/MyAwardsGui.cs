/*
 * Lists the user's awards. Init wires the header and subscribes to award-view events, and each
 * SetArgs publishes a refresh request. Each event replaces the list; the first one builds the
 * table and later ones reload it.
 */
using System;
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class MyAwardsGui : BaseGui
    {
        TableView _tableView;
        List<MyAwardItemViewModel> _awards;

        private GameObject _emtyViewGo;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _emtyViewGo = refs["EmtyView"];
            OpenHeader(refs);
            // Disposed along with this panel.
            this.OnEvent<RefreshMyAwardsViewEvent>().Subscribe(RefreshMyAwardsHandle).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            this.Publish(new RefreshMineAwardsEvent());
        }

        /// <summary>
        /// Async void: the header is built once CreateHeaderAsync finishes, after Init has
        /// returned.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.Init(this, "我的奖励", GuiHeader.HeaderType.Type01);
        }

        private void RefreshMyAwardsHandle(RefreshMyAwardsViewEvent evt)
        {
            _awards = evt.Awards;
            // The empty view shows, by scale, only when the list has no awards.
            _emtyViewGo.transform.localScale = _awards.Count == 0 ? Vector3.one : Vector3.zero;
            if (_tableView == null)
            {
                _tableView = GetComponent<GameObjectRef>()["TableView"].GetComponent<TableView>();
                // The callback reads the _awards field when a row is drawn, so rows use the list
                // from the latest event.
                _tableView.SetItemCallBack = (o, i) => { o.GetComponent<AwardItemView>().SetViewModel(_awards[i]); };
                _tableView.InitList(_awards.Count);
                return;
            }

            // The second argument is the reverse of the event's IsAddOverDue flag.
            _tableView.ReLoad(_awards.Count, !evt.IsAddOverDue);
        }
    }
}
