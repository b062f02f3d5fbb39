using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.UI.TestFlow
{
    /// <summary>
    /// The TestFlow addresses (web page, identity server, job service, notifications): an address left empty
    /// in the settings is taken under the TestFlow base address chosen in the options.
    /// </summary>
    internal static class TestFlowUrl
    {
        internal static void SetServerUrls()
        {
            string baseUrl = Settings.Default.TestFlowBaseUrl.TrimEnd('/');
            if (string.IsNullOrEmpty(Settings.Default.TestFlow_WebUrl))
            {
                Settings.Default.TestFlow_WebUrl = baseUrl;
            }
            if (string.IsNullOrEmpty(Settings.Default.TestFlow_ServerUrl))
            {
                Settings.Default.TestFlow_ServerUrl = baseUrl;
            }
            if (string.IsNullOrEmpty(Settings.Default.TestFlow_TMServiceURL))
            {
                Settings.Default.TestFlow_TMServiceURL = baseUrl;
            }
            if (string.IsNullOrEmpty(Settings.Default.TestFlowNotificationURL))
            {
                Settings.Default.TestFlowNotificationURL = baseUrl + "/announcements";
            }
        }
    }
}
