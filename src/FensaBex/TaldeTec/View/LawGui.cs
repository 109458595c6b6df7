/*
 * Terms-of-use page with a shared header created asynchronously. Each Open zeroes the size of the
 * first child of "Content", waits two seconds, then gives "Content" that child's height so the
 * scroll area fits the text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace FensaBex.TaldeTec.View
{
    public class LawGui : BaseGui
    {


        public override void Init()
        {
            base.Init();

            GameObjectRef reference = GetComponent<GameObjectRef>();

            OpenHeader(reference);
        }

        public override void Open()
        {
            base.Open();
            // The first child of "Content" is reset to zero size on each Open, so the height read
            // two seconds later comes from a fresh layout.
            GetComponent<GameObjectRef>()["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = Vector2.zero;
            StartCoroutine(SetContentH());

        }

        IEnumerator SetContentH()
        {
            // Two seconds is given for the child to grow before its height is copied; if it has
            // not, "Content" gets the smaller height.
            yield return new WaitForSeconds(2f);
            var reference = GetComponent<GameObjectRef>();
            var h = reference["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
            reference["Content"].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, h);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            // Init does not wait for this; the header gets its title and back button only once
            // CreateHeaderAsync completes.
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Head"].transform);
            header.Init(this, "用户协议");
            header.HasBackBtn = true;
        }


        public override void Close()
        {
            base.Close();
        }

        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        
    }
}
