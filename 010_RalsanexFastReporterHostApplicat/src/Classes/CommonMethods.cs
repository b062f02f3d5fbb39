using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.MeasurementMatching;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial;

namespace Ralsanex.FastReporter.HostApplication.Classes
{
    /// <summary>
    /// Helpers of the TestFlow sign-in (stored password, accounts, user, tokens, session), of the file naming
    /// lists of the save-as and job validator dialogs, and of the file dialogs.
    /// </summary>
    internal static class CommonMethods
    {
        internal enum MoveDirection
        {
            Up,
            Down
        }

        private const string CustomField = "%CustomField";

        #region TestFlow sign-in

        /// <summary>The password as stored in the settings: encrypted for the current user, base 64.</summary>
        internal static string Encrypt(string text)
        {
            byte[] bytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(text ?? string.Empty), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>The stored password in clear; empty when there is none or it cannot be read.</summary>
        internal static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception exception) when (exception is CryptographicException || exception is FormatException)
            {
                return string.Empty;
            }
        }

        internal static string GetErrorDescription(string code)
        {
            switch (code)
            {
                case "400":
                    return Resources.TestFlowErrorBadRequest;
                case "401":
                case "403":
                    return Resources.TestFlowErrorUnauthorized;
                case "404":
                    return Resources.TestFlowErrorNotFound;
                default:
                    return string.Format(Resources.TestFlowErrorCode, code);
            }
        }

        /// <summary>The accounts (tenants) of the user on the TestFlow identity server; none, with the reason, when it refuses.</summary>
        internal static List<Tenant> GetTenants(string userName, string password, out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                var request = new JObject { { "userName", userName }, { "password", Decrypt(password) } };
                JObject response = Post(Settings.Default.TestFlow_ServerUrl + "/api/v1/tenants", request.ToString(), null);
                var tenants = response["data"]?["result"]?.ToObject<List<Tenant>>();
                if (tenants == null || tenants.Count == 0)
                {
                    errorMessage = Resources.IncorrectCredentials;
                    return new List<Tenant>();
                }
                return tenants;
            }
            catch (WebException exception)
            {
                errorMessage = exception.Response is HttpWebResponse response
                    ? GetErrorDescription(((int)response.StatusCode).ToString())
                    : Resources.NoInternetMessage;
                return new List<Tenant>();
            }
        }

        internal static UserInfo GetUserInfo(string accessToken)
        {
            var request = WebRequestHelper.CreateHttpWebRequest(Settings.Default.TestFlow_ServerUrl + "/oauth2/userinfo", "GET", "application/json");
            request.Headers["Authorization"] = "Bearer " + accessToken;
            using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                return JsonConvert.DeserializeObject<UserInfo>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// A new access token for the signed-in user from the refresh token, when the old one expired. False when
        /// the identity server refuses or cannot be reached.
        /// </summary>
        internal static bool RefreshToken()
        {
            if (string.IsNullOrEmpty(Settings.Default.TestFlow_RefreshToken))
            {
                return false;
            }
            if (int.TryParse(Settings.Default.TestFlow_ExpireIn, out int seconds)
                && DateTime.Now < Settings.Default.TestFlow_TokenReceivedDateTime.AddSeconds(seconds - 60))
            {
                return true;
            }
            try
            {
                string postData = string.Format("grant_type=refresh_token&refresh_token={0}&client_id={1}&client_secret={2}",
                    Uri.EscapeDataString(Settings.Default.TestFlow_RefreshToken), Uri.EscapeDataString(Settings.Default.TestFlow_ClientId ?? string.Empty), Uri.EscapeDataString(Settings.Default.TestFlow_clientSecret ?? string.Empty));
                var request = WebRequestHelper.CreateHttpWebRequest(Settings.Default.TestFlow_ServerUrl + "/oauth2/token", "POST", "application/x-www-form-urlencoded", postData);
                using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
                {
                    var answer = JsonConvert.DeserializeObject<AuthenticatClientResponse>(reader.ReadToEnd());
                    Settings.Default.TestFlow_AccessToken = answer.access_token;
                    Settings.Default.TestFlow_RefreshToken = answer.refresh_token;
                    Settings.Default.TestFlow_ExpireIn = answer.expires_in.ToString();
                    Settings.Default.TestFlow_TokenReceivedDateTime = DateTime.Now;
                    return true;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>Whether the account's plan lets the user edit jobs: an activated plan, not a trial.</summary>
        internal static bool GetPlanPermission()
        {
            TestFlowUserPlan plan = TestFlowActivation.TestFlowUserPlan;
            return plan != null && plan.isActivated && !plan.isTrial;
        }

        /// <summary>
        /// Opens a TestFlow session for the account with the access token; the session id is kept. Throws the
        /// server's refusal (a WebException) for the caller to retry or report.
        /// </summary>
        internal static bool RegisterSessionOnServer(string selectedAccountName, bool isValid)
        {
            var request = new JObject { { "accountName", selectedAccountName }, { "clientName", Settings.Default.TestFlow_ClientName }, { "forceLogin", !isValid } };
            JObject response = Post(Settings.Default.TestFlowBaseUrl + "/api/v1/sessions", request.ToString(), Settings.Default.TestFlow_AccessToken);
            string sessionId = response["data"]?["result"]?["sessionId"]?.ToString();
            if (string.IsNullOrEmpty(sessionId))
            {
                return false;
            }
            Settings.Default.TestFlow_SessionId = sessionId;
            return true;
        }

        /// <summary>Deletes the downloaded files of a job.</summary>
        internal static void RemoveJobFile(string jobPath)
        {
            if (Directory.Exists(jobPath))
            {
                Directory.Delete(jobPath, true);
            }
        }

        /// <summary>The first line of a file beside the program (an address set by the installer), or empty.</summary>
        internal static string ReadFileData(string fileName)
        {
            string path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), fileName);
            return File.Exists(path) ? (File.ReadLines(path).FirstOrDefault() ?? string.Empty).Trim() : string.Empty;
        }

        private static JObject Post(string url, string body, string accessToken)
        {
            var request = WebRequestHelper.CreateHttpWebRequest(url, "POST", "application/json", body);
            if (!string.IsNullOrEmpty(accessToken))
            {
                request.Headers["Authorization"] = "Bearer " + accessToken;
            }
            using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                return JObject.Parse(reader.ReadToEnd());
            }
        }

        #endregion

        #region File naming lists

        /// <summary>
        /// The parts a file name can be made of, as check items named "Group%Field": the identification fields
        /// of the first measurement of the files, then the measurement type, direction, wavelength and a custom text.
        /// </summary>
        internal static void FillFilenamingListbox(List<ITestFile> testFiles, ListView listView)
        {
            listView.Items.Clear();
            IMeasurement measurement = testFiles?.SelectMany(file => file.Measurements).FirstOrDefault();
            if (measurement != null && measurement.MeasurementData.Indexof(Common.Properties.Resources.Identification) >= 0)
            {
                foreach (Group group in measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList)
                {
                    foreach (Field field in group.Fields)
                    {
                        AddItem(listView, group.Name + "%" + field.Name, string.IsNullOrEmpty(field.Caption) ? field.Name : field.Caption);
                    }
                }
            }
            AddFixedItems(listView);
        }

        /// <summary>The naming parts offered for the files a job validator template names.</summary>
        internal static void FillFileNamingListboxForJobValidator(ListView listView)
        {
            FillFilenamingListbox(FastReporterHaServices.CreateInstance().GetService<IFileWindowServices>()?.SelectedFiles, listView);
        }

        /// <summary>Moves the selected item one place up or down.</summary>
        internal static void MoveListViewItems(ListView listView, MoveDirection direction)
        {
            if (listView.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem item = listView.SelectedItems[0];
            int index = item.Index + (direction == MoveDirection.Up ? -1 : 1);
            if (index < 0 || index >= listView.Items.Count)
            {
                return;
            }
            listView.BeginUpdate();
            listView.Items.Remove(item);
            listView.Items.Insert(index, item);
            item.Selected = true;
            listView.EndUpdate();
        }

        private static void AddFixedItems(ListView listView)
        {
            AddItem(listView, "MeasurementType%", Resources.MeasurementType);
            AddItem(listView, "Direction%", Common.Properties.Resources.Direction);
            AddItem(listView, "WaveLength%", Common.Properties.Resources.Wavelength);
            AddItem(listView, CustomField, Resources.CustomText);
        }

        private static void AddItem(ListView listView, string name, string text)
        {
            if (!listView.Items.ContainsKey(name))
            {
                listView.Items.Add(new ListViewItem(text) { Name = name });
            }
        }

        #endregion

        /// <summary>Matches the open files again and shows the result.</summary>
        internal static void UpdateMatchWindow()
        {
            FastReporterHaServices.CreateInstance().GetService<MatchingHandler>()?.UpdateMatching();
        }

        /// <summary>A file dialog's name must be a valid file name: otherwise the user is told and the dialog stays open.</summary>
        internal static void ValidateFileName(object sender, CancelEventArgs e)
        {
            string name = Path.GetFileName((sender as FileDialog)?.FileName ?? string.Empty);
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(Resources.InvalidFileName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }
    }
}
