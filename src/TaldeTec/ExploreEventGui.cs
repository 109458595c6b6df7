/*
 * Panel for one exploration point. SetArgs takes the point id from args and pushes it, with a
 * refresh flag, into the main view. Init listens for FreshExploreEvent, hands it to
 * ExploreEvenSelect to open the matching screen, and then closes this panel.
 */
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
    public class ExploreEventGui : BaseGui
    {
        [SerializeField]
        ExploreEventMainView _view;
        int _eventId;
        public override void Init()
        {
            base.Init();
            // ExploreEvenSelect's dispatch is the fuller of the two (it opens the lucky box too).
            OnEvent<FreshExploreEvent>().Subscribe(evt =>
            {
                // The event is cast to UpdateExploreEvent to reach ExploreDto; the role DTO is
                // passed as null.
                ExploreEvenSelect.SelectExplore(evt.RouteId, evt.ExploreId, ((UpdateExploreEvent)evt).ExploreDto, null);
                GuiManager.Instance.Close(this);
            }).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] is parsed as an integer through its string form; a non-numeric value throws
            // FormatException.
            _view._ExploreId = int.Parse(args[0].ToString());
            // The refresh flag goes to the main view object when it exists, and otherwise to the
            // view's own field.
            if (_view.ExploreEventMain == null)
                _view._FreshView = "";
            else
                _view.ExploreEventMain.FreshView = "";
        }

        /// <summary>
        /// Same type-to-screen mapping as ExploreEvenSelect, but every branch logs, LuckBox only
        /// logs, and this panel is closed after any branch.
        /// </summary>
        void OpenEventHandle(FreshExploreEvent evt)
        {
            Debug.Log("打开事件响应");
            if (evt.ExploreType == (int)ExploreType.NoType)
            {
                switch ((NoType)evt.ExploreSubType)
                {
                    case NoType.History:
                        print("History Event");
                        GuiManager.Instance.Open<ExploreARGui>(evt);
                        break; ;
                    case NoType.LuckBox:
                        print("LuckBox Event"); break;
                    default:
                        print("null Event"); break;
                }
            }
            else
            {
                switch ((ImType)evt.ExploreSubType)
                {
                    case ImType.Culture:
                        print("Culture Event");
                        GuiManager.Instance.Open<ExploreQuestionGui>(evt.ExploreId);
                        break;
                    case ImType.Person:
                        print("Person Event");
                        GuiManager.Instance.Open<ExploreARGui>(evt);
                        break;
                    case ImType.Tape:
                        print("Tape Event");
                        GuiManager.Instance.Open<ExploreTapGui>(evt.ExploreId);
                        break;
                    default:
                        print("null Event"); break;
                }
            }
            GuiManager.Instance.Close(this);
        }

    }
}
