using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// The AR interaction of a place, opened from its grade panel with (PlaceDto, MapControl, GradeDetailGui). A
    /// place whose ARInteraction is CharacterAR has its role caught in the AR camera (CharacterARGui, with the
    /// place's figure and the user's info); any other ARInteraction names an AR scene, reached through the
    /// turn-the-phone prompt. Back ends the game: played through (IsComplete), the place is complete, and its points
    /// are given the first time, and the grade panel is told the figure obtained (0 when none).
    /// </summary>
    public class ArContentGui : BaseGui
    {
        public const string CharacterAR = "CharacterAR";

        public bool IsComplete;

        private PlaceDto _place;
        private GradeDetailGui _grade;
        private FigureDto _figure;
        private GameObject _characterPrefab;
        private CharacterARGui _character;

        public override void Init()
        {
            base.Init();
            _characterPrefab = GetComponent<GameObjectRef>()["CharacterARGui"];
        }

        public override void SetArgs()
        {
            base.SetArgs();
            _place = (PlaceDto)args[0];
            _grade = args[2] as GradeDetailGui;
            IsComplete = false;
        }

        public override async void Open()
        {
            base.Open();
            if (_place.ARInteraction != CharacterAR)
            {
                _grade?.SetFigure(0);
                GuiManager.Instance.Close(this);
                GuiManager.Instance.Open<LandscapeGui>()?.SetARInteraction(_place.ARInteraction, _place.PlaceGrade, _place.Id, _place.Name);
                return;
            }

            CameraDeviceHelper.Instance.OpenCameraDevice();
            var figureIds = await FigureService.Instance.GetFigureIdsByPlaceId(_place.Id);
            _figure = figureIds != null && figureIds.Count > 0 ? await FigureService.Instance.GetFigure(figureIds[0]) : null;
            var personalInfo = await uFrameKernel.Container.Resolve<PersonalInfoService>().GetPersonalInfo();
            _character = Instantiate(_characterPrefab, transform, false).GetComponent<CharacterARGui>();
            _character.CloseClickBack = Back;
            _character.StartInit(_place, this, _figure, personalInfo);
        }

        public async void Back()
        {
            if (_character != null)
            {
                _character.Close();
                DestroyObj(_character.gameObject);
                _character = null;
            }

            CameraDeviceHelper.Instance.CloseCameraDevice();
            _grade?.SetFigure(IsComplete && _figure != null ? _figure.Id : 0);
            GuiManager.Instance.Close(this);
            if (IsComplete)
            {
                await Complete();
            }
        }

        public void DestroyObj(GameObject obj)
        {
            if (obj != null)
            {
                obj.SetActive(false);
                Destroy(obj);
            }
        }

        /// <summary>
        /// Marks the place complete and, when it was not before, gives the user its points; the map then
        /// refreshes its markers.
        /// </summary>
        private async Task Complete()
        {
            var firstTime = !_place.IsComplete;
            var result = await PlaceService.Instance.SetComplete(PointStateType.Place, _place.Id);
            if (!result.Success)
            {
                return;
            }

            _place.IsComplete = true;
            if (firstTime)
            {
                await uFrameKernel.Container.Resolve<GradeService>().AddUserGrade(_place.PlaceGrade);
            }

            Publish(new RreshMapPointInfoEvent_Receive());
        }
    }
}
