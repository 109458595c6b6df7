using Assets.Code.MessageCenter.Services;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The message centre: the signed-in user's messages, newest first. A tap on one closes the list and hands the
    /// message to MessageService (read, then ClickMessageEvent). Expects GameObjectRef entries "Back", "Content"
    /// (the list) and "Item" (an inactive item, outside the list, with a Text child).
    /// </summary>
    public class MessageCenterGui : BaseGui
    {
        private GetMessageService _getMessageService;
        private MessageService _messageService;
        private Transform _content;
        private GameObject _item;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            _content = refs["Content"].transform;
            _item = refs["Item"];
            EventTriggerListener.Get(refs["Back"]).OnClick += o => GuiManager.Instance.Close(this);
            _getMessageService = uFrameKernel.Container.Resolve<GetMessageService>();
            _messageService = uFrameKernel.Container.Resolve<MessageService>();
        }

        public override async void Open()
        {
            base.Open();
            for (var i = _content.childCount - 1; i >= 0; i--)
            {
                Destroy(_content.GetChild(i).gameObject);
            }

            foreach (var message in await _getMessageService.GetMessages())
            {
                var item = Instantiate(_item, _content, false);
                item.SetActive(true);
                item.GetComponentInChildren<Text>().text = message.GetTime.ToString("MM-dd HH:mm") + "  " + message.MessageContent;
                EventTriggerListener.Get(item).OnClick += o =>
                {
                    GuiManager.Instance.Close(this);
                    _messageService.ClickMessage(message);
                };
            }
        }
    }
}
