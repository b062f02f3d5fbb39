using System.Net;

namespace Ralsanex.FastReporter.HostApplication.Exchange.WebApi
{
    /// <summary>
    /// A client of the cloud web APIs that need the signed-in user: each request carries the user's token.
    /// </summary>
    public abstract class CloudWebApiClient : WebApiClient
    {
        private readonly IAuthTokenService authTokenService;

        internal CloudWebApiClient(AppInfo appInfo, WebExceptionHandler exceptionHandler, IAuthTokenService authTokenService)
            : base(appInfo, exceptionHandler)
        {
            this.authTokenService = authTokenService;
        }

        internal override void AddHeaders(HttpWebRequest request)
        {
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + authTokenService.GetToken();
        }
    }
}
