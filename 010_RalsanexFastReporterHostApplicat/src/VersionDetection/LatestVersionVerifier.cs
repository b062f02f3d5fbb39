using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.Contracts.Interfaces;

namespace Ralsanex.FastReporter.HostApplication.VersionDetection
{
    /// <summary>
    /// Asks the update address of the settings for the latest published version and tells the user when it is
    /// newer than this one; asked by the user, it also says when none is or the server cannot be reached.
    /// </summary>
    internal sealed class LatestVersionVerifier
    {
        internal void VerifyCurrentVersion(bool askedByUser)
        {
            LatestVersionInfo latest = GetLatestVersion();
            string current = FastReporterHaServices.CreateInstance().GetService<IApplicationDetails>()?.ApplicationVersion ?? Application.ProductVersion;
            bool? newer = latest == null ? null : IsNewer(latest.Version, current);
            if (newer == null)
            {
                if (askedByUser)
                {
                    MessageBox.Show(Resources.Notification_Message, Resources.Notification_Header, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            Settings.Default.ShowNotificationForNewFR = newer.Value;
            if (newer.Value)
            {
                if (MessageBox.Show(string.Format(Resources.NewVersionAvailable, latest.LongName ?? latest.ShortName, latest.Version),
                        Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes
                    && !string.IsNullOrEmpty(latest.Uri))
                {
                    System.Diagnostics.Process.Start(latest.Uri);
                }
            }
            else if (askedByUser)
            {
                MessageBox.Show(Resources.LatestVersionInstalled, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// True when <paramref name="latest"/> is a later version than <paramref name="current"/>; null when either
        /// is no version, so that the version could not be checked.
        /// </summary>
        internal static bool? IsNewer(string latest, string current)
        {
            if (!Version.TryParse(latest, out Version latestVersion) || !Version.TryParse(current, out Version currentVersion))
            {
                return null;
            }

            return latestVersion > currentVersion;
        }

        private static LatestVersionInfo GetLatestVersion()
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(Settings.Default.LatestVersionURL);
                request.Timeout = 10000;
                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    return (LatestVersionInfo)new DataContractJsonSerializer(typeof(LatestVersionInfo)).ReadObject(stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
