/*
 * Shows one of three prebuilt note panels, chosen by a title string passed as the first open
 * argument. Init maps each title to its panel object and builds the header. SetArgs scrolls the
 * content back to the top, hides the panel shown before and activates the one whose title matches
 * args[0].
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using FensaBex.Common;
namespace TaldeTec
{
    public class RecommendNoteGui : BaseGui
    {
        [SerializeField]
        private Texture2D[] _noteTexs;

        Dictionary<string, GameObject> _imageRelationship = new Dictionary<string, GameObject>();

        private GameObject _lastChooseNote;

        private RectTransform _content;
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            _content = refs["Content"].GetComponent<RectTransform>();
            OpenHeader(refs);
            _imageRelationship.Add("游日光岩指南（上）", refs["Note01"]);
            _imageRelationship.Add("游日光岩指南（下）", refs["Note02"]);
            _imageRelationship.Add("走近摩崖石刻", refs["Note03"]);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            _content.anchoredPosition = Vector2.zero;
            if (_lastChooseNote != null)
            {
                _lastChooseNote.SetActive(false);
            }
            
            // The dictionary indexer throws KeyNotFoundException when args[0] matches none of the
            // three titles, and _lastChooseNote then still holds the earlier panel, already
            // hidden.
            _lastChooseNote = _imageRelationship[args[0].ToString()];
            _lastChooseNote.SetActive(true);

        }

        private async void OpenHeader(FensaBex.TaldeTec.View.GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            header.Init(this, "推荐详情", GuiHeader.HeaderType.Type01);
        }
    }
}
