// Part of the server stand-in: builds and starts the web host; the tests start it in-process this way.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Server
{
    public sealed class ServerInstance : IDisposable
    {
        public readonly WebApplication App;
        /// <summary>e.g. "http://127.0.0.1:5080", without a trailing slash.</summary>
        public readonly string BaseUrl;
        public readonly ServerState State;

        internal ServerInstance(WebApplication app, string baseUrl, ServerState state)
        {
            App = app;
            BaseUrl = baseUrl;
            State = state;
        }

        /// <summary>Blocks until the host is stopped (Ctrl+C or SIGTERM).</summary>
        public void WaitForShutdown()
        {
            App.WaitForShutdown();
        }

        /// <summary>Stops on the thread pool, so that a caller's SynchronizationContext (the frame loop's) is not waited on.</summary>
        public void Dispose()
        {
            Task.Run(() => App.StopAsync()).GetAwaiter().GetResult();
            ((IDisposable)App).Dispose();
        }
    }

    public static class ServerHost
    {
        /// <summary>Starts the server stand-in on 127.0.0.1:port (0 = a free port) with the seed data of dataDir
        /// (null = ServerSettings.DataDir). Every static Map(WebApplication, ServerState) in Server.Api is mapped.</summary>
        public static ServerInstance Start(int port = 0, string dataDir = null)
        {
            dataDir = Path.GetFullPath(dataDir ?? ServerSettings.DataDir);
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders()
                .AddSimpleConsole(o => o.SingleLine = true)
                .SetMinimumLevel(LogLevel.Information)
                .AddFilter("Microsoft", LogLevel.Warning)
                .AddFilter("System", LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.IncludeFields = true);
            var app = builder.Build();
            var log = app.Services.GetRequiredService<ILoggerFactory>().CreateLogger("Server");
            var state = new ServerState(dataDir, log);
            var filesDir = Path.Combine(dataDir, "files");

            app.Use(async (context, next) =>
            {
                await next();
                log.LogInformation("{Method} {Path}{Query} {Status}", context.Request.Method, context.Request.Path, context.Request.QueryString, context.Response.StatusCode);
            });
            app.Use((context, next) => Abp.CatchErrors(context, next, log));
            app.Use((context, next) =>
            {
                var path = context.Request.Path.Value;
                if (path != null && path.Contains("//")) context.Request.Path = Regex.Replace(path, "/{2,}", "/");
                return next();
            });
            ResourceFiles.UseFiles(app, filesDir);
            app.UseRouting();
            ResourceFiles.Map(app, filesDir);
            foreach (var api in typeof(ServerHost).Assembly.GetTypes().Where(t => t.Namespace == "Server.Api"))
            {
                api.GetMethod("Map", new[] { typeof(WebApplication), typeof(ServerState) })?.Invoke(null, new object[] { app, state });
            }

            app.StartAsync().GetAwaiter().GetResult();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            log.LogInformation("Server stand-in on {Url}, data {DataDir}", address, dataDir);
            return new ServerInstance(app, address, state);
        }
    }
}
