// Stand-in for UnityEngine.WWW: a GET started at construction over UnityWebRequest's HttpClient; yield it to wait.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly UnityWebRequest _request;

        public WWW(string url)
        {
            this.url = url;
            _request = UnityWebRequest.Get(url);
            _request.SendWebRequest();
        }

        public string url { get; private set; }
        public bool isDone { get { return _request.isDone; } }
        public override bool keepWaiting { get { return !_request.isDone; } }
        /// <summary>Null on success; the HTTP status line or the network failure otherwise.</summary>
        public string error { get { return _request.error; } }
        public byte[] bytes { get { return _request.downloadHandler.data ?? new byte[0]; } }
        public string text { get { return _request.downloadHandler.text; } }
        /// <summary>The downloaded bundle: it holds the assets that the host has put in.</summary>
        public AssetBundle assetBundle { get { return error == null ? new AssetBundle() : null; } }

        /// <summary>A new texture from the bytes each time; an 8×8 one when they are no image, as in Unity.</summary>
        public Texture2D texture
        {
            get
            {
                var result = new Texture2D(8, 8);
                result.LoadImage(bytes);
                return result;
            }
        }

        /// <summary>A clip whose length comes from a WAV header when the bytes have one, else 0.</summary>
        public AudioClip GetAudioClip()
        {
            return new AudioClip { length = AudioClip.WavLength(bytes) };
        }

        /// <summary>The text form-encoded in UTF-8 for a query value (a space becomes +).</summary>
        public static string EscapeURL(string s)
        {
            return System.Net.WebUtility.UrlEncode(s);
        }
    }
}
