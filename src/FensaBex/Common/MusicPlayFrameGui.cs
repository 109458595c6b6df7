using TaldeTec;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// A place's narration player: a tap plays the narration (Audio/Place{id}.mp3 on the resource server) or
    /// stops it. While it plays, VoiceBackGroundEvent lets the home screen's voice icon lead back to the place
    /// (type 0: on the map; else its detail).
    /// </summary>
    public class MusicPlayFrameGui : BaseGui
    {
        private PlaceDto _place;
        private int _type;
        private AudioHelper _player;

        public override void Init()
        {
            base.Init();
            EventTriggerListener.Get(gameObject).OnClick += Play_OnClick;
        }

        public void SetData(PlaceDto place, int type)
        {
            Stop();
            _place = place;
            _type = type;
        }

        private void Play_OnClick(GameObject obj)
        {
            if (_player != null)
            {
                Stop();
                return;
            }

            _player = AudioManager.Instance.PlayMusicServer("Place" + _place.Id + ".mp3", false, true, Stop);
            Publish(new VoiceBackGroundEvent { IsPlay = true, PlaceId = _place.Id, Type = _type });
        }

        private void Stop()
        {
            if (_player == null)
            {
                return;
            }

            _player.Stop();
            _player = null;
            Publish(new VoiceBackGroundEvent { IsPlay = false, PlaceId = _place.Id, Type = _type });
        }
    }
}
