/*
 * Wraps one HTTP request to the queue server. The constructors chain to set the auth header, then
 * the method, then, when given, a UTF-8 JSON body that is written at construction time.
 * GetResponse then sends the request, records the HTTP status and returns the body text. Failures
 * are logged and rethrown, and Abort cancels the request while ignoring any error.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.Persistency
{
    internal class WebRequestHandler
    {
        private readonly WebRequest m_request;
        private readonly ILogger m_logger;
        public HttpStatusCode Status { get; set; }

        internal WebRequestHandler(string url, ILogger logger, string serverSessionToken)
        {
            m_request = WebRequest.Create(url);
            m_logger = logger;
            // Every request carries the session token in a TFS_AUTH_TOKEN header. The next lines
            // cast to HttpWebRequest, so a url that is not http or https fails here with
            // InvalidCastException.
            m_request.Headers["TFS_AUTH_TOKEN"] = serverSessionToken;
            ((HttpWebRequest)m_request).AllowWriteStreamBuffering = true;
            ((HttpWebRequest)m_request).KeepAlive = false;
        }

        internal WebRequestHandler(string url, string method, ILogger logger, string serverSessionToken)
            : this(url, logger, serverSessionToken)
        {
            // Only the exact, case-sensitive "GET" or "POST" is accepted; a request built without
            // this constructor keeps WebRequest's default method.
            if (method.Equals("GET") || method.Equals("POST"))
            {
                m_request.Method = method;
            }
            else
            {
                throw new Exception("Invalid Method Type");
            }
        }

        internal WebRequestHandler(string url, string method, string postData, ILogger logger, string serverSessionToken)
            : this(url, method, logger, serverSessionToken)
        {
            try
            {
                byte[] requestBytes = Encoding.UTF8.GetBytes(postData);

                m_request.ContentType = "application/json;charset=utf-8";
                // ContentLength is the byte count, not the string length: "é" is one char but two
                // UTF-8 bytes.
                m_request.ContentLength = requestBytes.Length;
                ((HttpWebRequest) m_request).AllowWriteStreamBuffering = true;

                using (Stream stream = m_request.GetRequestStream())
                    stream.Write(requestBytes, 0, requestBytes.Length);
            }
            catch (Exception ex)
            {
                m_logger.Error("WebRequestHandler: Constructor: ", ex);
                throw;
            }
        }

        internal string GetResponse()
        {
            try
            {
                using (var response = m_request.GetResponse())
                {
                    // GetResponse throws WebException for error statuses, so Status is set only on
                    // a successful reply and otherwise keeps its earlier value.
                    this.Status = ((HttpWebResponse)response).StatusCode;

                    using (var sStream = response.GetResponseStream())
                    {
                        using (var reader = new StreamReader(sStream))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.Error("WebRequestHandler: GetResponse: ", ex);
                throw;
            }
        }

        public void Abort()
        {
            if(m_request != null)
            {
                try
                {
                    m_request.Abort();
                }
                catch (Exception )
                {   
                }
            }
        }
    }
}
