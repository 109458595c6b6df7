using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// A recommendation of the service tab; a tap opens the recommended note (RecommendNoteGui).
    /// </summary>
    public class ServeItemView : MonoBehaviour
    {
        [SerializeField]
        private Text _title, _intro;

        private ServeItemViewModel _viewModel;

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += _ => GuiManager.Instance.Open<RecommendNoteGui>(_viewModel.Title);
        }

        public void SetViewModle(ServeItemViewModel viewModel)
        {
            _viewModel = viewModel;
            _title.text = viewModel.Title;
            _intro.text = viewModel.Intro;
        }
    }
}
