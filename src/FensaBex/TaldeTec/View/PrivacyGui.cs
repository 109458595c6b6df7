/*
 * Privacy policy page with a shared header created asynchronously. Each Open zeroes the size of
 * the first child of "Content", waits two seconds, then gives "Content" that child's height so the
 * scroll area fits the policy text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;

namespace FensaBex.TaldeTec.View
{
    public class PrivacyGui : BaseGui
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
            // The first child is reset to zero size so the height read later comes from a fresh
            // layout of the text.
            GetComponent<GameObjectRef>()["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = Vector2.zero;
            StartCoroutine(SetContentH());

        }

        IEnumerator SetContentH()
        {
            // If the child has not grown within two seconds, "Content" gets whatever height it has
            // at that point.
            yield return new WaitForSeconds(2f);
            var reference = GetComponent<GameObjectRef>();
            var h = reference["Content"].transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.y;
            reference["Content"].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, h);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            // Init does not wait for this; the title and back button appear only once
            // CreateHeaderAsync completes.
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Head"].transform);
            header.Init(this, "隐私政策");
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
