/*
 * Screen that shows a header with a back button and opens an external web page when the office
 * entry is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class AboutUsGui : BaseGui
    {
        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Office"]).OnClick += Office_OnClick;
            OpenHeader(refs);

        }
        /// <summary>
        /// async void so Init does not wait; the header is configured only once it has been created
        /// under the Head reference.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateHeaderAsync(refs["Head"].transform);
            header.Init(this, "关于我们", GuiHeader.HeaderType.Type01);
            header.HasBackBtn = true;
        }
        public override void Open()
        {
            base.Open();
        }
        public override void Close()
        {
            base.Close();
        }
        /// <summary>
        /// Hands the page address to the platform to open outside the app.
        /// </summary>
        private void Office_OnClick(GameObject obj)
        {
            Application.OpenURL("http://www.studio.example/index.html");
        }
    }
}
