/*
 * Wraps a ShareSDK component that is added at Awake and forwards sign-in and share requests to it.
 * Its callbacks are turned into calls on the public delegates, chosen by response state.
 */
using System;
using System.Collections;
using cn.sharesdk.unity3d;

namespace TaldeTec
{
    /// <summary>
    /// Third-party sign-in and sharing through the ShareSDK component on the kernel. Each result reaches the
    /// delegates that callers add: LoginSuccess gets the platform's token.
    /// </summary>
    public class ShareService : ShareServiceBase
    {
        private ShareSDK _shareSdk;

        public static ShareService Instance { get; private set; }

        public Action<string> LoginSuccess;
        public Action<string> LoginFail;
        public Action<string> LoginCancel;
        public Action ShareSuccess;
        public Action ShareFail;
        public Action ShareCancel;

        public void Awake()
        {
            // Instance points to whichever instance ran Awake last. Every call below needs Awake
            // to have run, since _shareSdk is null before it.
            Instance = this;
            _shareSdk = gameObject.AddComponent<ShareSDK>();
            _shareSdk.authHandler = OnAuthorized;
            _shareSdk.shareHandler = OnShared;
        }

        /// <summary>
        /// Starts the platform's sign-in.
        /// </summary>
        public void SetAuthorize(PlatformType platform)
        {
            _shareSdk.Authorize(platform);
        }

        /// <summary>
        /// The content that shares the image file.
        /// </summary>
        public ShareContent SetImagePath(string path)
        {
            var content = new ShareContent();
            content.SetImagePath(path);
            // Share type 2 marks the content as an image, one of the kinds listed in
            // ThirdShareGui.SetCommonArgs.
            content.SetShareType(2);
            return content;
        }

        public void SetShare(PlatformType platform, ShareContent content)
        {
            _shareSdk.ShareContent(platform, content);
        }

        private void OnAuthorized(int reqId, ResponseState state, PlatformType type, Hashtable data)
        {
            // Success picks LoginSuccess, Fail picks LoginFail and any other state picks
            // LoginCancel. Begin is filtered out on the next line, so it reaches no delegate.
            var handler = state == ResponseState.Success ? LoginSuccess : state == ResponseState.Fail ? LoginFail : LoginCancel;
            if (state != ResponseState.Begin && handler != null)
            {
                // The token comes from the data's "token" entry. Null data, a missing entry or a
                // non-string value each give null.
                handler(data == null ? null : data["token"] as string);
            }
        }

        private void OnShared(int reqId, ResponseState state, PlatformType type, Hashtable data)
        {
            // Makes the same choice as for sign-in, but these delegates take no argument and the
            // data is ignored.
            var handler = state == ResponseState.Success ? ShareSuccess : state == ResponseState.Fail ? ShareFail : ShareCancel;
            if (state != ResponseState.Begin && handler != null)
            {
                handler();
            }
        }
    }
}
