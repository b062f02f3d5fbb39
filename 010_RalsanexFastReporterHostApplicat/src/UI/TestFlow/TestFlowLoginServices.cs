/*
 * Makes the HTTP calls for the TestFlow session and OAuth client lifecycle, using addresses,
 * tokens and client credentials stored in Settings.Default. ExecuteIamLogOut first deregisters the
 * server session through DeRegisterSessionOnServer and then revokes the access token. Neither
 * method lets an exception escape. RegisterDynamicClient registers a client name made unique by
 * appending a network adapter address, and returns the issued client credentials. Its request
 * errors and non-200 status codes pass to the caller.
 */
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.UI.TestFlow
{
    static class TestFlowLoginServices
    {
        internal static void DeRegisterSessionOnServer()
        {
            try
            {
                var serverUrl = Settings.Default.TestFlowBaseUrl;

                // The session to drop is identified by the TFS_AUTH_TOKEN header carrying the
                // stored session id. The response body is read and ignored, and any failure is
                // swallowed.
                var webRequest = WebRequestHelper.CreateHttpWebRequest(serverUrl + "/" + Settings.Default.TestFlow_DeRegisterSessionURL, "POST", "application/json");
                webRequest.Headers["TFS_AUTH_TOKEN"] = Settings.Default.TestFlow_SessionId;
                using (var reader = new StreamReader(webRequest.GetResponse().GetResponseStream()))
                {
                    reader.ReadToEnd();
                }

            }
            catch (Exception)
            {
            }
        }

        internal static void ExecuteIamLogOut()
        {
            try
            {
                DeRegisterSessionOnServer();
                // Because DeRegisterSessionOnServer swallows its own errors, the session id is
                // cleared whether or not the server accepted the request.
                Settings.Default.TestFlow_SessionId = string.Empty;

                var serverAddress = Settings.Default.TestFlow_ServerUrl;
                var access_token = Settings.Default.TestFlow_AccessToken;
                var tokenType = "access_token";

                var authServerAddress = string.Format("{0}/{1}",
                    serverAddress,
                    "oauth2/revoke");

                var postData = string.Format("token={0}&token_type_hint={1}",
                    access_token,
                    tokenType);

                var webRequest = WebRequestHelper.CreateHttpWebRequest(authServerAddress,
                                                                        "POST",
                                                                        "application/x-www-form-urlencoded",
                                                                        postData);

                // The revoke request authenticates with HTTP Basic, using the Base64 of
                // "clientId:clientSecret" from settings.
                var authorization = Encoding.UTF8.GetBytes(
                    string.Format("{0}:{1}",
                    Settings.Default.TestFlow_ClientId,
                    Settings.Default.TestFlow_clientSecret));

                webRequest.Headers["Authorization"] = string.Format("{0} {1}", "Basic", Convert.ToBase64String(authorization));

                using (var reader = new StreamReader(webRequest.GetResponse().GetResponseStream()))
                {
                    var response = reader.ReadToEnd();
                    // Any non-empty response body counts as a failed logout. The exception is
                    // caught just below, so callers never see it.
                    if (!string.IsNullOrEmpty(response))
                    {
                        throw new Exception("Logout unsuccessful");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        internal static ClientRegistrationResponse RegisterDynamicClient(string userName, string accountName, string clientName)
        {
            ClientRegistrationResponse clientRegistrationResponse = null;
            string serverUrl = Settings.Default.TestFlowBaseUrl + "/" + Settings.Default.TestFlow_DynamicClientRegistrationServerAddress;
            // The client name gets "-" plus an adapter address appended and is saved to settings,
            // so each machine registers under its own name.
            clientName = clientName + "-" + GetMacAddress();
            Settings.Default.TestFlow_ClientName = clientName;

            var request = new JObject
            {
                {"userName",userName},
                {"accountName",accountName },
                {"clientName",clientName},
                {"redirectUris",Settings.Default.TestFlow_RedirectUri }
            };
            JObject response;
            using (var webResponse = WebRequestHelper.CreateHttpWebRequest(serverUrl, "POST", "application/json", request.ToString()).GetResponse())
            using (var reader = new StreamReader(webResponse.GetResponseStream()))
            {
                response = JObject.Parse(reader.ReadToEnd());
            }

            if (response != null)
            {
                // The response is expected to wrap its outcome in data.status.code. With "200" and
                // a non-empty result the credentials are deserialized. With "200" and an empty
                // result the method returns null, so the caller keeps its old credentials.
                var code = response["data"]["status"]["code"].ToString();
                if (code == "200")
                {
                    if (response["data"]["result"].HasValues)
                    {
                        clientRegistrationResponse = JsonConvert.DeserializeObject<ClientRegistrationResponse>(response["data"]["result"].ToString());
                    }
                }
                else
                {
                    // Any other status code becomes an exception whose text includes the looked-up
                    // error description.
                    throw new Exception("DCR :" + CommonMethods.GetErrorDescription(code));
                }
            }
            return clientRegistrationResponse;
        }

        private static string GetMacAddress()
        {
            var nics = NetworkInterface.GetAllNetworkInterfaces();
            var macAddress = string.Empty;

            try
            {
                foreach (var adapter in nics)
                {
                    // The check runs for every adapter, so adapters whose address string is empty
                    // are skipped. The first non-empty physical address is the one kept.
                    if (macAddress == string.Empty)
                    {
                        var properties = adapter.GetIPProperties();
                        macAddress = adapter.GetPhysicalAddress().ToString();
                    }
                }
            }
            catch
            {
                // If reading the adapters throws, a random number stands in, so the client name
                // still gets a suffix, though a different one on each call.
                macAddress = Convert.ToString(new System.Random().Next());
            }

            return macAddress;
        }

    }

}
