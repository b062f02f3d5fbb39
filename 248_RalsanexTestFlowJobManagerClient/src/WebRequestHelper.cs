namespace Ralsanex.TestFlow.JobManager.Client
{
    using System.IO;
    using System.Net;

    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// The web request helper.
    /// </summary>
    internal class WebRequestHelper
    {
        /// <summary>
        /// The create http web request.
        /// </summary>
        /// <param name="url">
        /// The url.
        /// </param>
        /// <param name="method">
        /// The method.
        /// </param>
        /// <param name="contentType">
        /// The content type.
        /// </param>
        /// <returns>
        /// The <see cref="HttpWebRequest"/>.
        /// </returns>
        public static HttpWebRequest CreateHttpWebRequest(string url, string method,string contentType)
        {
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            if (httpWebRequest != null)
            {
                httpWebRequest.Method = method;
                // Each request uses HTTP/1.0 without keep-alive, so a new connection is opened per
                // call.
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Accept = "*/*";
                httpWebRequest.ProtocolVersion = HttpVersion.Version10;
                // The timeout is in milliseconds: 120000 is two minutes.
                httpWebRequest.Timeout = 120000;
                // Redirects are not followed; a 3xx response goes back to the caller as it is.
                httpWebRequest.AllowAutoRedirect = false;
                httpWebRequest.ContentType = contentType;
                httpWebRequest.AllowWriteStreamBuffering = true;
            }

            return httpWebRequest;
        }

        /// <summary>
        /// The create http web request.
        /// </summary>
        /// <param name="url">
        /// The url.
        /// </param>
        /// <param name="method">
        /// The method.
        /// </param>
        /// <param name="contentType">
        /// The content type.
        /// </param>
        /// <param name="data">
        /// The data.
        /// </param>
        /// <returns>
        /// The <see cref="HttpWebRequest"/>.
        /// </returns>
        public static HttpWebRequest CreateHttpWebRequest(string url, string method, string contentType, string data)
        {
            HttpWebRequest httpWebRequest = CreateHttpWebRequest(url, method, contentType);
            if (httpWebRequest != null)
            {
                // The body is written when the request is created, so headers set afterwards by
                // callers must be allowed after GetRequestStream. StreamWriter defaults to UTF-8.
                using (var writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(data);
                    writer.Close();
                }
            }

            return httpWebRequest;
        }

        /// <summary>
        /// The get response data.
        /// </summary>
        /// <param name="webRequest">
        /// The web request.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetResponseData(HttpWebRequest webRequest)
        {
            // A non-2xx status makes GetResponse throw WebException, so error bodies never reach
            // callers as strings.
            using (var response = (HttpWebResponse)webRequest.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    if (stream != null)
                    {
                        using (StreamReader stReader = new StreamReader(stream))
                        {
                            return stReader.ReadToEnd();
                        }
                    }
                }

                response.Close();
            }

            // Reached only when the response has no stream; callers that parse JSON will then fail
            // on the empty string.
            return string.Empty;
        }
    }
}
