/*
 * Sends HTTP GET, POST, PUT and DELETE requests to the server base URL through UnityWebRequest
 * coroutines, each wrapped in a Task by a TaskCompletionSource that the coroutine's callback
 * completes. Every request adds a Bearer token when Jwt is set, raises the static BeginRequest and
 * EndRequest events around the send, and logs the outcome. GET and POST return the response text,
 * or null on a network or HTTP error, and the generic GET overloads then unwrap the Result of an
 * AbpRestResult JSON envelope. PUT and DELETE report only whether the server answered 204.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using Newtonsoft.Json;
using FensaBex.Common;
using System.Collections.Generic;
using System.Collections;
using System.Net;
using System.Text;
namespace TaldeTec
{
    [System.ObsoleteAttribute("使用 RestService 替代它")]
    public class NetworkService : NetworkServiceBase
    {
        
        [Inject()]
        public SettingService SettingService;
        
        public static NetworkService Instance;
        
        /// <summary>
        /// Each of these three events receives true only when the request got no HTTP status at all
        /// (responseCode 0), and false whenever any status came back.
        /// </summary>
        public static event System.Action<bool> HttpGetConnect;
        
        public static event System.Action<bool> HttPostConnect;
        
        public static event System.Action<bool> HttpPutConnect;
        
        /// <summary>
        /// Raised with the method name and the full URL just before and just after each send.
        /// </summary>
        public static event System.Action<string, string> BeginRequest;
        
        public static event System.Action<string, string> EndRequest;
        
        /// <summary>
        /// Joined to each request path by plain concatenation, so any separating slash must come
        /// from one of the two parts.
        /// </summary>
        public string BaseUrl { get; set; }
        
        /// <summary>
        /// Sent as a Bearer Authorization header on every request while it is non-empty.
        /// </summary>
        public string Jwt { get; set; }
        
        public override void Setup()
        {
            base.Setup();
            this.BaseUrl = UrlHelper.GetSeverUrl();
            // The saved token is copied only when it is non-empty; otherwise Jwt keeps its default
            // and requests go out without authorization.
            if ((string.IsNullOrEmpty(this.SettingService.Token) == false))
            {
                this.Jwt = this.SettingService.Token;
            }
            Instance = this;
        }
        
        public async System.Threading.Tasks.Task<string> Get(string url, string id = null)
        {
            System.Threading.Tasks.TaskCompletionSource<string> tcs;
            string fullUrl;
            tcs = new System.Threading.Tasks.TaskCompletionSource<string>();
            fullUrl = url;
            if ((string.IsNullOrEmpty(id) == false))
            {
                // The id is added as a query string exactly as given: "/a" with id "5" becomes
                // "/a?Id=5", and BaseUrl is prefixed later in _Get.
                fullUrl = (url + ("?Id=" + id));
            }
            this.StartCoroutine(this._Get(fullUrl, (r) => 
                    {
                        tcs.SetResult(r);
                    }));
            // The task completes only when the coroutine invokes the callback, and a null result
            // means the request failed.
            return await tcs.Task;
        }
        
        public async System.Threading.Tasks.Task<T> Get<T>(string url, string id = null)
        {
            var result = await this.Get(url, id);
            AbpRestResult<T> abpResult = null;
            // A failed request (null) or an empty body returns default(T) before any parsing is
            // tried.
            if (string.IsNullOrEmpty(result))
            {
                return default(T);
            }
            try
            {
                // Parse errors are logged and also end in default(T), so callers cannot tell them
                // apart from a failed request.
                abpResult = Newtonsoft.Json.JsonConvert.DeserializeObject<AbpRestResult<T>>(result);
            }
            catch (Exception err)
            {
                UnityEngine.Debug.LogError(err);
            }
            if (abpResult == null)
            {
                return default(T);
            }
            // Only the Result part of the envelope is returned; the rest of it is dropped.
            return abpResult.Result;
        }
        
        public async System.Threading.Tasks.Task<string> Get(string url, Dictionary<string, string> getParams)
        {
            System.Threading.Tasks.TaskCompletionSource<string> tcs;
            System.Text.StringBuilder fullUrl;
            bool paramsFirst;
            tcs = new System.Threading.Tasks.TaskCompletionSource<string>();
            fullUrl = new StringBuilder(url);
            paramsFirst = true;
            // Keys and values are appended as given, without URL encoding: {a:1, b:2} produces
            // "?a=1&b=2" in the dictionary's enumeration order, and a null or empty dictionary
            // leaves the url unchanged.
            if (((getParams != null) 
                        && (getParams.Count > 0)))
            {
                fullUrl.Append("?");
                foreach (var param in getParams)
                {
                    // The flag puts "&" before every pair except the first.
                    if ((paramsFirst == false))
                    {
                        fullUrl.Append("&");
                    }
                    paramsFirst = false;
                    fullUrl.Append((param.Key + ("=" + param.Value)));
                }
            }
            this.StartCoroutine(this._Get(fullUrl.ToString(), (r) => 
                    {
                        tcs.SetResult(r);
                    }));
            return await tcs.Task;
        }
        
        public async System.Threading.Tasks.Task<T> Get<T>(string url, Dictionary<string, string> getParams)
        {
            var result = await this.Get(url, getParams);
            AbpRestResult<T> abpResult = null;
            try
            {
                // This overload has no empty-body check; any exception from deserializing is
                // caught and logged, and a null envelope returns default(T).
                abpResult = Newtonsoft.Json.JsonConvert.DeserializeObject<AbpRestResult<T>>(result);
            }
            catch (Exception err)
            {
                UnityEngine.Debug.LogError(err);
            }
            if (abpResult == null)
            {
                return default(T);
            }
            return abpResult.Result;
        }
        
        public async System.Threading.Tasks.Task<string> Post<T>(string url, T postData)
        {
            System.Threading.Tasks.TaskCompletionSource<string> tcs;
            string postDataStr;
            tcs = new System.Threading.Tasks.TaskCompletionSource<string>();
            // The body is postData serialized to JSON, and the raw response text is returned
            // without unwrapping, or null on failure.
            postDataStr = Newtonsoft.Json.JsonConvert.SerializeObject(postData);
            this.StartCoroutine(this._Post(url, postDataStr, (r) => 
                    {
                        tcs.SetResult(r);
                    }));
            return await tcs.Task;
        }
        
        public async System.Threading.Tasks.Task<bool> Put<T>(string url, string id, T putData)
        {
            System.Threading.Tasks.TaskCompletionSource<bool> tcs;
            string fullUrl;
            string putDataStr;
            tcs = new System.Threading.Tasks.TaskCompletionSource<bool>();
            // The id is appended as a path segment: "/items" with "7" gives "/items/7".
            fullUrl = (url + ("/" + id));
            putDataStr = Newtonsoft.Json.JsonConvert.SerializeObject(putData);
            this.StartCoroutine(this._Put(fullUrl, putDataStr, (r) => 
                    {
                        tcs.SetResult(r);
                    }));
            // Completes with true only when the server answered 204; any other status, including
            // 200, gives false.
            return await tcs.Task;
        }
        
        public async System.Threading.Tasks.Task<bool> Delete(string url, string id)
        {
            System.Threading.Tasks.TaskCompletionSource<bool> tcs;
            string fullUrl;
            tcs = new System.Threading.Tasks.TaskCompletionSource<bool>();
            // Builds the path the same way as Put, and success is again judged only by a 204
            // status.
            fullUrl = (url + ("/" + id));
            this.StartCoroutine(this._Delete(fullUrl, (r) => 
                    {
                        tcs.SetResult(r);
                    }));
            return await tcs.Task;
        }
        
        private IEnumerator _Get(string url, Action<string> callback)
        {
            string fullUrl;
            fullUrl = (this.BaseUrl + url);
            // The using block disposes the request after the callback and the connect event have
            // run.
            using (UnityWebRequest www = UnityWebRequest.Get(fullUrl))
            {
                float startTime;
                startTime = Time.time;
                if ((string.IsNullOrEmpty(this.Jwt) == false))
                {
                    www.SetRequestHeader("Authorization", ("Bearer " + this.Jwt));
                }
                if ((NetworkService.BeginRequest != null))
                {
                    NetworkService.BeginRequest("Get", fullUrl);
                }
                // The coroutine resumes here once the request has finished or failed.
                yield return www.SendWebRequest();
                if ((NetworkService.EndRequest != null))
                {
                    NetworkService.EndRequest("Get", fullUrl);
                }
                // Network errors and HTTP error statuses both hand the callback null.
                if ((www.isNetworkError || www.isHttpError))
                {
                    UnityEngine.Debug.LogWarning(string.Format("Get Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                    if ((callback != null))
                    {
                        callback(null);
                    }
                }
                else
                {
                    UnityEngine.Debug.Log(string.Format("Get Url = {0}, 花费时间 = {1}秒, 内容 = {2}", fullUrl, (Time.time - startTime), www.downloadHandler.text));
                    if ((callback != null))
                    {
                        callback(www.downloadHandler.text);
                    }
                }
                // Raised after the callback, so any continuation of the awaiting task has already
                // been scheduled.
                if ((NetworkService.HttpGetConnect != null))
                {
                    NetworkService.HttpGetConnect((www.responseCode == 0));
                }
            }
        }
        
        
        private IEnumerator _Post(string url, string postData, Action<string> callback)
        {
            string fullUrl;
            fullUrl = (this.BaseUrl + url);
            // The request is created with an empty form and then given a raw UTF-8 upload handler,
            // so the JSON string is sent as the body instead of form data.
            using(UnityWebRequest www = UnityWebRequest.Post(fullUrl, ""))
            {
                float startTime;
                startTime = Time.time;
                byte[] bodyRaw;
                bodyRaw = System.Text.Encoding.UTF8.GetBytes(postData);
                www.uploadHandler = new UploadHandlerRaw(bodyRaw);
                www.SetRequestHeader("Content-Type", "application/json");
                if ((string.IsNullOrEmpty(this.Jwt) == false))
                {
                    www.SetRequestHeader("Authorization", ("Bearer " + this.Jwt));
                }
                if ((NetworkService.BeginRequest != null))
                {
                    NetworkService.BeginRequest("Post", fullUrl);
                }
                yield return www.SendWebRequest();
                if ((NetworkService.EndRequest != null))
                {
                    NetworkService.EndRequest("Post", fullUrl);
                }
                if ((www.isNetworkError || www.isHttpError))
                {
                    UnityEngine.Debug.LogWarning(string.Format("Post Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                    if ((callback != null))
                    {
                        callback(null);
                    }
                }
                else
                {
                    UnityEngine.Debug.Log(string.Format("Post Url = {0}, PostData = {1}, 花费时间 = {2}秒, 内容 = {3}", fullUrl, postData, (Time.time - startTime), www.downloadHandler.text));
                    if ((callback != null))
                    {
                        callback(www.downloadHandler.text);
                    }
                }
                if ((NetworkService.HttPostConnect != null))
                {
                    NetworkService.HttPostConnect((www.responseCode == 0));
                }
            }
        }
        
        
        private IEnumerator _Put(string url, string putData, Action<bool> callback)
        {
            string fullUrl;
            fullUrl = (this.BaseUrl + url);
            // UnityWebRequest.Put takes the JSON string directly as the request body.
            using (UnityWebRequest www = UnityWebRequest.Put(fullUrl, putData))
            {
                float startTime;
                startTime = Time.time;
                www.SetRequestHeader("Content-Type", "application/json");
                if ((string.IsNullOrEmpty(this.Jwt) == false))
                {
                    www.SetRequestHeader("Authorization", ("Bearer " + this.Jwt));
                }
                UnityEngine.Debug.Log(("开始put请求：" + fullUrl));
                UnityEngine.Debug.Log(("putData: " + putData));
                if ((NetworkService.BeginRequest != null))
                {
                    NetworkService.BeginRequest("Put", fullUrl);
                }
                yield return www.SendWebRequest();
                if ((NetworkService.EndRequest != null))
                {
                    NetworkService.EndRequest("Put", fullUrl);
                }
                if ((www.isNetworkError || www.isHttpError))
                {
                    UnityEngine.Debug.LogWarning(string.Format("Post Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                }
                else
                {
                    UnityEngine.Debug.Log(string.Format("Post Url = {0}, PutData = {1}, 花费时间 = {2}秒, 内容 = {3}", fullUrl, putData, (Time.time - startTime), www.downloadHandler.text));
                }
                if ((NetworkService.HttpPutConnect != null))
                {
                    NetworkService.HttpPutConnect((www.responseCode == 0));
                }
                UnityEngine.Debug.Log(("结束put请求：" + fullUrl));
                // Unlike GET and POST, the callback also runs on errors, and then reports false
                // because the status is not 204.
                if ((callback != null))
                {
                    callback((www.responseCode == 204));
                }
            }
        }
        
        
        private IEnumerator _Delete(string url, Action<bool> callback)
        {
            string fullUrl;
            fullUrl = (this.BaseUrl + url);
            using (UnityWebRequest www = UnityWebRequest.Delete(fullUrl))
            {
                float startTime;
                startTime = Time.time;
                if ((string.IsNullOrEmpty(this.Jwt) == false))
                {
                    www.SetRequestHeader("Authorization", ("Bearer " + this.Jwt));
                }
                UnityEngine.Debug.Log(("开始delete请求：" + fullUrl));
                if ((NetworkService.BeginRequest != null))
                {
                    NetworkService.BeginRequest("Delete", fullUrl);
                }
                yield return www.SendWebRequest();
                if ((NetworkService.EndRequest != null))
                {
                    NetworkService.EndRequest("Delete", fullUrl);
                }
                if ((www.isNetworkError || www.isHttpError))
                {
                    UnityEngine.Debug.LogWarning(string.Format("Delete Url = {0}, Error : {1}, \nHttpCode : {2}", fullUrl, www.error, www.responseCode));
                }
                else
                {
                    // UnityWebRequest.Delete attaches no download handler, so the response text is
                    // read with ?. and logs as empty.
                    UnityEngine.Debug.Log(string.Format("Delete Url = {0}, 花费时间 = {1}秒, 内容 = {2}", fullUrl, (Time.time - startTime), www.downloadHandler?.text));
                }
                UnityEngine.Debug.Log(("结束delete请求：" + fullUrl));
                if ((callback != null))
                {
                    callback((www.responseCode == 204));
                }
            }
        }
    }
}
