using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Server;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The tests that boot the kernel share this collection: the kernel is one static object.</summary>
    [CollectionDefinition("Kernel", DisableParallelization = true)]
    public class KernelCollection
    {
    }

    /// <summary>
    /// The app as the Player starts it, against a server stand-in of its own on a free port, with a fresh
    /// data folder: the kernel is loaded when the constructor returns.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly ServerInstance Server;

        public App()
        {
            Server = ServerHost.Start();
            HostSettings.HostMap = HostSettings.ParseHostMap("*.example=" + Server.BaseUrl + ";cli.im=" + Server.BaseUrl);
            HostSettings.DataPath = Path.Combine(Path.GetTempPath(), "taldetec-tests", Path.GetRandomFileName());
            Host.Reset();
            global::Player.Player.Boot();
            RunUntil(() => uFrameKernel.IsKernelLoaded);
        }

        public T Resolve<T>() where T : class
        {
            return uFrameKernel.Container.Resolve<T>();
        }

        /// <summary>Every event of that type published from now on.</summary>
        public List<T> Events<T>()
        {
            var events = new List<T>();
            uFrameKernel.EventAggregator.GetEvent<T>().Subscribe(events.Add);
            return events;
        }

        public void Publish<T>(T evt)
        {
            uFrameKernel.EventAggregator.Publish(evt);
        }

        /// <summary>Runs frames until the condition holds; fails the test after the time given.</summary>
        public void RunUntil(Func<bool> condition, double seconds = 10)
        {
            Assert.True(Host.RunUntil(condition, seconds), "timed out");
        }

        /// <summary>Runs frames until the task ends, and hands back its result.</summary>
        public T Await<T>(Task<T> task)
        {
            RunUntil(() => task.IsCompleted);
            return task.Result;
        }

        /// <summary>Signs a user of the server's seed in through the app's UserService, by the SMS code the server
        /// sent, and publishes LoginEvent as the app's sign-in controllers do.</summary>
        public void SignIn(string phone)
        {
            var userService = Resolve<UserService>();
            Assert.True(Await(userService.RequestVerificationCode(phone)));
            Assert.True(Await(userService.LoginByCode(phone, Server.State.SmsCodes[phone])).IsSuccess);
            Publish(new LoginEvent { IsSuccess = true });
        }

        public void Dispose()
        {
            Host.Reset();
            Server.Dispose();
        }
    }
}
