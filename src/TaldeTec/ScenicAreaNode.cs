using UnityEngine;
using UnityEngine.Video;

namespace TaldeTec
{
    /// <summary>
    /// The video of the scenic area's introduction, played from the resource server.
    /// </summary>
    public class ScenicAreaNode : MonoBehaviour
    {
        [SerializeField]
        private VideoPlayer _player;

        public void SetUrl(string url)
        {
            _player.source = VideoSource.Url;
            _player.url = ResourceService.Instance.GetVideoUrl(url);
            _player.Prepare();
        }
    }
}
