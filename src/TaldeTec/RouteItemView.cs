/*
 * Fills one route entry from a RouteItemViewModel in SetData. It copies text and images into the
 * controls and places a progress marker along a track between two transforms. SetData writes the
 * base class's serialized fields (_RouteId, _PicName, _IsChoose) directly instead of binding, so a
 * click uses the values SetData last stored. A click publishes OpenChangeMainRouteViewEvent unless
 * the route is already chosen.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using UnityEngine.Serialization;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using FensaBex.TaldeTec.Animation;

namespace TaldeTec
{
    public partial class RouteItemView : RouteItemViewBase, IPointerClickHandler
    {
        [SerializeField]
        private GameObject _isChooseGo;

        [SerializeField] private GameObject _processGo;
        [SerializeField] private GameObject _completeGo;
        /// <summary>
        /// Start and end points of the progress track. At least two entries are needed.
        /// </summary>
        [SerializeField] private Transform[] _processRect;

        [SerializeField]
        private Image _iconImage;
        [SerializeField]
        private Image _bgImage;
        [SerializeField]
        private Text _routeName;
        [SerializeField]
        private Text _intro;
        [SerializeField]
        private Slider _process;
        [SerializeField]
        private Text _processShow;
        [SerializeField]
        private Text _browse;
        [SerializeField]
        private Text _recommendTime;
        
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public  void SetData(RouteItemViewModel vm)
        {
            _RouteId = vm.RouteId;
            _routeName.text = vm.Name;
            _intro.text = vm.Intro;
            _processShow.text = vm.ProcessShow;
            _browse.text = vm.Browse;
            _recommendTime.text = vm.RecommendTime;
            _PicName = vm.PicName;
            _IsChoose = vm.IsChoose;
            // A zero scale hides the marker while leaving the object active.
            _isChooseGo.transform.localScale = vm.IsChoose ? Vector3.one : Vector3.zero;
            // Positions the progress marker and chooses between the progress and complete markers.
            SetProcess(vm.Process);
                
            _iconImage.ChangeImageSprite(vm.Icon);
            _bgImage.ChangeImageSprite(vm.Bg);

        }

        private void SetProcess(float arg1)
        {
            _process.value = arg1;
            // Values above 0.99 count as complete. For example, 0.995 hides the progress marker
            // and shows the complete one.
            bool isComplete = arg1 > 0.99f;
            // Horizontal distance between the track's start and end, in world position.
            float ofxes =_processRect[1].transform.position.x - _processRect[0].transform.position.x;

            var processGoPos = _processGo.transform.position;
            // Linear placement along the track. With a start x of 100, an end x of 300 and
            // progress 0.25, the marker lands at 100 + 200 × 0.25 = 150.
            processGoPos.x = _processRect[0].transform.position.x + (ofxes *arg1);

            _processGo.transform.position = processGoPos;
            // Exactly one of the two markers has a visible scale.
            _processGo.transform.localScale = isComplete ? Vector3.zero : Vector3.one;
            _completeGo.transform.localScale = isComplete ? Vector3.one : Vector3.zero;

        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicking the already chosen route does nothing.
            if(_IsChoose)return;
            // The event's RouteName field carries _PicName.
            this.Publish(new OpenChangeMainRouteViewEvent() {RouteId = _RouteId,RouteName =_PicName});
        }
    }

}
