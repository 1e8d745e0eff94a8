using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Albelio.Buddy.Stubs.WebApi;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Albelio.Buddy.Tests
{
    /// <summary>
    /// Starts the Web API stand-in in-process on a free loopback port and points
    /// BUDDY_WEBAPI_URL (read by WebAPIContacter on every call) at it.
    /// </summary>
    public sealed class WebApiFixture : IDisposable
    {
        public WebApplication App { get; }
        public string Url { get; }

        public WebApiFixture()
        {
            App = WebApiServer.Start("http://127.0.0.1:0");
            Url = App.Urls.First().TrimEnd('/') + "/";
            Environment.SetEnvironmentVariable("BUDDY_WEBAPI_URL", Url);
        }

        public void Dispose()
        {
            App.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)App).Dispose();
        }

        /// <summary>Polls get (up to 5 s) until done holds; answers the last value.</summary>
        public static async Task<T> Until<T>(Func<Task<T>> get, Func<T, bool> done)
        {
            var clock = Stopwatch.StartNew();
            T value;
            while (!done(value = await get()) && clock.Elapsed < TimeSpan.FromSeconds(5))
                await Task.Delay(25);
            return value;
        }
    }

    [CollectionDefinition("webapi")]
    public class WebApiCollection : ICollectionFixture<WebApiFixture> { }
}
