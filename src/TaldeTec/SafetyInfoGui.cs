/*
 * Screen that, on Init, creates a shared header under its "Header" object and initialises it with
 * itself, a fixed title and header Type01. The header appears after Init returns because
 * OpenHeader is async void.
 */
namespace TaldeTec
{
    using FensaBex.TaldeTec.View;
    using FensaBex.Common;
    using UnityEngine;
    using DG.Tweening;
    using FensaBex.TaldeTec;

    public class SafetyInfoGui:BaseGui
    {
        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var head = await GuiManager.Instance.CreateHeaderAsync(refs["Header"].transform);
            head.Init(this, "安全手册", GuiHeader.HeaderType.Type01);
        }
    }
}
