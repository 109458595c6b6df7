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
