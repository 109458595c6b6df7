/*
 * Shows a place's points reward in three steps: explore, confirm, then the grade view. SetArgs
 * takes the place, map control and figure id and writes the grade text. Init finds the views and
 * loads the gender icon, then wires the buttons. The confirm button opens the AR content panel
 * only when the place has an AR interaction, then shows the grade view. Closing either goes to the
 * backpack, when the figure id is 0, or opens the figure panel for that figure and place.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class GradeDetailGui : BaseGui
    {
        /// <summary>
        /// Resolved from the kernel container in Init; SetIcon uses it.
        /// </summary>
        private PersonalInfoService personalInfoService;

        /// <summary>
        /// Same place as _place, but null when the place has no AR interaction, so the confirm
        /// button skips the AR panel.
        /// </summary>
        private PlaceDto _placeDto;
        private PlaceDto _place;
        private int figureID = 0;
        private GameObject _exploreView;
        private GameObject _ensureView;
        private GameObject _gradeView;
        private Text _grade;
        /// <summary>
        /// Holds the grade number written to _grade.
        /// </summary>
        private int _gradeNum;

        private Image _iconImage;

        private MapControl _mapControl;
        public Sprite[] Icons;

        /// <summary>
        /// The button handlers are attached only after SetIcon's await finishes, so clicks made
        /// before the personal info returns do nothing.
        /// </summary>
        public override async void Init()
        {
            base.Init();
            personalInfoService = uFrame.Kernel.uFrameKernel.Container.Resolve<PersonalInfoService>();

            var refs = GetComponent<GameObjectRef>();
            _exploreView = refs["ExploreView"];
            _ensureView = refs["EnsureView"];
            _gradeView = refs["GradeView"];
            _iconImage = refs["IconImage"].GetComponent<Image>();
            // _grade must be set here before SetArgs runs, because SetArgs writes its text.
            _grade = refs["Grade"].GetComponent<Text>();
            await SetIcon();
            // Always starts on the explore view, whatever step was showing when the panel was last
            // closed.
            ViewRefresh();

            EventTriggerListener.Get(refs["CloseBtn0"]).OnClick += obj => { GuiManager.Instance.Close(this); };
            EventTriggerListener.Get(refs["ExploreBtn"]).OnClick += obj =>
            {
                _exploreView.SetActive(false);
                _ensureView.SetActive(true);
            };
            EventTriggerListener.Get(refs["EnsureBtn"]).OnClick += async obj =>
            {
                if (_placeDto != null)
                {
                    await GuiManager.Instance.OpenAsync<ArContentGui>(_placeDto, _mapControl, this);
                }

                _ensureView.SetActive(false);
                _gradeView.SetActive(true);
            };
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += obj =>
            {
                ViewRefresh();
                GuiManager.Instance.Close(this);

                // A figure id of 0 means no figure, so the panel shows the backpack with the full
                // footer instead of a figure.
                if (figureID == 0){
                    this.Publish(new OpenMainFooterEvent() {IsFull = true});
                    this.Publish(new GotoBackpackEvent());
                } else {
                    // _place holds the place whether or not it has AR content.
                    GuiManager.Instance.Open<ShowFigureGui>(figureID, _place.Id, true);
                }
            };
            EventTriggerListener.Get(refs["SureBtn"]).OnClick += obj =>
            {
                GuiManager.Instance.Close(this);
                this.Publish(new OpenMainFooterEvent());
                this.Publish(new GotoShopEvent());
                ViewRefresh();
            };
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Args order: 0 the PlaceDto, 1 the MapControl, 2 the figure id as a boxed int; a
            // different type throws InvalidCastException on the cast.
            var place = (PlaceDto) args[0];
            _mapControl = (MapControl) args[1];
            figureID = (int)args[2];

            var grade = place.PlaceGrade;

            _place = place;

            _grade.text = string.Format("{0}积分", grade);
            _gradeNum = grade;

            // An ARInteraction that is null or "" leaves _placeDto null.
            _placeDto = string.IsNullOrEmpty(place.ARInteraction) ? null : place;
        }

        /// <summary>
        /// The figure that the place's AR gave, 0 when none: closing the panel shows it.
        /// </summary>
        public void SetFigure(int id)
        {
            figureID = id;
        }

        public void ViewRefresh()
        {
            _exploreView.SetActive(true);
            _ensureView.SetActive(false);
            _gradeView.SetActive(false);
        }

        private async Task SetIcon()
        {
            var personalInfoDto = await personalInfoService.GetPersonalInfo();
            if (personalInfoDto == null)
            {
                return;
            }

            // Sex true picks Icons[0] and false picks Icons[1]; a null info leaves the prefab's
            // sprite.
            _iconImage.sprite = personalInfoDto.Sex ? Icons[0] : Icons[1];
        }
    }
}
