/*
 * Sends a URL-encoded form as an HTTP POST and returns the response body as text. The constructor
 * creates the request, AddFormField collects encoded pairs, and FetchContent sets the proxy from
 * the connection setting, joins the pairs into the body, sends it and reads the reply. Fields must
 * be added before FetchContent, because the body is built only there. Any failure yields a fixed
 * lookup string in place of the body.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;

namespace Http
{
    class WebResourceFetcher
    {
        readonly WebRequest request;
        HttpWebResponse response;
        /// <summary>
        /// Each entry is a finished "key=value" pair, and only the value is URL-encoded.
        /// </summary>
        readonly ArrayList formFields;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebResourceFetcher(string url)
        {
            request = WebRequest.Create(url);
            request.Method = "POST";
            formFields = new ArrayList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFormField(string key, string value)
        {
            // For example, key "q" with value "a b&c" gives "q=a+b%26c".
            formFields.Add(key + "=" + HttpUtility.UrlEncode(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public String FetchContent()
        {
            string text;

            try
            {
                // Besides the fixed modes, this setting holds "host;port" or
                // "host;port;user;password", where the password may hold ';' itself. A string with
                // no ';' leaves the request's default proxy in place.
                string connection = Oblatec.Properties.Settings.Default.Connection;

                // The setting is checked against three lookup modes in turn. One clears the proxy,
                // one keeps the request's default proxy, and one uses a WebProxy with the user's
                // default credentials. Any other string is parsed as manual proxy text.
                if (connection == (string)StringResources.StringLookup.n8nXKF5fEt(2008))
                {
                    request.Proxy = null;
                }
                else if (connection != (string)StringResources.StringLookup.n8nXKF5fEt(2014))
                {
                    if (connection == (string)StringResources.StringLookup.n8nXKF5fEt(2002))
                    {
                        WebProxy systemProxy = new WebProxy();
                        systemProxy.UseDefaultCredentials = true;
                        request.Proxy = systemProxy;
                    }
                    else
                    {
                        string[] parts = connection.Split(new char[] { ';' }, 4);

                        // A string like "host;8080" gives two parts. A port that is not a number
                        // makes int.Parse throw, and the catch below handles it.
                        if (parts.Length > 1)
                        {
                            WebProxy manualProxy = new WebProxy(parts[0], int.Parse(parts[1]));
                            manualProxy.UseDefaultCredentials = false;
                            // Credentials are set only when four parts are given. Three parts give
                            // a proxy without credentials.
                            if (parts.Length == 4)
                            {
                                manualProxy.Credentials = new NetworkCredential(parts[2], parts[3]);
                            }

                            request.Proxy = manualProxy;
                        }
                    }
                }

                request.ContentType = "application/x-www-form-urlencoded";

                string body = String.Join("&", (string[])formFields.ToArray(typeof(string)));

                // StreamWriter writes UTF-8 with no byte-order mark, so this byte count matches
                // what is sent even when values hold non-ASCII text.
                request.ContentLength = Encoding.UTF8.GetByteCount(body);

                StreamWriter requestWriter = new StreamWriter(request.GetRequestStream()); //Send Request

                requestWriter.Write(body);
                requestWriter.Close();

                response = (HttpWebResponse)request.GetResponse();

                text = new StreamReader(response.GetResponseStream()).ReadToEnd(); //Get Result
            }
            catch
            {
                // Errors from the proxy setting, the network or the reply all end here.
                text = (string)StringResources.StringLookup.n8nXKF5fEt(2978);
            }


            return text;
        }
    }
}
