using System.Collections.Generic;
using FensaBex.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// The wall of notes on the scenic area: the notes as ScenicNoteController sends them, a field to leave
    /// one and a button for the next page.
    /// </summary>
    public class ScenicNoteView : ScenicNoteViewBase
    {
        [SerializeField]
        private InputField _input;

        [SerializeField]
        private GameObject _sendBtn, _moreBtn;

        /// <summary>
        /// The item template, kept inactive, and the list it is cloned into.
        /// </summary>
        [SerializeField]
        private ScenicNoteItemView _itemTemplate;

        [SerializeField]
        private Transform _content;

        private readonly List<ScenicNoteItemView> _items = new List<ScenicNoteItemView>();

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            OnEvent<RefreshScenicNoteEvent>().Subscribe(e => ShowNotes(e.Notes)).DisposeWith(this);
            EventTriggerListener.Get(_sendBtn).OnClick += _ =>
            {
                Publish(new AddScenicNoteEvent { Content = _input.text });
                _input.text = "";
            };
            EventTriggerListener.Get(_moreBtn).OnClick += _ => Publish(new RefreshScenicNoteViewEvent { ScenicId = 1 });
        }

        private void ShowNotes(List<ScenicNoteItemViewModel> notes)
        {
            _items.ForEach(i => Destroy(i.gameObject));
            _items.Clear();
            foreach (var note in notes)
            {
                var item = Instantiate(_itemTemplate, _content);
                item.ViewModelObject = note;
                item.gameObject.SetActive(true);
                _items.Add(item);
            }
        }
    }
}
