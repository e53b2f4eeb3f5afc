using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;

namespace Http
{
    /// <summary>
    /// Builds one POST request per instance. Form fields are collected first and then sent once by
    /// FetchContent.
    /// </summary>
    class WebResourceFetcher
    {
        readonly WebRequest request;
        HttpWebResponse response;
        readonly ArrayList par;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebResourceFetcher(string url)
        {
            request = WebRequest.Create(url);
            request.Method = "POST";
            par = new ArrayList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddFormField(string key, string value)
        {
            // Only the value is URL-encoded, so keys are expected to be form-safe already.
            par.Add(key + "=" + HttpUtility.UrlEncode(value));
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
                string conn = Oblatec.Properties.Settings.Default.Connection;

                if (conn == (string)StringResources.StringLookup.n8nXKF5fEt(2008))
                {
                    request.Proxy = null;
                }
                else if (conn != (string)StringResources.StringLookup.n8nXKF5fEt(2014))
                {
                    if (conn == (string)StringResources.StringLookup.n8nXKF5fEt(2002))
                    {
                        WebProxy dp = new WebProxy();
                        dp.UseDefaultCredentials = true;
                        request.Proxy = dp;
                    }
                    else
                    {
                        string[] conntemp = conn.Split(new char[] { ';' }, 4);

                        if (conntemp.Length > 1)
                        {
                            // A non-numeric port makes int.Parse throw, and FetchContent then
                            // returns the fallback text.
                            WebProxy wp = new WebProxy(conntemp[0], int.Parse(conntemp[1]));
                            wp.UseDefaultCredentials = false;
                            // Credentials are set only when four parts are given. Three parts give
                            // a proxy without credentials.
                            if (conntemp.Length == 4)
                            {
                                wp.Credentials = new NetworkCredential(conntemp[2], conntemp[3]);
                            }

                            request.Proxy = wp;
                        }
                    }
                }

                // Proxy and headers must be set before GetRequestStream, because the request
                // cannot be changed once its stream is opened.
                request.ContentType = "application/x-www-form-urlencoded";

                string parms = String.Join("&", (string[])par.ToArray(typeof(string)));

                request.ContentLength = Encoding.UTF8.GetByteCount(parms);

                StreamWriter requestWriter = new StreamWriter(request.GetRequestStream()); //Send Request

                requestWriter.Write(parms);
                requestWriter.Close();

                response = (HttpWebResponse)request.GetResponse();

                text = new StreamReader(response.GetResponseStream()).ReadToEnd(); //Get Result
            }
            catch
            {
                // Any failure, whether proxy parsing, network or HTTP error, is reported as this
                // fixed text rather than thrown.
                text = (string)StringResources.StringLookup.n8nXKF5fEt(2978);
            }


            return text;
        }
    }
}
