using FensaBex.TaldeTec.View;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// A tab panel of the main footer, made by GuiManager.CreateUIGameObject and opened and closed
    /// by MainFooter. Panels set themselves up in Init(GameObjectRef) with the refs of their prefab.
    /// </summary>
    public class FooterPanel : BaseGui
    {
        /// <summary>
        /// The panel's scrolling list, set in the inspector.
        /// </summary>
        public ScrollRect MainScrollRect;

        public override void Init()
        {
            base.Init();
            Init(GetComponent<GameObjectRef>());
        }

        protected virtual void Init(GameObjectRef refs)
        {
        }
    }
}
