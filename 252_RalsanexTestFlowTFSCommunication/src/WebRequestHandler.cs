/*
 * Sends one HTTP request authenticated by a raw TFS_AUTH_TOKEN header and returns the response
 * text. The private constructor sets a 120000 ms (two-minute) timeout and turns off keep-alive.
 * The public constructors allow only GET or POST, and the data overload stages a UTF-8 JSON body.
 * GetResponse writes that body, sends the request, records Status and reads the reply; a
 * WebRequest cannot be resent, so each instance serves one call.
 */
using System.Net;
using System.Text;
using System;
using System.IO;

namespace Ralsanex.TestFlow.TFSCommunication
{
    public class WebRequestHandler
    {
        private readonly WebRequest m_request;
        private readonly byte[] m_requestData;

        private WebRequestHandler(string url, string serverSessionToken)
        {
            m_request = WebRequest.Create(url);
            m_request.Timeout = 120000;
            ((HttpWebRequest)m_request).AllowWriteStreamBuffering = true;
            ((HttpWebRequest)m_request).KeepAlive = false;
            // The token is sent unchanged in a custom header, without the bearer scheme that
            // TMResultFileUploadOperation uses.
            m_request.Headers["TFS_AUTH_TOKEN"] = serverSessionToken;
        }

        public WebRequestHandler(string url, string method, string serverSessionToken) : this(url, serverSessionToken)
        {
            // The comparison is case-sensitive, so "get" or "PUT" throws before any request is
            // sent.
            if (method.Equals("GET") || method.Equals("POST"))
            {
                m_request.Method = method;
            }
            else
            {
                throw new Exception("Invalid Method Type");
            }
        }

        /// <summary>
        /// The body is written when GetResponse is called, so headers added through AddHeader before
        /// then are sent with the request.
        /// </summary>
        public WebRequestHandler(string url, string method, string data, string serverSessionToken) : this(url, method, serverSessionToken)
        {
            var raw_request_data = data;
            // ContentLength counts UTF-8 bytes, not characters: "é" is one character but two
            // bytes. A null data string throws here.
            var encoded_request_data = Encoding.UTF8.GetBytes(raw_request_data);
            m_request.ContentType = "application/json";
            m_request.ContentLength = encoded_request_data.Length;
            m_requestData = encoded_request_data;
        }

        /// <summary>
        /// Set only when GetResponse gets a response; 4xx and 5xx statuses throw WebException
        /// before this is assigned, so it keeps its previous value.
        /// </summary>
        public HttpStatusCode Status { get; private set; }

        public string GetResponse()
        {
            var result = string.Empty;

            // Only the data constructor sets m_requestData, so GET and body-less POST requests
            // send no body.
            if (m_requestData != null)
            {
                using (var outputStream = m_request.GetRequestStream())
                {
                    outputStream.Write(m_requestData, 0, m_requestData.Length);
                }
            }

            using (var response = m_request.GetResponse())
            {
                Status = ((HttpWebResponse)response).StatusCode;
                using (var stream = response.GetResponseStream())
                {
                    if (stream != null)
                    {
                        using (var streamReader = new StreamReader(stream))
                        {
                            result = streamReader.ReadToEnd();
                        }
                    }
                }
            }

            return result;
        }

        public bool AddHeader(string key, string value)
        {
            if (m_request != null)
            {
                var hreq = m_request as HttpWebRequest;
                if (hreq != null)
                {
                    // The indexer replaces any existing value for the key. Restricted headers such
                    // as Content-Type throw ArgumentException here and must be set through
                    // properties.
                    hreq.Headers[key] = value;
                }
                else
                {
                    return false;   //couldn't cast, so query isn't http based
                }
            }
            else
            {
                return false;   //request is null
            }

            return true;
        }

        /// <summary>
        /// Cancels a pending request; any exception from Abort is swallowed, so calling this never
        /// throws.
        /// </summary>
        public void Abort()
        {
            if (m_request != null)
                try
                {
                    m_request.Abort();
                }
                catch (Exception)
                {
                }
        }
    }
}
