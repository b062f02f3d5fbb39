using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Com.Dorlerex.FlowAutomation.RpcBridge
{
    /// <summary>
    /// Wraps one HttpClient whose connections to a server are capped at MAX_CONCURRENT_REQUESTS,
    /// and can swap in a cookie-carrying client once.
    /// </summary>
    internal class FantasioHttpClient : IDisposable
    {
        private HttpClient _httpClient;
        /// <summary>
        /// The initial value only has to fail StartsWith for the first real URI, so the first call
        /// always records a base URL and sets its connection limit.
        /// </summary>
        private string baseUrl = "default";
        private const int MAX_CONCURRENT_REQUESTS = 20;
        private bool cookiesSet = false;

        public FantasioHttpClient()
        {
            var handler = new HttpClientHandler() { MaxConnectionsPerServer = MAX_CONCURRENT_REQUESTS };

            _httpClient = new HttpClient(handler);
        }

        /// <summary>
        /// Sends a GET request to the specified URI and returns the response body as a stream.
        /// </summary>
        /// <param name="uri">The URI of the resource to retrieve.</param>
        /// <param name="cookieContainer">The cookie container to use in the request.</param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the HTTP status code and the stream of the response body.</returns>
        public async Task<(HttpStatusCode, Stream)> GetFileStream(string uri, CookieContainer cookieContainer)
        {
            HttpResponseMessage response;
            Stream stream = null;
            HttpStatusCode status;

            var timer = new Stopwatch();
            timer.Start();

            // must only be done once
            if (cookieContainer != null && cookieContainer.Count > 0 && !cookiesSet)
            {
                // HttpClient cannot take cookies after construction, so a new client is built
                // here; the previous client is replaced without being disposed.
                var handler = new HttpClientHandler()
                {
                    CookieContainer = cookieContainer,
                    UseCookies = true,
                    MaxConnectionsPerServer = MAX_CONCURRENT_REQUESTS
                };

                _httpClient = new HttpClient(handler);
                // Later containers are ignored, even with different cookies, because the flag is
                // never reset.
                cookiesSet = true;
            }

			// must only be done once per base url
            if (!uri.StartsWith(baseUrl))
            {
                baseUrl = new Uri(uri).GetLeftPart(UriPartial.Authority);

                // Set the maximum number of concurrent connections
                var servicePoint = ServicePointManager.FindServicePoint(new Uri(baseUrl));
                // The same cap of 20 is applied to the ServicePoint for this authority.
                servicePoint.ConnectionLimit = MAX_CONCURRENT_REQUESTS;
            }

            // Any non-success status returns without throwing; a transport failure throws to the
            // caller.
            response = await _httpClient.GetAsync(uri);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // Only a 200 response yields a stream; every other status returns a null stream,
                // and the caller owns and must dispose the stream it receives.
                stream = await response.Content.ReadAsStreamAsync();
            }
            status = response.StatusCode;

            return (status, stream);
        }

        public void Dispose()
        {
			_httpClient.Dispose();
        }
    }
}
