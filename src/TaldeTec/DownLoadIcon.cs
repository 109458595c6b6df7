using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// Puts the signed-in user's icon, downloaded, into the share page's view model.
    /// </summary>
    public class DownLoadIcon : MonoBehaviour
    {
        public async void SetIcon()
        {
            var view = GetComponent<ShareMainViewBase>();
            var icon = await ImageCacheService.Instance.GetUserIcon();
            view.ShareMain.Icon = icon;
        }
    }
}
