/*
 * Posts a measurement brief to a workspace's results endpoint and reports success only when the
 * reply carries a resultId that parses as a GUID. The JSON body is assembled by hand, while
 * request creation and response reading come from the inherited cloud client.
 */
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.Exchange.WebApi;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralsanex.FastReporter.HostApplication.DorlerexExchange.WebApi
{
    internal sealed class MeasurementWebApiClient : CloudWebApiClient
    {
        public MeasurementWebApiClient(AppInfo appInfo, WebExceptionHandler exceptionHandler, IAuthTokenService authTokenService) :
            base(appInfo, exceptionHandler, authTokenService)
        {
        }

        /// <summary>
        /// The brief is spliced in unquoted, so it must already be a valid JSON value; the name and
        /// complement names go through JsonConvert.ToString, which quotes and escapes them.
        /// </summary>
        public bool UploadBrief(string workSpaceId, string measurementName, string brief, List<string> complements)
        {
            string url = FastReporterHaServices.CreateInstance().GetService<DorlerexExchangeConfig>().MeasurementApiUrl + $"/workspaces/{workSpaceId}/results";
            // For complements ["a","b"] this yields , "complements": [{ "name": "a" },{ "name":
            // "b" }]; an empty list omits the key entirely.
            string complementValues = complements.Count > 0
                ? ", \"complements\": [" + string.Join(",", complements.Select(c => $"{{ \"name\": {JsonConvert.ToString(c)} }}")) + "]"
                : string.Empty;
            string body = $"{{ \"name\":{JsonConvert.ToString(measurementName)}, \"brief\":{brief}, \"metadata\":{{}} {complementValues} }}";

            HttpWebRequest httpWebRequest = CreateRequest("POST", url, body);

            string responseBody = GetResponseOrDefault(httpWebRequest);
            // A null or empty response counts as failure before any parsing is attempted.
            if (string.IsNullOrEmpty(responseBody)) return false;

            string resultId = WebRequestHelper.GetResponseObject(responseBody, jObject => jObject.Value<string>("resultId"));
            // A missing resultId or one that is not a GUID is treated as a failed upload.
            return resultId != null && Guid.TryParse(resultId, out _);
        }
    }
}
