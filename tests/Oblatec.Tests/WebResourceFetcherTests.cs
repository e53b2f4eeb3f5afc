/*
 * Runs WebResourceFetcher against a local HttpListener that plays the server or a proxy. The tests
 * check how form fields are encoded, what comes back when nothing listens, and how a manual proxy
 * with credentials is used. Each test writes the shared Connection setting through Fetch before
 * the fetcher is built, then waits for the listener task before asserting on what it captured.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Http;
using Xunit;

namespace Oblatec.Tests
{
    public class WebResourceFetcherTests
    {
        /// <summary>
        /// Binding port 0 lets the system pick an unused port; stopping the listener frees it
        /// again, so nothing listens there until a test starts its own listener.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Fields come as name, value pairs in turn; an odd count throws when fields[i + 1] is
        /// read.
        /// </summary>
        static string Fetch(string url, string connection, params string[] fields)
        {
            Properties.Settings.Default.Connection = connection;
            var fetcher = new WebResourceFetcher(url);
            for (var i = 0; i < fields.Length; i += 2)
                fetcher.AddFormField(fields[i], fields[i + 1]);
            return fetcher.FetchContent();
        }

        static void Answer(HttpListenerContext context, int status, string body)
        {
            context.Response.StatusCode = status;
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        [Fact]
        public void FormFieldsArriveUrlEncoded()
        {
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                string body = null;
                var server = Task.Run(() =>
                {
                    var context = listener.GetContext();
                    body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    Answer(context, 200, "{\"Result\":\"ok\"}");
                });

                var noProxy = (string)StringResources.StringLookup.n8nXKF5fEt(2008);
                var text = Fetch($"http://127.0.0.1:{port}/login", noProxy, "FelhasználóNév", "a&b=c کتاب", "Version", "1");
                // Waiting lets the server task assign body before it is compared.
                server.Wait(5000);

                Assert.Equal("{\"Result\":\"ok\"}", text);
                // The field name goes out as given while the value is URL-encoded, so its &, = and
                // space cannot split the field; parsing the body gives the value back.
                Assert.Equal("FelhasználóNév=" + HttpUtility.UrlEncode("a&b=c کتاب") + "&Version=1", body);
                Assert.Equal("a&b=c کتاب", HttpUtility.ParseQueryString(body)["FelhasználóNév"]);
            }
        }

        [Fact]
        public void RefusedConnectionGivesTheFallbackText()
        {
            var noProxy = (string)StringResources.StringLookup.n8nXKF5fEt(2008);

            // Nothing listens on the fresh port, so the connection is refused.
            var text = Fetch($"http://127.0.0.1:{FreePort()}/login", noProxy, "Protocol", "B3X");

            Assert.Equal(StringResources.StringLookup.n8nXKF5fEt(2978), text);
        }

        [Fact]
        public void ManualProxyCarriesTheRequestWithItsCredentials()
        {
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                // Uses a wildcard prefix, since the proxied request names books.oblatec.test as
                // its host rather than 127.0.0.1.
                listener.Prefixes.Add($"http://*:{port}/");
                listener.Start();
                string target = null, credentials = null;
                var proxy = Task.Run(() =>
                {
                    // Like a real proxy, the first request is challenged, and the client answers
                    // with the credentials it was given.
                    var first = listener.GetContext();
                    first.Response.AddHeader("Proxy-Authenticate", "Basic realm=\"proxy\"");
                    Answer(first, 407, "");
                    var second = listener.GetContext();
                    target = second.Request.RawUrl;
                    credentials = second.Request.Headers["Proxy-Authorization"];
                    Answer(second, 200, "via proxy");
                });

                // The connection string holds host, port, user and password split on semicolons;
                // the password keeps its own semicolon, as the expected credentials show.
                var text = Fetch("http://books.oblatec.test/login", $"127.0.0.1;{port};reader;se;cret", "Protocol", "B3X");
                proxy.Wait(5000);

                Assert.Equal("via proxy", text);
                // A request sent through a proxy carries the full URL, not just the path.
                Assert.Equal("http://books.oblatec.test/login", target);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("reader:se;cret")), credentials);
            }
        }
    }
}
