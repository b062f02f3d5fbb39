using System.IO;
using System.Net;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
	/// <summary>
	/// Helper Methods to be used when dealing with HttpWebRequest
	/// </summary>
	public class WebRequestHelper
	{
		/// <summary>
		/// Method to create a http web request of given url and method.
		/// </summary>
		/// <param name="url">URL to create the webrequest.</param>
		/// <param name="method">Method for the webrequest.</param>
		/// <param name="contentType">Content type oh the http request.</param>
		/// <returns>HttpWebRequest created.</returns>
		public static HttpWebRequest CreateHttpWebRequest(string url, string method, string contentType)
		{
			// The cast yields null for non-HTTP schemes such as file, and null is then returned
			// unchanged.
			HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;

			// Sets Default Certificate Policy to avoid issues while web request is 
			// for Navigation link https
			System.Net.ServicePointManager.CertificatePolicy = new CertificationPolicy();

			// The defaults below are applied only to HTTP requests.
			if (request != null)
			{
				request.Method = method;
				// HTTP/1.0 is set below, so keep-alive is sent as an explicit header.
				request.KeepAlive = true;
				request.Accept = "*/*";
				// Requests are sent as HTTP/1.0, which has no chunked transfer, so the body length
				// is known before sending.
				request.ProtocolVersion = HttpVersion.Version10;
				// Timeout is 30000 milliseconds, which is 30 seconds.
				request.Timeout = 30000;
				// Redirects are returned to the caller instead of being followed.
				request.AllowAutoRedirect = false;
				request.ContentType = contentType;
			}

			return request;
		}

		/// <summary>
		///  Method to create a http web request of given url , method and given time out for web request..
		/// </summary>
		/// <param name="url">URL to create the webrequest.</param>
		/// <param name="method">Method for the webrequest.</param>
		/// <param name="contentType">Content type oh the http request.</param>
		/// <param name="timeout">Timeout for the web request.</param>
		/// <returns>HttpWebRequest created.</returns>
		public static HttpWebRequest CreateHttpWebRequest(string url, string method, string contentType, int timeout)
		{
			// Same as the overload above, except the timeout is given in seconds.
			HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;

			// Sets Default Certificate Policy to avoid issues while web request is 
			// for Navigation link https
			System.Net.ServicePointManager.CertificatePolicy = new CertificationPolicy();

			if (request != null)
			{
				request.Method = method;
				request.KeepAlive = true;
				request.Accept = "*/*";
				request.ProtocolVersion = HttpVersion.Version10;
				// The timeout is converted from seconds to milliseconds: 45 becomes 45000. A value
				// above 2147483 seconds overflows int.
				request.Timeout = timeout * 1000;
				request.AllowAutoRedirect = false;
				request.ContentType = contentType;
			}

			return request;
		}

		/// <summary>
		///  Method to create a http web request of given url , method and given data for the request..
		/// </summary>
		/// <param name="url">URL to create the webrequest.</param>
		/// <param name="method">Method for the webrequest.</param>
		/// <param name="contentType">Content type oh the http request.</param>
		/// <param name="data">Data that is to written into the request body.</param>
		/// <returns>HttpWebRequest created.</returns>
		public static HttpWebRequest CreateHttpWebRequest(string url, string method, string contentType, string data)
		{
			// Create Http web request for the given http url.
			HttpWebRequest request = CreateHttpWebRequest(url, method, contentType);
			// Writing the body opens the connection. The method must allow a body, or
			// GetRequestStream throws for GET.
			if (request != null)
			{
				// Write the given data in the request stream.
				using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
				{
					// The body is written with StreamWriter's default UTF-8 encoding. Closing the
					// writer closes the request stream.
					sw.Write(data);
					sw.Close();
				}
			}

			return request;
		}


		/// <summary>
		///  Method to create a http web request of given url , method , data and given time out for web request..
		/// </summary>
		/// <param name="url">URL to create the webrequest.</param>
		/// <param name="method">Method for the webrequest.</param>
		/// <param name="contentType">Content type oh the http request.</param>
		/// <param name="data">Data that is to written into the request body.</param>
		/// <param name="timeout">Timeout for the web request.</param>
		/// <returns>HttpWebRequest created.</returns>
		public static HttpWebRequest CreateHttpWebRequest(string url, string method, string contentType, string data, int timeout)
		{
			// Create Http web request for the given http url.
			HttpWebRequest request = CreateHttpWebRequest(url, method, contentType, timeout);
			// The timeout is applied before the body is written, so it also covers the connection
			// made for the write.
			if (request != null)
			{
				// Write the given data in the request stream.
				using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
				{
					// The request stream must be closed before GetResponse is called.
					sw.Write(data);
					sw.Close();
				}
			}

			return request;
		}


	}
}
