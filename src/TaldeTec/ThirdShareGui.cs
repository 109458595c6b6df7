using System;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// Shares through ShareService: the content set by SetCommonArgs, to the platform given to InitData, on
    /// PlayShare; shareSuccess hears when the platform reports it shared.
    /// </summary>
    public class ThirdShareGui : BaseGui
    {
        public event Action shareSuccess;

        private PlatformType _platform;
        private ShareContent _content;

        /// <summary>
        /// The platforms offered; each share names its own.
        /// </summary>
        public void SetPlatformType(List<PlatformType> platforms)
        {
        }

        /// <summary>
        /// The content: its kind (1 text, 2 image, 4 web page), text, title, link and image file.
        /// </summary>
        public void SetCommonArgs(int shareType, string text, string title, string titleUrl, string site, string siteUrl,
            string url, string imagePath, string imageUrl, string musicUrl, string comment)
        {
            _content = new ShareContent();
            _content.SetShareType(shareType);
            _content.SetText(text);
            _content.SetTitle(title);
            _content.SetUrl(string.IsNullOrEmpty(url) ? titleUrl : url);
            _content.SetImagePath(imagePath);
        }

        public void InitData(PlatformType platform)
        {
            _platform = platform;
        }

        public void PlayShare()
        {
            var share = ShareService.Instance;
            Action done = null;
            done = () =>
            {
                share.ShareSuccess -= Succeeded;
                share.ShareFail -= done;
                share.ShareCancel -= done;
            };
            share.ShareSuccess += Succeeded;
            share.ShareFail += done;
            share.ShareCancel += done;
            share.SetShare(_platform, _content);

            void Succeeded()
            {
                done();
                shareSuccess?.Invoke();
            }
        }
    }
}
