using System;
using System.IO;
using System.Linq;
using AndroidDevice;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FSLBuddyApp.Tests
{
    /// <summary>
    /// The app's data in a temporary folder, and the sign-video service on a free loopback port
    /// with App.BaseUrl pointed at it, so no test touches the user's data or the real address.
    /// </summary>
    public class AppFixture : IDisposable
    {
        readonly WebApplication server;

        public AppFixture()
        {
            DataFolder = Directory.CreateTempSubdirectory("fslbuddy-").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            server = SignVideoService.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            server.StartAsync().Wait();
            BaseUrl = server.Urls.Single() + "/api";
            App.BaseUrl = BaseUrl;
        }

        public string DataFolder { get; }

        public string BaseUrl { get; }

        public string VideoFile(int videoId) => Path.Combine(DataFolder, videoId + ".mp4");

        public void Dispose()
        {
            server.StopAsync().Wait();
            Directory.Delete(DataFolder, true);
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>Each test starts the app on the device, as the README's start command does.</summary>
    [Collection("app")]
    public abstract class DeviceTest : IDisposable
    {
        protected readonly AppFixture app;
        protected readonly StringWriter output = new StringWriter();
        protected readonly Phone phone;

        protected DeviceTest(AppFixture app)
        {
            this.app = app;
            foreach (var word in App.Db.GetWordsAsync().Result)
                App.Db.RemoveWordAsync(word).Wait();
            phone = Phone.Launch(TextWriter.Synchronized(output));
        }

        /// <summary>Taps each text in turn, once the screen shows it.</summary>
        protected string TapThrough(params string[] texts)
        {
            foreach (var text in texts)
            {
                Assert.Contains(": " + text, phone.WaitFor(": " + text));
                phone.Tap(text);
            }
            return phone.Look();
        }

        public void Dispose()
        {
            phone.Close();
            App.BaseUrl = app.BaseUrl;
        }
    }
}
