// Stand-in for UnityEngine.Networking: UnityWebRequest does real HTTP over one shared HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Requests keep HttpClient's default timeout of 100 seconds, whose expiry is reported as
        /// "Request timeout"; in Unity a UnityWebRequest's timeout defaults to 0, meaning no limit.
        /// </summary>
        internal static readonly HttpClient Client = new HttpClient(new SocketsHttpHandler { UseProxy = false, UseCookies = false });

        readonly List<KeyValuePair<string, string>> _headers = new List<KeyValuePair<string, string>>();
        readonly CancellationTokenSource _abort = new CancellationTokenSource();

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
            : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }
        /// <summary>The HTTP status; 0 while running or when no answer came.</summary>
        public long responseCode { get; private set; }

        public static UnityWebRequest Get(string url)
        {
            return new UnityWebRequest(url, "GET", new DownloadHandlerBuffer(), null);
        }

        /// <summary>Sends postData URL-escaped as a form body.</summary>
        public static UnityWebRequest Post(string url, string postData)
        {
            var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(Uri.EscapeDataString(postData ?? "")))
            { contentType = "application/x-www-form-urlencoded" };
            return new UnityWebRequest(url, "POST", new DownloadHandlerBuffer(), upload);
        }

        public static UnityWebRequest Put(string url, string bodyData)
        {
            return new UnityWebRequest(url, "PUT", new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(bodyData)));
        }

        /// <summary>As in Unity, no download handler is attached.</summary>
        public static UnityWebRequest Delete(string url)
        {
            return new UnityWebRequest(url, "DELETE");
        }

        /// <summary>
        /// A null or empty name is not rejected here, whereas Unity throws ArgumentException for
        /// it.
        /// </summary>
        public void SetRequestHeader(string name, string value) { _headers.Add(new KeyValuePair<string, string>(name, value)); }

        /// <summary>Starts the request; it completes on the frame thread, where it was started.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Calling SendWebRequest a second time sends the request again here; Unity throws
            // InvalidOperationException when a request is sent twice.
            var operation = new UnityWebRequestAsyncOperation();
            Send(operation);
            return operation;
        }

        async void Send(UnityWebRequestAsyncOperation operation)
        {
            try
            {
                using (var request = BuildRequest())
                using (var response = await Client.SendAsync(request, _abort.Token))
                {
                    var body = await response.Content.ReadAsByteArrayAsync(_abort.Token);
                    responseCode = (long)response.StatusCode;
                    isHttpError = responseCode >= 400;
                    if (isHttpError) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                    if (downloadHandler != null) downloadHandler.data = body;
                }
            }
            catch (Exception e)
            {
                responseCode = 0;
                isNetworkError = true;
                error = NetworkErrorMessage(e);
            }
            isDone = true;
            operation.Finish();
        }

        HttpRequestMessage BuildRequest()
        {
            var request = new HttpRequestMessage(new HttpMethod(method), HostSettings.MapUrl(WithScheme(url)));
            if (uploadHandler != null)
            {
                request.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                if (uploadHandler.contentType != null) request.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
            }
            foreach (var header in _headers)
            {
                if (request.Headers.TryAddWithoutValidation(header.Key, header.Value) || request.Content == null) continue;
                request.Content.Headers.Remove(header.Key);
                request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            return request;
        }

        /// <summary>A url without a scheme is taken as http, as Unity does.</summary>
        internal static string WithScheme(string url)
        {
            return url.Contains("://") ? url : "http://" + url.TrimStart('/');
        }

        string NetworkErrorMessage(Exception e)
        {
            if (e is OperationCanceledException) return _abort.IsCancellationRequested ? "Request aborted" : "Request timeout";
            var socket = e.InnerException as SocketException;
            if (socket != null && (socket.SocketErrorCode == SocketError.HostNotFound || socket.SocketErrorCode == SocketError.TryAgain))
                return "Cannot resolve destination host";
            return "Cannot connect to destination host";
        }

        public void Dispose() { _abort.Cancel(); }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() { }
    }

    public class DownloadHandler
    {
        /// <summary>The body received, also on an HTTP error.</summary>
        public byte[] data { get; internal set; }
        public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}
