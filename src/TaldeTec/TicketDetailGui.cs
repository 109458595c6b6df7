/*
 * Fills a ticket detail screen with a name, price, sale flag, image and two text blocks. Init
 * finds the intro and attention text controls, registers the middle and attention rects with the
 * intro control through AddCarry, and sets the attention Column from the screen's aspect. SetData
 * pushes the values into the view and both text controls.
 */
using UniRx;
using UnityEngine;
using FensaBex.Common;

namespace TaldeTec
{
    public class TicketDetailGui : BaseGui
    {
        [SerializeField]
        private TicketDetailView _ticketDetailView;

        private ShowTextCtr _introCtr;
        private ShowTextCtr _attentionCtr;
        public override void Init()
        {
            base.Init();
            var refs = this.GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            _introCtr = refs["Intro"].GetComponent<ShowTextCtr>();
            _attentionCtr = refs["Attention"].GetComponent<ShowTextCtr>();
            EventTriggerListener.Get(refs["BackBtn"]).OnClick += Back_OnClick;
            
            _introCtr.AddCarry(refs["Middle"].GetComponent<RectTransform>());
            _introCtr.AddCarry(refs["Attention"].GetComponent<RectTransform>());

            // Integer division truncates, so 1920 / 1080 gives 1 and 2340 / 1080 gives 2; any
            // other quotient leaves Column unchanged.
            var which = Screen.height / Screen.width;
            if(which == 2)
            {
                _attentionCtr.Column = 11;
            }
            else if(which == 1)
            {
                _attentionCtr.Column = 5;
            }
        }

        public void SetData(string sceneName ,string price , string intro , string attention , Texture2D tex , bool isOnSell)
        {
            // Before the view's TicketDetail model exists the values go to the view's own fields;
            // afterwards they are written to the model itself, and the image is set the same way
            // in both cases.
            if (_ticketDetailView.TicketDetail == null)
            {
                _ticketDetailView.DetailImage.SetImage(tex);
                _ticketDetailView._IsOnSell = isOnSell;
                _ticketDetailView._Price = price;
                _ticketDetailView._SceneName = sceneName;
            }
            else
            {
                _ticketDetailView.DetailImage.SetImage(tex);
                _ticketDetailView.TicketDetail.IsOnSell = isOnSell;
                _ticketDetailView.TicketDetail.Price = price;
                _ticketDetailView.TicketDetail.SceneName = sceneName;
            }
            
            _introCtr.SetIntro(intro);
            _attentionCtr.SetIntro(attention);
            
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        
    }
}
