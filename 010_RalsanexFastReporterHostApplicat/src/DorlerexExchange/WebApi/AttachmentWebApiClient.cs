/*
 * Asks the attachment API for an upload location for one file in a workspace by posting its name,
 * then reads the upload URL and stored item name from the JSON reply. Callers get a success flag
 * with both strings, or false with two empty strings.
 */
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Newtonsoft.Json.Linq;

namespace Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi
{
    sealed class AttachmentWebApiClient : CloudWebApiClient
    {
        public AttachmentWebApiClient(AppInfo appInfo, WebExceptionHandler exceptionHandler, IAuthTokenService authTokenService)
            : base(appInfo, exceptionHandler, authTokenService) { }


        public (bool success, string uploadUrl, string fileItemName) GetAttachmentUrl(string workSpaceId, string fileName)
        {
            var dorlerexExchangeConfig = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>();
            // The base address comes from DorlerexExchangeConfig, looked up on each call.
            var getUrl = $"{dorlerexExchangeConfig.AttachmentApiUrl}/workspaces/{workSpaceId}/attachments";
            // For example, "report.pdf" gives the body { "file_name":"report.pdf" }.
            string bodyJsonString = "{ \"file_name\":\"" + fileName + "\" }";
            var request = CreateRequest("POST", getUrl, bodyJsonString);

            var responseString = GetResponseOrDefault(request);
            // A null or empty reply counts as failure.
            if (string.IsNullOrEmpty(responseString))
                return (false, string.Empty, string.Empty);

            var uploadUrl = WebRequestHelper.GetResponseObject(responseString, (JObject jObject) => jObject.Value<string>("upload_url"));
            var name = WebRequestHelper.GetResponseObject(responseString, (JObject jObject) => jObject.Value<string>("name"));
            // The result is only usable when both fields are present.
            if (string.IsNullOrEmpty(uploadUrl) || string.IsNullOrEmpty(name))
                return (false, string.Empty, string.Empty);

            return (true, uploadUrl, name);
        } 
    }
}
