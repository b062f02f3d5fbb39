using System.Windows.Forms;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// Signs in to the cloud file vault with the credentials a project remembers; the user is told when the
    /// vault refuses.
    /// </summary>
    internal static class Elvonixutilities
    {
        internal static void LogInElvoNix(string userName, string password, string url, MainForm mainForm, out bool loginResult)
        {
            var authentication = new AuthenticationService();
            authentication.Login(userName, password, true, url);
            loginResult = authentication.GetLoginStatus().Equals("Logged In");
            if (!loginResult)
            {
                MessageBox.Show(mainForm, Resources.ECLoginFailed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
