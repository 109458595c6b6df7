// Part of the server stand-in: its settings and its command-line start.
using System;
using System.IO;

namespace Server
{
    public static class ServerSettings
    {
        /// <summary>TALDETEC_PORT: the port on 127.0.0.1.</summary>
        public static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("TALDETEC_PORT") ?? "5080");

        /// <summary>TALDETEC_SERVER_DATA: the seed data folder; by default data/ beside the binaries.</summary>
        public static readonly string DataDir = Environment.GetEnvironmentVariable("TALDETEC_SERVER_DATA")
            ?? Path.Combine(AppContext.BaseDirectory, "data");

        /// <summary>TALDETEC_COUPON_OPEN: "open_id:open_key", the app's account at the coupon API; by default the app's
        /// ShopService values.</summary>
        public static readonly string[] CouponOpen = (Environment.GetEnvironmentVariable("TALDETEC_COUPON_OPEN")
            ?? "YOUR_OPEN_ID:REPLACE_WITH_32_BYTE_AES_KEY_000").Split(':', 2);
    }

    public static class Program
    {
        public static void Main()
        {
            using (var server = ServerHost.Start(ServerSettings.Port, ServerSettings.DataDir))
            {
                server.WaitForShutdown();
            }
        }
    }
}
