using System;
using System.Net;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// Whether the TestFlow server answers at its base address; when it does not, the user is told (if asked).
    /// </summary>
    internal static class TestFlowConnectionUtility
    {
        internal static bool CheckIfTestFlowServerIsAvailable(bool showMessage, bool isLoggedIn = false)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(Settings.Default.TestFlowBaseUrl);
                request.Method = "GET";
                request.Timeout = 10000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException exception) when (exception.Response is HttpWebResponse)
            {
                // The server answered, if only with an error status: it is there.
                return true;
            }
            catch (Exception)
            {
                if (showMessage)
                {
                    MessageBox.Show(isLoggedIn ? Resources.TestFlowServerDownLoggedIn : Resources.TestFlowServerDown,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }
    }
}
