using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /// <summary>
    /// Images from the resource server, kept in memory by name. A user's icon is "UserIcons/{id}" there;
    /// the signed-in user's is "UserIcons/me", asked for with the Bearer token.
    /// </summary>
    public class ImageCacheService : SystemServiceMonoBehavior
    {
        private const string UserIcons = "UserIcons/";
        private const string OwnIcon = UserIcons + "me";

        private readonly Dictionary<string, Texture2D> _textures = new Dictionary<string, Texture2D>();

        [Inject]
        public SettingService SettingService { get; set; }

        public static ImageCacheService Instance { get; private set; }

        public void Awake()
        {
            Instance = this;
        }

        public override void Setup()
        {
            base.Setup();
            OnEvent<LoginEvent>().Subscribe(_ => _textures.Remove(OwnIcon)).DisposeWith(this);
            OnEvent<LogoutEvent>().Subscribe(_ => _textures.Remove(OwnIcon)).DisposeWith(this);
        }

        /// <summary>
        /// Null when the name is empty or the server has no such image.
        /// </summary>
        public async Task<Texture2D> LoadTexture2DFromServer(string shortName)
        {
            if (string.IsNullOrEmpty(shortName))
            {
                return null;
            }

            Texture2D texture;
            if (_textures.TryGetValue(shortName, out texture))
            {
                return texture;
            }

            using (var request = UnityWebRequest.Get(UrlHelper.GetResourceSeverUrl() + shortName))
            {
                var token = SettingService == null ? null : SettingService.Token;
                if (shortName == OwnIcon && !string.IsNullOrEmpty(token))
                {
                    request.SetRequestHeader("Authorization", "Bearer " + token);
                }

                await request.SendWebRequest();
                texture = new Texture2D(2, 2);
                if (request.error != null || !texture.LoadImage(request.downloadHandler.data))
                {
                    return null;
                }
            }

            _textures[shortName] = texture;
            return texture;
        }

        /// <summary>
        /// The icon of the user with this id, or of the signed-in user when no id is given.
        /// </summary>
        public Task<Texture2D> GetUserIcon(int userId = 0)
        {
            return LoadTexture2DFromServer(userId == 0 ? OwnIcon : UserIcons + userId);
        }

        /// <summary>
        /// The signed-in user's new icon, before the upload.
        /// </summary>
        public void SetUserIcon(Texture2D icon)
        {
            _textures[OwnIcon] = icon;
        }
    }
}
