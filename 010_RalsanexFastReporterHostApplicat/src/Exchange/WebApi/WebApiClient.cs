using System.IO;
using System.Net;
using System.Text;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    /// <summary>
    /// A client of the cloud web APIs: JSON requests that tell the application and machine, and their answers,
    /// with failures handed to the WebExceptionHandler.
    /// </summary>
    public abstract class WebApiClient
    {
        private readonly AppInfo appInfo;
        private readonly WebExceptionHandler exceptionHandler;

        internal WebApiClient(AppInfo appInfo, WebExceptionHandler exceptionHandler)
        {
            this.appInfo = appInfo;
            this.exceptionHandler = exceptionHandler;
        }

        internal HttpWebRequest CreateRequest(string method, string url, string body = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "application/json";
            request.Headers["X-App-Version"] = appInfo.AppVersion;
            request.Headers["X-App-Build"] = appInfo.AppBuild;
            request.Headers["X-Os-Name"] = appInfo.OsName;
            request.Headers["X-Os-Version"] = appInfo.OsVersion;
            request.Headers["X-Device-Model"] = appInfo.DeviceModel;
            AddHeaders(request);
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/json";
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            return request;
        }

        /// <summary>Headers a client adds before the body is written.</summary>
        internal virtual void AddHeaders(HttpWebRequest request)
        {
        }

        /// <summary>The answer's body; a failure is thrown as the handler names it.</summary>
        internal string GetResponse(HttpWebRequest request)
        {
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException exception)
            {
                throw exceptionHandler.Handle(exception);
            }
        }

        /// <summary>The answer's body, or null when the request fails.</summary>
        internal string GetResponseOrDefault(HttpWebRequest request)
        {
            try
            {
                return GetResponse(request);
            }
            catch (NoWebAccessException)
            {
                return null;
            }
        }
    }
}
