using System.Threading.Tasks;
using TaldeTec;
using UnityEngine.UI;

namespace FensaBex.Common
{
    /// <summary>
    /// Helpers between the app's services and its screens.
    /// </summary>
    public static class ServiceTools
    {
        /// <summary>
        /// Shows the image of the resource server's short name on image, once downloaded.
        /// </summary>
        public static async Task ShowIcon(Image image, string imageName)
        {
            image.ChangeImageSprite(await ImageCacheService.Instance.LoadTexture2DFromServer(imageName));
        }
    }
}
