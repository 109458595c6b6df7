using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /// <summary>
    /// The client of the app server's ABP API, on the kernel. Every call answers the ABP envelope and
    /// never throws: a request that gets no answer, or an answer that is no envelope, gives Success false
    /// with Error filled (Code is then the HTTP status, 0 when nothing answered).
    /// </summary>
    public class RestService : SystemServiceMonoBehavior
    {
        [Inject]
        public SettingService SettingService { get; set; }

        public Task<AbpRestResult<T>> Get<T>(string path, Dictionary<string, string> query = null)
        {
            if (query != null && query.Count > 0)
            {
                path += (path.Contains("?") ? "&" : "?")
                        + string.Join("&", query.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")));
            }

            return Send<T>("GET", path, null);
        }

        public Task<AbpRestResult<T>> GetById<T>(string path, int id)
        {
            return Get<T>(path, new Dictionary<string, string> { { "id", id.ToString() } });
        }

        /// <summary>
        /// Arguments travel in the path's query; jsonBody, when given, is the JSON body.
        /// </summary>
        public Task<AbpRestResult<T>> Post<T>(string path, string jsonBody = null)
        {
            return Send<T>("POST", path, jsonBody);
        }

        private async Task<AbpRestResult<T>> Send<T>(string method, string path, string jsonBody)
        {
            var url = UrlHelper.GetSeverUrl() + path;
            using (var request = new UnityWebRequest(url, method, new DownloadHandlerBuffer(), null))
            {
                if (jsonBody != null)
                {
                    request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(jsonBody)) { contentType = "application/json" };
                }

                var token = SettingService.Token;
                if (!string.IsNullOrEmpty(token))
                {
                    request.SetRequestHeader("Authorization", "Bearer " + token);
                }

                await request.SendWebRequest();

                AbpRestResult<T> result = null;
                var error = request.error;
                if (request.responseCode != 0)
                {
                    try
                    {
                        // A failure's result is null, also where T is a value type: its error is still read.
                        result = JsonConvert.DeserializeObject<AbpRestResult<T>>(request.downloadHandler.text,
                            new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    }
                    catch (JsonException e)
                    {
                        error = error ?? e.Message;
                    }
                }

                result = result ?? new AbpRestResult<T>();
                if (!result.Success && result.Error == null)
                {
                    result.Error = new ErrorMessage { Code = (int)request.responseCode, Message = error ?? "No ABP answer" };
                }

                if (!result.Success)
                {
                    Debug.LogWarning(method + " " + url + ": " + result.Error.Message);
                }

                return result;
            }
        }
    }
}
