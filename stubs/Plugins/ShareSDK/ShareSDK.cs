// Stand-in for the ShareSDK sign-in and sharing component: no platform is reached; each request calls back on the
// next frame as the SDK does, a sign-in with a made-up token per platform and a share as done.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { SinaWeibo, QZone, Pengyou, WeChat, WeChatMoments, QQ }

    public enum ResponseState { Begin, Success, Fail, Cancel }

    public class ShareContent
    {
        /// <summary>The fields set, by name (text, title, url, imagePath, shareType).</summary>
        public readonly Hashtable Fields = new Hashtable();

        public void SetText(string text) { Fields["text"] = text; }
        public void SetTitle(string title) { Fields["title"] = title; }
        public void SetUrl(string url) { Fields["url"] = url; }
        public void SetImagePath(string path) { Fields["imagePath"] = path; }
        /// <summary>The SDK's content kinds: 1 text, 2 image, 4 web page.</summary>
        public void SetShareType(int type) { Fields["shareType"] = type; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler showUserHandler;
        public EventHandler shareHandler;

        int lastRequest;

        /// <summary>Signs in; authHandler gets Success with the platform's token ("token").</summary>
        public int Authorize(PlatformType platform) { return Reply(() => authHandler, platform, UserOf(platform)); }

        /// <summary>Signs in if needed and reads the user; showUserHandler gets Success with the user and token.</summary>
        public int GetUserInfo(PlatformType platform) { return Reply(() => showUserHandler, platform, UserOf(platform)); }

        public int ShareContent(PlatformType platform, ShareContent content) { return Reply(() => shareHandler, platform, content.Fields); }

        int Reply(System.Func<EventHandler> handler, PlatformType platform, Hashtable data)
        {
            var request = ++lastRequest;
            StartCoroutine(NextFrame(() =>
            {
                var h = handler();
                if (h != null) h(request, ResponseState.Success, platform, data);
            }));
            return request;
        }

        static IEnumerator NextFrame(System.Action action)
        {
            yield return null;
            action();
        }

        /// <summary>The stand-in account on a platform: the same made-up token and id each time.</summary>
        static Hashtable UserOf(PlatformType platform)
        {
            uint hash = 2166136261;
            foreach (var c in platform.ToString()) hash = (hash ^ c) * 16777619;
            return new Hashtable
            {
                { "token", "token-" + platform + "-" + hash.ToString("x8") },
                { "userID", "user-" + platform },
                { "nickname", "Guest (" + platform + ")" },
            };
        }
    }
}
