/*
 * Runs the HTTP and URL helpers against a local listener whose replies depend on the request path,
 * and checks Unix time conversion and random code generation. The server is shared by every test
 * in the class through the xUnit class fixture. It starts in its constructor and serves requests
 * on a background loop until disposal closes the listener.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Backpack.Helpers;
using Xunit;

namespace Backpack.Tests
{
    /// <summary>
    /// A server on 127.0.0.1 that answers by path: /ok, /echo, /missing, /found and /moved.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        public LocalServer()
        {
            // The prefix must end in a slash for HttpListener to accept it.
            Url = $"http://127.0.0.1:{FreePort()}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Serve runs on its own without being awaited; the constructor returns as soon as the
            // listener is started.
            Task.Run(Serve);
        }

        public string Url { get; }

        /// <summary>
        /// A port on 127.0.0.1 that nothing listens on once this returns.
        /// </summary>
        public static int FreePort()
        {
            // Port 0 lets the system choose an unused port, which is read back and then released.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Closing the listener in Dispose makes this wait throw, which ends the loop.
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                var response = context.Response;
                // Paths with no case of their own, such as /ok, get this body with status 200; the
                // redirect cases keep this body too.
                string body = "hello";
                switch (context.Request.Url.AbsolutePath)
                {
                    case "/echo":
                        using (var reader = new StreamReader(context.Request.InputStream))
                        {
                            // Echoes the verb and the request body, so a POST of order 7 answers
                            // POST order 7.
                            body = context.Request.HttpMethod + " " + reader.ReadToEnd();
                        }
                        break;
                    case "/missing":
                        response.StatusCode = 404;
                        body = "nope";
                        break;
                    case "/found":
                        response.StatusCode = 302;
                        response.RedirectLocation = "http://127.0.0.1/target";
                        break;
                    case "/moved":
                        response.StatusCode = 301;
                        response.RedirectLocation = "http://127.0.0.1/permanent";
                        break;
                }

                var bytes = System.Text.Encoding.UTF8.GetBytes(body);
                response.OutputStream.Write(bytes, 0, bytes.Length);
                // Close sends the status and body and frees the loop for the next request.
                response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    /// <summary>
    /// One LocalServer is built for the class and passed to each test's constructor.
    /// </summary>
    public class HelpersTests : IClassFixture<LocalServer>
    {
        private readonly string _url;

        public HelpersTests(LocalServer server)
        {
            _url = server.Url;
        }

        [Fact]
        public void ExecuteRequestReturnsBodyAndStatus()
        {
            var ok = HttpClientHelper.ExecuteRequest(_url + "ok");
            Assert.Equal("hello", ok.Result);
            Assert.Equal(HttpStatusCode.OK, ok.Status);

            var echo = HttpClientHelper.ExecuteRequest(_url + "echo", "POST", "order 7", "text/plain");
            Assert.Equal("POST order 7", echo.Result);

            // A 404 comes back as a normal result with its status and body rather than as an
            // exception.
            var missing = HttpClientHelper.ExecuteRequest(_url + "missing");
            Assert.Equal(HttpStatusCode.NotFound, missing.Status);
            Assert.Equal("nope", missing.Result);

            // A port with no listener refuses the connection, which surfaces as WebException.
            Assert.Throws<WebException>(() => HttpClientHelper.ExecuteRequest($"http://127.0.0.1:{LocalServer.FreePort()}/"));
        }

        [Fact]
        public async Task ExecuteRequestAsyncReturnsBodyAndStatus()
        {
            var echo = await HttpClientHelper.ExecuteRequestAsync(_url + "echo", "POST", "order 7", "text/plain");
            Assert.Equal("POST order 7", echo.Result);
            Assert.Equal(HttpStatusCode.OK, echo.Status);

            var missing = await HttpClientHelper.ExecuteRequestAsync(_url + "missing");
            Assert.Equal(HttpStatusCode.NotFound, missing.Status);
            Assert.Equal("nope", missing.Result);

            await Assert.ThrowsAsync<WebException>(() => HttpClientHelper.ExecuteRequestAsync($"http://127.0.0.1:{LocalServer.FreePort()}/"));
        }

        [Fact]
        public void RedirectUrlIsTheLocationOfA301Or302()
        {
            Assert.Equal("http://127.0.0.1/target", UrlHelper.GetRedirectUrl(_url + "found"));
            Assert.Equal("http://127.0.0.1/permanent", UrlHelper.GetRedirectUrl(_url + "moved"));
            // A 200 reply has no redirect, so the result is the empty string.
            Assert.Equal(string.Empty, UrlHelper.GetRedirectUrl(_url + "ok"));
        }

        [Fact]
        public void UnixTimeConvertsBothWays()
        {
            var day = new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc);

            Assert.Equal(86400, day.ToUnixTime());
            // 02:00 at +2 hours is midnight UTC on 2 January 1970, one day of 86400 seconds after
            // the epoch.
            Assert.Equal(86400, new DateTimeOffset(1970, 1, 2, 2, 0, 0, TimeSpan.FromHours(2)).ToUnixTime());
            Assert.Equal(-86400, UnixTimeHelper.EpochDateTime.AddDays(-1).ToUnixTime());
            Assert.Equal(day, 86400L.FromUnixTime());
            Assert.Equal(DateTimeKind.Utc, 86400L.FromUnixTime().Kind);
            // Fractional seconds survive the conversion from double: 86400.5 lands half a second
            // after the day starts.
            Assert.Equal(day.AddSeconds(0.5), 86400.5d.FromUnixTime());
            Assert.Equal(new DateTimeOffset(day), ((long?)86400).FromUnixTime());
        }

        [Fact]
        public void UnixTimeRoundsTiesToEvenAndTreatsZeroAsMissing()
        {
            // Half seconds round to the even neighbour: 2.5 gives 2 and 3.5 gives 4.
            Assert.Equal(2, UnixTimeHelper.EpochDateTime.AddSeconds(2.5).ToUnixTime());
            Assert.Equal(4, UnixTimeHelper.EpochDateTime.AddSeconds(3.5).ToUnixTime());
            // Zero is read as no value, so a nullable input of 0 gives null just as null itself
            // does.
            Assert.Null(((long?)0).FromUnixTime());
            Assert.Null(((long?)null).FromUnixTime());
        }

        [Fact]
        public void RandomUrlSafeStringHasTheLengthAndOnlyLettersAndDigits()
        {
            Assert.Equal(5, UrlHelper.GenerateRandomUrlSafeString().Length);
            string text = UrlHelper.GenerateRandomUrlSafeString(12);
            Assert.Equal(12, text.Length);
            Assert.True(text.All(char.IsAsciiLetterOrDigit));
        }

        [Fact]
        public void RandomUrlSafeStringTakesEachSetInTurnWithoutRepeats()
        {
            string text = UrlHelper.GenerateRandomUrlSafeString(30);

            // With 30 characters, ten distinct digits, ten distinct lowercase and ten distinct
            // uppercase letters can only occur if each set supplies exactly ten characters and
            // none repeats.
            Assert.Equal(10, text.Where(char.IsAsciiDigit).Distinct().Count());
            Assert.Equal(10, text.Where(char.IsAsciiLetterLower).Distinct().Count());
            Assert.Equal(10, text.Where(char.IsAsciiLetterUpper).Distinct().Count());
            // A one-character code is expected to be a digit at least once in 100 tries.
            Assert.Contains(Enumerable.Range(0, 100), _ => char.IsAsciiDigit(UrlHelper.GenerateRandomUrlSafeString(1)[0]));
        }
    }
}
