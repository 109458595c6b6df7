/*
 * Talks to a coupon HTTP API. PostShop and GetShopState build a JSON payload, AES-encrypt it with
 * open_key, sign it, and send it all as query parameters through Post. Post and Get wrap the
 * coroutine _ActionShop in a TaskCompletionSource so that callers can await the reply. SetReply
 * then turns the reply text into an AbpRestResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Services;
using uFrame.Unity;
using uFrame.Threading;

namespace TaldeTec
{
    public class ShopService : ShopServiceBase {

        /// <summary>
        /// Post and Get append a relative path such as "makeCoupon?..." directly, so this prefix
        /// must end with a slash.
        /// </summary>
        public string Base_Url = "http://coupons.example/api/clearing/Third/";
        /// <summary>
        /// Sent as a query parameter and also included in the signed string.
        /// </summary>
        string open_id = "YOUR_OPEN_ID";
        /// <summary>
        /// Serves as the payload's AES key and appears in the signed string, but is never put in
        /// the query.
        /// </summary>
        string open_key = "REPLACE_WITH_32_BYTE_AES_KEY_000";

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// Requests a coupon of type 1 and amount 2 with minimum 0 and a 30-day window. It then
        /// overwrites that reply with a state query for a fixed code and logs Result.name when Code
        /// is 0.
        /// </summary>
        public async void TestShop()
        {
            var shop = new ShopDataDto();
            shop.type = 1;
            shop.amount = 2;
            shop.min_money = 0;
            shop.start = DateTime.Now;
            shop.end = DateTime.Now.AddDays(30);
            var data = await PostShop<ShopDataDto>(shop);
            data = await GetShopState<ShopDataDto>("5c316daed92b5ae522b83548d4044954");
            if (data.Code == 0)
            {
                Debug.Log(data.Result.name);
            }
        }

        /// <summary>
        /// Builds the plaintext payload. Both times become stamps through
        /// TimeTools.DateTimeToStamp, and min_order takes the caller's min_money.
        /// </summary>
        string GetData(int atype, float amin_order, float aamount, DateTime startTime, DateTime endTime)
        {
            var postData = new
            {
                type = atype,
                min_order = amin_order,
                amount = aamount,
                start_time = TimeTools.DateTimeToStamp(startTime),
                end_time = TimeTools.DateTimeToStamp(endTime),
            };
            return Newtonsoft.Json.JsonConvert.SerializeObject(postData);
        }

        public async Task<AbpRestResult<T>> PostShop<T>(ShopDataDto shopData)
        {
            int type = shopData.type;
            float min_money = shopData.min_money;
            float amount = shopData.amount;
            var startTime = shopData.start;
            var enddTime = shopData.end;
            var enData = EncryptHelper.AesEncrypt(GetData(type, min_money, amount, startTime, enddTime), open_key);
            // Signs the MD5 of the SHA-1 of "data=…&open_id=…&open_key=…&timestamp=…", with keys
            // in alphabetical order. The query itself lists timestamp, open_id, data and sign.
            var signData = EncryptHelper.Md5(EncryptHelper.Sha1(string.Format("data={0}&open_id={1}&open_key={2}&timestamp={3}",
                enData, open_id, open_key, TimeTools.DateTimeToStamp(DateTime.Now))));
            var reqData = string.Format("timestamp={0}&open_id={1}&data={2}&sign={3}",
                TimeTools.DateTimeToStamp(DateTime.Now), open_id, enData, signData);
            var url = "makeCoupon?" + reqData;

            // The payload travels only in the URL. A null body means _ActionShop attaches no
            // upload handler.
            return await Post<T>(url, null);
        }

        /// <summary>
        /// Uses the same encrypt-and-sign scheme as PostShop, with {"code": acode} as the payload,
        /// sent to queryCoupon.
        /// </summary>
        public async Task<AbpRestResult<T>> GetShopState<T>(string acode)
        {
            var state = new
            {
                code = acode,
            };
            var enData = EncryptHelper.AesEncrypt(Newtonsoft.Json.JsonConvert.SerializeObject(state), open_key);
            var signData = EncryptHelper.Md5(EncryptHelper.Sha1(string.Format("data={0}&open_id={1}&open_key={2}&timestamp={3}",
                enData, open_id, open_key, TimeTools.DateTimeToStamp(DateTime.Now))));
            var reqData = string.Format("timestamp={0}&open_id={1}&data={2}&sign={3}",
                TimeTools.DateTimeToStamp(DateTime.Now), open_id, enData, signData);
            var url = "queryCoupon?" + reqData;
            return await Post<T>(url, null);
        }

        /// <summary>
        /// Same as Post, but uses the verb "Get" and sends no body.
        /// </summary>
        public async Task<AbpRestResult<T>> Get<T>(string url)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();
            string fullUrl = Base_Url + url;
            StartCoroutine(_ActionShop(fullUrl, "Get", null, r => SetReply(tcs, r)));

            return await tcs.Task;
        }

        /// <summary>
        /// The lambda completes tcs through SetReply when the coroutine fires its callback.
        /// Awaiting tcs.Task then resumes the caller with that result.
        /// </summary>
        public async Task<AbpRestResult<T>> Post<T>(string url, string postData)
        {
            TaskCompletionSource<AbpRestResult<T>> tcs = new TaskCompletionSource<AbpRestResult<T>>();
            string fullUrl = Base_Url + url;

            Debug.Log(fullUrl);

            StartCoroutine(_ActionShop(fullUrl, "Post", postData, r => SetReply(tcs, r)));

            return await tcs.Task;
        }

        /// <summary>
        /// An empty reply gives an empty result; one that is no JSON fails the task.
        /// </summary>
        private static void SetReply<T>(TaskCompletionSource<AbpRestResult<T>> tcs, string r)
        {
            // A network or HTTP error arrives here as null, so the caller gets a default result
            // (Code 0, Success false) instead of an exception.
            if (string.IsNullOrEmpty(r))
            {
                tcs.SetResult(new AbpRestResult<T>());
                return;
            }
            try
            {
                var json = Newtonsoft.Json.JsonConvert.DeserializeObject<AbpRestResult<T>>(r);
                tcs.SetResult(json);
            }
            catch (Exception e)
            {
                // Reply text that does not deserialize into the envelope makes the awaited call
                // throw the deserializer's exception.
                tcs.SetException(e);
            }
        }

        /// <summary>
        /// Sends one request and passes the body text to callback, or null on a network or HTTP
        /// error. The using block disposes the request once the coroutine moves past it.
        /// </summary>
        IEnumerator _ActionShop(string url, string httpVerb, string bodyData, Action<string> callback)
        {
            string fullUrl = url;

            UnityEngine.Networking.UploadHandlerRaw uploadHandler = null;

            // With null or empty body data, no upload handler is set and nothing is uploaded.
            if (!string.IsNullOrEmpty(bodyData))
            {

                uploadHandler = new UnityEngine.Networking.UploadHandlerRaw((Encoding.UTF8.GetBytes(bodyData)));
            }

            using (var www = new UnityEngine.Networking.UnityWebRequest(fullUrl, httpVerb, new UnityEngine.Networking.DownloadHandlerBuffer(), uploadHandler))
            {

                var startTime = Time.time;

                www.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");

                www.downloadHandler = new UnityEngine.Networking.DownloadHandlerBuffer();
                yield return www.SendWebRequest();

                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogWarning(string.Format("{0} Url = {1}, Error : {2}, \nHttpCode : {3}", httpVerb, fullUrl, www.error, www.responseCode));

                    if (callback != null)
                        callback(null);
                }
                else
                {
                    Debug.Log(string.Format("{0} Url = {1}, BodyData = {2}, 花费时间 = {3}秒, 内容 = {4}", httpVerb, fullUrl, bodyData, Time.time - startTime, www.downloadHandler.text));

                    if (callback != null)
                        callback(www.downloadHandler.text);
                }
            }
        }

    }
}
