// Stand-in for the ShareSDK sign-in and sharing component: no platform is reached; each request calls back on the
// next frame as the SDK does, a sign-in with a made-up token per platform and a share as done.
using System.Collections;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { SinaWeibo, QZone, Pengyou, WeChat, WeChatMoments, QQ }

    public enum ResponseState { Begin, Success, Fail }

    public class ShareContent
    {
        public void SetText(string text) { }
        public void SetTitle(string title) { }
        public void SetUrl(string url) { }
        public void SetImagePath(string path) { }
        /// <summary>The SDK's content kinds: 1 text, 2 image, 4 web page.</summary>
        public void SetShareType(int type) { }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;

        int lastRequest;

        /// <summary>Signs in; authHandler gets Success with the platform's token ("token").</summary>
        public int Authorize(PlatformType platform) { return Reply(() => authHandler, platform, UserOf(platform)); }

        public int ShareContent(PlatformType platform, ShareContent content) { return Reply(() => shareHandler, platform, null); }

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

        /// <summary>The stand-in account on a platform: the same made-up token each time.</summary>
        static Hashtable UserOf(PlatformType platform)
        {
            return new Hashtable { { "token", "token-" + platform } };
        }
    }
}
