/*
 * Static helpers that return the directory holding this assembly and read the server's current
 * time from the job manager's serverinfo endpoint.
 */
#region

using System;
using System.Reflection;
using Ralsanex.TestFlow.JobManager.Definitions;
using Newtonsoft.Json.Linq;

#endregion

namespace Ralsanex.TestFlow.TFSCommunication
{
    public static class CommonUtils
    {
        public static string GetExecutingDirectoryName()
        {
            return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static DateTime GetServerCurrentDateAndTime(ITFSCommunicationOptions tfsCommunicationOption, string serverSessionToken)
        {
            string url = string.Format("{0}/{1}", tfsCommunicationOption.ServerList[ServerNames.JobManager], "utilitymanager/v1/serverinfo");

            var request = new WebRequestHandler(url, "GET", serverSessionToken);

            string response = request.GetResponse();

            // Reads data.result.serverTime. A missing key yields a null token, and the next index
            // on it throws.
            return JObject.Parse(response)["data"]["result"]["serverTime"].Value<DateTime>();
        }
    }
}
