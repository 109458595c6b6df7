/*
 * Comments screen for one place. SetArgs reads the place id from args[0] as an int and hands it to
 * PlaceCommentsInfoView, and the back button closes the screen.
 */
using System.Collections.Generic;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PlaceCommentsGui : BaseGui
    {
        private int placeId;

        TableView tableView;
        private PlaceCommentsInfoView _placeCommentsInfoView;

        private List<PlaceCommentsItemViewModel> comments;

        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();

            this._placeCommentsInfoView = refs["View"].GetComponent<PlaceCommentsInfoView>();

            EventTriggerListener.Get(refs["BackBtn"]).OnClick += Back_OnClick;
        }

        public override void SetArgs()
        {
            base.SetArgs();
            placeId = (int)args[0];
            this._placeCommentsInfoView._PlaceId = placeId;
            // The id is always stored on the view, and also on its PlaceCommentsInfo when that
            // already exists, so it reaches the view whether the info is created before or after.
            if (this._placeCommentsInfoView.PlaceCommentsInfo != null)
            {
                this._placeCommentsInfoView.PlaceCommentsInfo.PlaceId = placeId;
            }
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
