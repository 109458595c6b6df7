/*
 * Stores the grade, id and name of a place and then starts loading the scene named by the
 * interaction string through ResourceService, so the loaded scene can read them back through the
 * static Instance.
 */
using DG.Tweening;
using UnityEngine.SceneManagement;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
namespace TaldeTec
{
    public class LoadToARSceneService : uFrame.Kernel.SystemService
    {
        
        private string _interaction;
        
        public static LoadToARSceneService Instance { get; private set; }
        
        public int PlaceGrade { get; private set; }
        
        public int PlaceId { get; private set; }
        
        public string PlaceName { get; private set; }
        
        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }
        
        public void ToArScene(string interaction, int placeGrade, int placeId, string placeName)
        {
            // All values are assigned before the load call, so they are already set by the time
            // the new scene can read them.
            this._interaction = interaction;
            this.PlaceGrade = placeGrade;
            this.PlaceId = placeId;
            this.PlaceName = placeName;
            ResourceService.Instance.LoadSceneAsync(this._interaction);
        }
    }
}
