// Part of the server stand-in: the coupon clearing API at coupons.example that ShopService calls (makeCoupon,
// queryCoupon): AES data and MD5(SHA1) signature checked with the account of ServerSettings.CouponOpen.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Server
{
    /// <summary>A coupon made by makeCoupon (the API's answer is ShopDataDto).</summary>
    public class Coupon
    {
        public string Code;
        public string Name;
        public int Type;
        public float MinMoney;
        public float Amount;
        public DateTime Start;
        public DateTime End;
        /// <summary>Set when a shop takes the coupon.</summary>
        public bool Used;
    }

    public partial class ServerState
    {
        /// <summary>Code to coupon.</summary>
        public readonly ConcurrentDictionary<string, Coupon> Coupons = new ConcurrentDictionary<string, Coupon>();
    }
}

namespace Server.Api
{
    public static class CouponApi
    {
        public static void Map(WebApplication app, ServerState state)
        {
            const string api = "/api/clearing/Third/";
            app.Map(api + "makeCoupon", (HttpContext context) => Answer(context, data =>
            {
                var coupon = new Coupon
                {
                    Code = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant(),
                    Type = data.GetProperty("type").GetInt32(),
                    MinMoney = data.GetProperty("min_order").GetSingle(),
                    Amount = data.GetProperty("amount").GetSingle(),
                    Start = FromStamp(data.GetProperty("start_time")),
                    End = FromStamp(data.GetProperty("end_time"))
                };
                coupon.Name = coupon.MinMoney > 0 ? $"满{coupon.MinMoney}减{coupon.Amount}元券" : $"{coupon.Amount}元现金券";
                state.Coupons[coupon.Code] = coupon;
                return coupon;
            }));
            app.Map(api + "queryCoupon", (HttpContext context) => Answer(context, data =>
                state.Coupons.TryGetValue(data.GetProperty("code").GetString() ?? "", out var coupon) ? coupon : null));
        }

        /// <summary>Checks open_id and sign, decrypts data and answers {code, msg, result}: code 0 with what make
        /// gives, 1 for a wrong account or signature, 2 for data that cannot be read or an unknown coupon.</summary>
        static IResult Answer(HttpContext context, Func<JsonElement, Coupon> make)
        {
            var query = context.Request.Query;
            string openId = query["open_id"], data = query["data"], timestamp = query["timestamp"], sign = query["sign"];
            var account = ServerSettings.CouponOpen;
            var expected = Hex(MD5.HashData(Encoding.UTF8.GetBytes(Hex(SHA1.HashData(Encoding.UTF8.GetBytes(
                $"data={data}&open_id={openId}&open_key={account[1]}&timestamp={timestamp}"))))));
            if (openId != account[0] || sign != expected) return Results.Json(new { code = 1, msg = "签名错误" });
            Coupon coupon;
            try
            {
                using var aes = Aes.Create();
                aes.Key = Encoding.UTF8.GetBytes(account[1]);
                var plain = aes.DecryptEcb(Convert.FromHexString(data), PaddingMode.PKCS7);
                coupon = make(JsonDocument.Parse(plain).RootElement);
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException || e is JsonException
                                      || e is InvalidOperationException || e is System.Collections.Generic.KeyNotFoundException)
            {
                coupon = null;
            }
            if (coupon == null) return Results.Json(new { code = 2, msg = "数据错误" });
            return Results.Json(new
            {
                code = 0,
                msg = "ok",
                result = new
                {
                    code = coupon.Code, name = coupon.Name, type = coupon.Type, amount = coupon.Amount, min_money = coupon.MinMoney,
                    start = coupon.Start, end = coupon.End, is_usered = coupon.Used
                }
            });
        }

        static string Hex(byte[] bytes)
        {
            return Convert.ToHexString(bytes).ToLowerInvariant();
        }

        /// <summary>Unix seconds, sent as text, to local time.</summary>
        static DateTime FromStamp(JsonElement stamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds(long.Parse(stamp.GetString(), CultureInfo.InvariantCulture)).LocalDateTime;
        }
    }
}
