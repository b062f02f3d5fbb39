/*
 * Decides at startup whether the TestFlow product features may be enabled, and handles the trial
 * period, login and session setup for the TestFlow cloud account. ManageTrialFr3 sets the server
 * URLs and then runs GetTrails_FR3. That method does one of three things: it honours a saved
 * logged-out state, logs in silently with stored credentials when online, or treats an offline
 * start as valid. It then checks the user plan and the registry-held trial dates through
 * CheckAndWriteRegistryKey and IsTrailValid. Any failure path ends in SetActionAfterTrailExpired,
 * which closes job files and logs out. All state is shared through Settings.Default, the registry
 * key under TrialRegistryPath and the MainForm passed in.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.TestFlowJobControl;
using Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial;
using Ralsanex.FastReporter.Instrument;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.UI.TestFlow
{
    static class TestFlowLoginManager
    {
        /// <summary>
        /// Registry subkey that holds the trial start date value and the "Y"/"N" expired flag read
        /// and written below.
        /// </summary>
        private const string TrialRegistryPath = "SOFTWARE\\TF22F30";

        internal static void ManageTrialFr3(FastReporterHaServices fastReporterHaService, MainForm mainForm)
        {
            // Server URLs are set first because the login and token calls reached from
            // GetTrails_FR3 build their addresses from them.
            TestFlowUrl.SetServerUrls();
            GetTrails_FR3(fastReporterHaService, mainForm);
        }

        private static void GetTrails_FR3(FastReporterHaServices fastReporterHaService, MainForm mainForm)
        {
            // The result stays None unless one branch below sets it, and None is handled like
            // Cancel. A logged-out start, missing stored credentials or an exception thrown before
            // the assignment all reach SetActionAfterTrailExpired at the bottom.
            DialogResult trailExpired = DialogResult.None;
            // Set only on the offline path. It lets a trial or unknown plan pass without the
            // "TrialExpired" message when the server cannot be reached.
            bool isOfflineTrailValid = false;

            if (Settings.Default.TestFlow_IsLogOut)
            {
                var service = new TestFlowNotificationService();
                // Outside exchange mode, a maintenance message leads to a server availability
                // check. Otherwise only the account count is copied into settings.
                if (!Settings.Default.DORLEREX_Exchange_Mode && TestFlowNotificationService.DisplayTestFlowUnderMaintenanceMessage())
                {
                    TestFlowConnectionUtility.CheckIfTestFlowServerIsAvailable(true);
                }
                else
                {
                    Settings.Default.testFlowAccountCount = mainForm.TestFlowAccountCount;
                }
            }
            else if (Utilities.IsInternetConnectionAvailable())
            {
                IamLogin form = new IamLogin(CallerScreen.Main) { TopMost = true };
                form.SetInitialData();
                try
                {
                    // With no stored user id or password, no login is tried. The error text is
                    // recorded and the result stays None, so the expiry action runs.
                    if (string.IsNullOrEmpty(Settings.Default.TFUI) || string.IsNullOrEmpty(Settings.Default.TFP))
                    {
                        Settings.Default.TestFlowLoginErrorMessage = "IncorrectCredentials";
                    }
                    else
                    {
                        form.LoginProcess(Settings.Default.TFUI, Settings.Default.TFP);
                        Settings.Default.TestFlowLoginErrorMessage = form.lblErrorMessage.Text;
                        // An empty error label after LoginProcess counts as a successful login.
                        // Any text means failure and leads to the expiry action.
                        trailExpired = string.IsNullOrEmpty(form.lblErrorMessage.Text)
                                ? DialogResult.OK
                                : DialogResult.Cancel;
                    }
                }
                catch (Exception)
                {
                }

                // These lines run even when the login threw, so the account count and last login
                // date are refreshed either way.
                mainForm.TestFlowAccountCount = form.AccountCount;
                Settings.Default.testFlowAccountCount = mainForm.TestFlowAccountCount;
                Settings.Default.TestFlow_LastLoginTime = DateTime.Now.Date;
            }
            else
            {
                // Offline start: an account count of -1 marks the server as unreachable, and the
                // session is allowed to continue as if the login succeeded.
                mainForm.TestFlowAccountCount = -1;
                trailExpired = DialogResult.OK;
                isOfflineTrailValid = true;
            }

            if (trailExpired == DialogResult.OK)
            {
                // An activated plan enables features at once. A trial plan must also pass the
                // registry date check. A plan that is neither falls through with the product left
                // unchanged.
                if (TestFlowActivation.IsTestFlowActivated())
                {
                    TestFlowUserPlan tfUserPlan = TestFlowActivation.TestFlowUserPlan;
                    if (tfUserPlan.isActivated)
                    {
                        SetActiveProduct(true);
                        return;
                    }
                    if (tfUserPlan.isTrial)
                    {
                        CheckAndWriteRegistryKey();
                        if (IsTrailValid())
                        {
                            SetActiveProduct(true);
                            return;
                        }
                        else
                        {
                            // Only the error message is set here, so an expired trial on an
                            // activated account still returns without calling the expiry action.
                            Settings.Default.TestFlowLoginErrorMessage = "TrialExpired";
                        }
                    }
                }
                else if (TestFlowActivation.TestFlowUserPlan.isTrial)
                {
                    CheckAndWriteRegistryKey();
                    if (IsTrailValid())
                    {
                        SetActiveProduct(true);
                        return;
                    }

                    // Offline, an invalid or missing trial ends quietly. Online it records
                    // "TrialExpired" for display.
                    if (!isOfflineTrailValid)
                    {
                        Settings.Default.TestFlowLoginErrorMessage = "TrialExpired";
                        return;
                    }
                }
                else if (!isOfflineTrailValid)
                {
                    Settings.Default.TestFlowLoginErrorMessage = "TrialExpired";
                    return;
                }
            }
            else
            {
                SetActionAfterTrailExpired(null, fastReporterHaService, mainForm);
            }
        }

        internal static void DisplayTrialExpiredMessage(FastReporterHaServices fastReporterHaService, MainForm mainForm, TestFlowUserPlan tfUserPlan)
        {
            // The "FR2-FC" option chooses which expiry text is shown. The expiry action then runs
            // with the plan, so a starter plan keeps its login.
            bool IsFr2USBActivated = fastReporterHaService.GetService<IOptionServices>().GetOption("FR2-FC").IsOptionActivated;

            MessageBox.Show(IsFr2USBActivated ? Resources.TestFlow_TrailExpiredValidation_USB : Resources.TestFlow_TrailExpiredValidation,
             Application.ProductName, MessageBoxButtons.OK,
             MessageBoxIcon.Error);
            SetActionAfterTrailExpired(tfUserPlan, fastReporterHaService, mainForm);
        }

        public static string UserAccountAuthentication(string userName, string password, string accountName, string accountDisplayName)
        {
            var clientName = Settings.Default.TestFlow_TempClientName;
            // Login identity sent to the token endpoint, in the form userName@accountName.
            var i = userName + "@" + accountName;

            // A new dynamic client is registered only when the stored user or the account differs
            // from the last successful session, compared case-insensitively. Otherwise the saved
            // client id and secret are reused. If registration returns null, the previous id and
            // secret stay in place.
            if (!(Settings.Default.TFUI.ToLower().Equals(Settings.Default.TestFlow_LastLoggedInUserName.ToLower())
                    && accountName.ToLower().Equals(Settings.Default.TestFlow_LastAccountUsed.ToLower())))
            {
                var clientRegistrationResponse = TestFlowLoginServices.RegisterDynamicClient(userName, accountName, clientName);
                if (clientRegistrationResponse != null)
                {
                    Settings.Default.TestFlow_ClientId = clientRegistrationResponse.ClientId;
                    Settings.Default.TestFlow_clientSecret = clientRegistrationResponse.ClientSecret;
                }
            }

            // The stored password is decrypted and then URL-escaped here. This is because
            // AuthenticateUser inserts it into the form body without escaping it again.
            var p = CommonMethods.Decrypt(password);
            p = FormatEscapeCharacters(p);

            var authenticateUser = AuthenticateUser(i, p, "password", "openid", Settings.Default.TestFlow_ClientId, Settings.Default.TestFlow_clientSecret);
            Settings.Default.TestFlow_SelectedAccountName = accountDisplayName;
            Settings.Default.TestFlow_IdToken = authenticateUser.id_token;
            Settings.Default.TestFlow_AccessToken = authenticateUser.access_token;
            Settings.Default.TestFlow_RefreshToken = authenticateUser.refresh_token;
            Settings.Default.TestFlow_ExpireIn = authenticateUser.expires_in.ToString();
            // The receive time is stored next to expires_in so that later code can work out when
            // the access token runs out.
            Settings.Default.TestFlow_TokenReceivedDateTime = DateTime.Now;

            var userInfo = CommonMethods.GetUserInfo(authenticateUser.access_token);
            Settings.Default.TestFlow_IsAdmin = userInfo.Role.ToLower().Contains("admin");
            // The display name is the e-mail when UserName is empty. Otherwise it is "UserName
            // (display name) ", with a trailing space.
            Settings.Default.TestFlow_Username = string.IsNullOrEmpty(userInfo.UserName) ? userInfo.Email : userInfo.UserName + " (" + accountDisplayName + ") ";
            Settings.Default.TestFlow_FirstName = userInfo.UserName;
            Settings.Default.TestFlow_LastName = userInfo.FamilyName;
            // The account name is returned exactly as it was passed in. The method's results are
            // the settings it has written.
            return accountName;
        }

        private static string FormatEscapeCharacters(string passCode)
        {
            try
            {
                // Percent-encodes the value so characters such as & or = cannot break the form
                // body. If escaping throws, for example on null, the input is returned unchanged.
                passCode = Uri.EscapeDataString(passCode);
            }
            catch
            {
            }

            return passCode;
        }

        private static AuthenticatClientResponse AuthenticateUser(string userName, string password, string grantType, string scope, string clientId, string clientSecret)
        {
            // Token endpoint: the configured server URL with "/oauth2/token" appended.
            var authServerAddress = string.Format("{0}/{1}",
                Settings.Default.TestFlow_ServerUrl,
                "oauth2/token");

            // grant_type and scope are inserted without escaping, and the password arrives already
            // escaped. Only the user name, client id and client secret are escaped here.
            var postData = string.Format("username={0}&password={1}&grant_type={2}&scope={3}&client_id={4}&client_secret={5}",
                FormatEscapeCharacters(userName),
                password,
                grantType,
                scope,
                FormatEscapeCharacters(clientId),
                FormatEscapeCharacters(clientSecret));

            var webRequest = WebRequestHelper.CreateHttpWebRequest(authServerAddress,
                                                                    "POST",
                                                                    "application/x-www-form-urlencoded",
                                                                    postData);

            using (var reader = new StreamReader(webRequest.GetResponse().GetResponseStream()))
            {
                // The whole JSON body is read and mapped onto AuthenticatClientResponse. Errors
                // from the request are not caught here and pass to the caller.
                return JsonConvert.DeserializeObject<AuthenticatClientResponse>(reader.ReadToEnd());
            }
        }

        public static void SetActiveProduct(bool isProductActivated)
        {
            ProductManager.EnableDisableProductFeature(isProductActivated);
        }

        public static bool IsTrailValid()
        {
            var trailValid = true;
            // If no start date is stored, dt defaults to now, with its time of day. Against
            // dtCurrent at midnight this gives a difference of 0 days, so the trial counts as
            // valid.
            var KeyDate = RegistryUtilities.ReadRegistryKey(TrialRegistryPath, "tf22f30date2");
            var dt = DateTime.Now;
            if (!string.IsNullOrEmpty(KeyDate))
            {
                dt = KeyDate.ConvertToDateTime();
            }

            // Today's date with the time dropped, round-tripped through its short date string, so
            // the day counts below compare whole dates.
            DateTime dtCurrent = DateTime.Now.ToShortDateString().ConvertToDateTime();

            var isExpired = RegistryUtilities.ReadRegistryKey(TrialRegistryPath, "tf22f30exp2");
            // A stored start date later than today is treated as a changed system clock. The
            // expired flag is set to "Y" permanently and the user is warned. For example, a start
            // date one day ahead gives Days = 1 > 0.
            if (((dt - dtCurrent).Days) > 0)
            {
                RegistryUtilities.WriteRegistryKey(TrialRegistryPath, "tf22f30exp2", "Y");
                MessageBox.Show(Resources.TestFlow_SystemDateChange,
                    Application.ProductName, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                trailValid = false;
            }
            else if (!string.IsNullOrEmpty(isExpired) && isExpired == "Y")
            {
                trailValid = false;
            }
            else
            {
                // to handle the case if user uses trial for hundred days and open the application.
                if (((dtCurrent - dt).Days) > 99)
                {
                    RegistryUtilities.WriteRegistryKey(TrialRegistryPath, "tf22f30exp2", "Y");
                    trailValid = false;
                }
            }

            return trailValid;
        }

        internal static void SetActionAfterTrailExpired(TestFlowUserPlan testFlowUserPlan, FastReporterHaServices fastReporterHaService, MainForm mainForm)
        {
            // Starts as true so that logout proceeds when no job files are open. It becomes false
            // only when CloseProject returns false, and then nothing else is done.
            bool closeProject = true;

            FilesWindow filewindow = fastReporterHaService.GetService<FilesWindow>();
            if (filewindow != null)
            {
                // The project is closed only when at least one open file is a BaseJobFile. Other
                // open files do not block the logout.
                if (fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Any(t => t is BaseJobFile))
                    closeProject = fastReporterHaService.GetService<ProjectHandler>().CloseProject(mainForm.SupportCancel, false);
            }

            bool isStarterUser = false;

            if (testFlowUserPlan != null)
            {
                // Starter plans are matched case-insensitively by display name. Callers that pass
                // a null plan always get the full logout.
                isStarterUser = testFlowUserPlan.planDisplayName.ToLower() == "starter";
            }

            if (!closeProject)
                return;

            // The stored user id in TFUI is captured before the logout and passed to
            // CleanJobFiles, which runs for starter and non-starter users alike.
            var serverUrl = Settings.Default.TFUI;

            if (!isStarterUser) // no need to logout if starter user, since it is offline user..
            {
                // Revokes the token on the server, then clears the login, mode, edit permission
                // and tokens in settings, and puts the logout button text in place of the user
                // name.
                TestFlowLoginServices.ExecuteIamLogOut();
                Settings.Default.TestFlow_IsLogOut = true;
                Settings.Default.TestFlow_IsLogIn = false;
                Settings.Default.TestFlow_Mode = string.Empty;
                Settings.Default.TestFlow_JobEdit = false;
                Settings.Default.TestFlow_Username = Resources.TestFlow_LogOutButton;
                Settings.Default.TestFlow_AccessToken = string.Empty;
                Settings.Default.TestFlow_RefreshToken = string.Empty;
            }

            TestFlowUtility.CleanJobFiles(serverUrl);
        }

        public static void UpdateUserPlan(FastReporterHaServices fastReporterHaService, MainForm mainForm)
        {
            // Runs only for a logged-in session. It refreshes the token first so that the user
            // info and plan calls below use a current access token.
            if (!Settings.Default.TestFlow_IsLogIn)
                return;

            CommonMethods.RefreshToken();

            // Plan index and name are captured before GetPlanPermission and the later calls, so
            // any change in them during those calls is detected as a plan change below.
            var oldPlanIndex = Settings.Default.TestFlow_LastAccountIndex;
            var oldPlaName = Settings.Default.TestFlow_LastPlanDisplayName;
            bool isFr2USBActivated = FastReporterHaServices.CreateInstance().GetService<IOptionServices>().GetOption("FR2-FC").IsOptionActivated;
            // update Admin Role
            if (!string.IsNullOrEmpty(Settings.Default.TestFlow_AccessToken))
            {
                try
                {
                    var userInfo = CommonMethods.GetUserInfo(Settings.Default.TestFlow_AccessToken);
                    // Admin status is re-read from the user's role, a case-insensitive "admin"
                    // substring match. It falls back to false if the user info call throws.
                    Settings.Default.TestFlow_IsAdmin = userInfo.Role.ToLower().Contains("admin");
                }
                catch
                {
                    Settings.Default.TestFlow_IsAdmin = false;
                }
            }

            Settings.Default.TestFlow_JobEdit = CommonMethods.GetPlanPermission();

            TestFlowUserPlan testFlowUserPlan = TestFlowActivation.TestFlowUserPlan;
            // If the plan is unchanged, only a trial plan continues, so its dates can be checked
            // again. If the plan changed and the session is logged in, the user is told and any
            // open files are closed, and every plan type continues.
            if (oldPlanIndex != Settings.Default.TestFlow_LastAccountIndex || oldPlaName != Settings.Default.TestFlow_LastPlanDisplayName)
            {
                if (Settings.Default.TestFlow_IsLogIn)
                {
                    MessageBox.Show(Resources.TestFlow_Message_ChangeInPlan,
                      Application.ProductName, MessageBoxButtons.OK,
                      MessageBoxIcon.Information);

                    bool isJobOpened = fastReporterHaService.GetService<FilesWindow>().OpenedFileList.Count > 0;
                    if (isJobOpened)
                    {
                        fastReporterHaService.GetService<ProjectHandler>().CloseProject(mainForm.SupportCancel, true);
                    }
                }
                else if (!testFlowUserPlan.isTrial)
                {
                    return;
                }
            }
            else if (!testFlowUserPlan.isTrial)
            {
                return;
            }

            // With the "FR2-FC" option, an activated plan enables features directly and a trial
            // must pass the date check. A plan that is neither changes nothing.
            if (isFr2USBActivated)
            {
                if (testFlowUserPlan.isActivated)
                {
                    SetActiveProduct(true);
                    mainForm.ReportTab.SetReportPanelVisible(false);
                    mainForm.EnableDisableCompliancePanels(true);
                }
                else if (testFlowUserPlan.isTrial)
                {
                    CheckAndWriteRegistryKey();
                    if (IsTrailValid())
                    {
                        SetActiveProduct(true);
                        mainForm.ReportTab.SetReportPanelVisible(false);
                        mainForm.EnableDisableCompliancePanels(true);
                    }
                    else
                    {
                        SetActionAfterTrailExpired(testFlowUserPlan, fastReporterHaService, mainForm);
                    }
                }
            }
            else
            {
                // Without "FR2-FC", only a valid trial enables features. Every other plan,
                // including an activated one that reached here after a plan change, gets the
                // expiry action with a null plan, meaning a full logout.
                if (testFlowUserPlan.isTrial)
                {
                    CheckAndWriteRegistryKey();
                    if (IsTrailValid())
                    {
                        SetActiveProduct(true);
                        mainForm.ReportTab.SetReportPanelVisible(false);
                        mainForm.EnableDisableCompliancePanels(true);
                    }
                    else
                    {
                        SetActionAfterTrailExpired(testFlowUserPlan, fastReporterHaService, mainForm);
                    }
                }
                else
                {
                    SetActionAfterTrailExpired(null, fastReporterHaService, mainForm);
                }
            }

            var isActivated = false;
            // The plan is read again here because the expiry action above may have logged the user
            // out. Post-login setup runs only if the session is still logged in.
            if (TestFlowActivation.TestFlowUserPlan.isActivated || TestFlowActivation.TestFlowUserPlan.isTrial)
            {
                if (Settings.Default.TestFlow_IsLogIn)
                {
                    isActivated = true;
                    MainForm.SetActionAfterLogin();
                }
            }

            mainForm.SetCloudRibbonTab(false);
            mainForm.CloudRibbon.ShowHideTab(Settings.Default.ViewECBrowserCloudOptions);

            if (isActivated || Settings.Default.TestFlow_IsLogIn)
            {
                // The switch-account button is shown only when more than one account is known. The
                // count comes from the MainForm service instance, not from the mainForm parameter.
                var isMulitipleAccountLoggedIn = FastReporterHaServices.CreateInstance()
                                          .GetService<MainForm>().TestFlowAccountCount > 1;
                mainForm.CloudRibbon.btnSwitchAccount.Visible = isMulitipleAccountLoggedIn;
            }
            else
            {
                mainForm.CloudRibbon.btnSwitchAccount.Visible = false;
            }

            mainForm.EnableDisableCompliancePanels(isActivated);

            if (isActivated || Settings.Default.TestFlow_IsLogIn)
            {
                // Falls back to the generic login text when no user name is stored.
                mainForm.LblUserName.Text = string.IsNullOrEmpty(Settings.Default.TestFlow_Username) ? Resources.LoginText : Settings.Default.TestFlow_Username;
            }
            else
            {
                mainForm.LblUserName.Text = Resources.TestFlow_LoginText;
            }
        }

        internal static void CheckAndWriteRegistryKey()
        {
            // The start date and the "N" flag are written only when the key is missing or holds no
            // date. An existing start date is never overwritten, so the trial keeps counting from
            // the first check.
            var key39 = RegistryUtilities.GetRegistryKey(TrialRegistryPath);
            if (key39 != null)
            {
                var firstStore = RegistryUtilities.ReadRegistryKey(TrialRegistryPath, "tf22f30date2");
                if (string.IsNullOrEmpty(firstStore))
                {
                    RegistryUtilities.WriteRegistryKey(TrialRegistryPath, "tf22f30exp2", "N");
                    RegistryUtilities.WriteRegistryKey(TrialRegistryPath, "tf22f30date2", DateTime.Now.ToShortDateString());
                }
            }
            else
            {
                RegistryUtilities.WriteRegistryKey(TrialRegistryPath, "tf22f30exp2", "N");
                RegistryUtilities.WriteRegistryKey(TrialRegistryPath, "tf22f30date2", DateTime.Now.ToShortDateString());
            }
        }

        internal static bool RegisterSessionOnServer(string selectedAccountName, ActivityBar activityBar)
        {
            var check = true;
            // Messages are pumped before and during the attempts so the activity bar keeps
            // repainting while this runs on the UI thread.
            Application.DoEvents();
            activityBar.Value = 50;
            var response = false;
            // Makes up to 10 attempts. Progress is set to 30, 60, 90 and so on per attempt, and
            // changes to (attempt + 1) × 50 after a recoverable web error.
            for (int iRetryCount = 0; iRetryCount < 10; iRetryCount++)
            {
                try
                {
                    Application.DoEvents();
                    activityBar.Value = (iRetryCount + 1) * 30;
                    // The flag is copied before Task.Run so that the lambda captures this
                    // attempt's value. After a 401 or a timeout the next attempts send false.
                    bool isValid = check;
                    var f = Task.Run(() => CommonMethods.RegisterSessionOnServer(selectedAccountName, isValid));
                    // Polls until the background call finishes, pumping the message queue so the
                    // window stays responsive.
                    while (!f.IsCompleted)
                    {
                        Task.Delay(1000);
                        Application.DoEvents();
                    }

                    if (f.Result)
                    {
                        activityBar.Value = 100;
                        activityBar.Close();
                        activityBar.Dispose();
                        response = true;
                        // Only a successful registration marks the session as logged in and
                        // records the user and account. UserAccountAuthentication compares against
                        // these values to decide whether a new client must be registered.
                        Settings.Default.TestFlow_IsLogIn = true;
                        Settings.Default.TestFlow_LastLoggedInUserName = Settings.Default.TFUI;
                        Settings.Default.TestFlow_LastAccountUsed = selectedAccountName;
                        break;
                    }
                }
                catch (AggregateException ex)
                {
                    // f.Result wraps failures in AggregateException. A 401, a timeout or a 504
                    // inside it leads to a retry showing the first-time login message, while any
                    // other error closes the bar and is rethrown.
                    if ((ex.InnerException is WebException we))
                    {
                        activityBar.Width = TextRenderer.MeasureText(Resources.Message_First_Time_Login, activityBar.Font).Width + 30;
                        activityBar.SetMessageLine1 = Resources.Message_First_Time_Login;
                        activityBar.Value = (iRetryCount + 1) * 50;
                        if (we.Message.Contains("(401) Unauthorized"))
                        {
                            check = false;
                        }
                        else if (we.Message.Contains("timed out") || we.Message.Contains("(504) Gateway Timeout"))
                        {
                            check = false;
                        }
                        else
                        {
                            activityBar.Close();
                            activityBar.Dispose();
                            throw;
                        }
                    }
                    else
                    {
                        activityBar.Close();
                        activityBar.Dispose();
                        throw;
                    }
                }
                catch (WebException ex)
                {
                    // Handles the same 401, timeout and 504 cases as above for a WebException
                    // thrown directly, and rethrows every other error after closing the bar.
                    activityBar.Width = TextRenderer.MeasureText(Resources.Message_First_Time_Login, activityBar.Font).Width + 30;
                    activityBar.SetMessageLine1 = Resources.Message_First_Time_Login;
                    activityBar.Value = (iRetryCount + 1) * 50;

                    if (ex.Message.Contains("(401) Unauthorized"))
                    {
                        check = false;
                    }
                    else if (ex.Message.Contains("timed out") || ex.Message.Contains("(504) Gateway Timeout"))
                    {
                        check = false;
                    }
                    else
                    {
                        activityBar.Close();
                        activityBar.Dispose();
                        throw;
                    }
                }
            }
            // Reached after a success or after all 10 attempts fail. The bar is closed here as
            // well, and the result is false unless an attempt succeeded.
            activityBar.Close();
            activityBar.Dispose();
            return response;
        }
    }
}
