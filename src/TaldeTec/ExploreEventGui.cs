using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.IOC;
using FensaBex.TaldeTec.ViewData;

namespace TaldeTec
{
    /// <summary>
    /// Takes an explore id as args[0] and pushes it into the view. Assigning the empty FreshView
    /// afterwards is what prompts the view to refresh.
    /// </summary>
    public class ExploreEventGui : BaseGui
    {
        [SerializeField]
        ExploreEventMainView _view;
        int _eventId;
        public override void Init()
        {
            base.Init();
            OnEvent<FreshExploreEvent>().Subscribe(OpenEventHandle).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must parse as an int. A non-numeric value makes int.Parse throw.
            _view._ExploreId = int.Parse(args[0].ToString());
            // Before the main view object exists, the value is staged on the view itself. Once it
            // exists, it is set on the main view object directly.
            if (_view.ExploreEventMain == null)
                _view._FreshView = "";
            else
                _view.ExploreEventMain.FreshView = "";
        }

        /// <summary>
        /// Opens the screen of the event of the point shown (ExploreEvenSelect) and closes this one.
        /// </summary>
        void OpenEventHandle(FreshExploreEvent evt)
        {
            Debug.Log("打开事件响应");
            ExploreEvenSelect.SelectExplore(evt.RouteId, evt.ExploreId, ((UpdateExploreEvent)evt).ExploreDto, null);
            GuiManager.Instance.Close(this);
        }

    }
}
