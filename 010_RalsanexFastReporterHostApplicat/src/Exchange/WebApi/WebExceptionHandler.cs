using System;
using System.Net;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    /// <summary>
    /// Turns the failures of the cloud web requests into the host's terms: a refused authorization raises
    /// Unauthorized (the signed-in user loses access), any other failure is a NoWebAccessException.
    /// </summary>
    public sealed class WebExceptionHandler : ICloudAccessibility
    {
        public event EventHandler Unauthorized;

        internal Exception Handle(WebException exception)
        {
            if (exception.Response is HttpWebResponse response &&
                (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.Forbidden))
            {
                Unauthorized?.Invoke(this, EventArgs.Empty);
                return new UserUnauthenticatedException();
            }

            return new NoWebAccessException(exception.Message, exception);
        }
    }
}
