/*
 * Fetches an XML announcement feed from the configured TestFlowNotificationURL and turns it into
 * either a notification message or a maintenance flag. On the asynchronous path,
 * GetXmlDocumentAsync downloads the document and GetPlatformSpecificNotificationDetails picks a
 * Version entry under the FastReporter element of the first TestSets element. GetNotificationText
 * then keeps that entry's text only when the running application's Major.Minor version lies within
 * its from/to range. The maintenance check runs synchronously and reads the first Maintenance
 * element as a boolean. Download or parse failures yield a null document, so neither path produces
 * a message.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.FastReporter.HostApplication;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    internal class TestFlowNotificationService
    {
        private const string FROM = "from";
        private const string TO = "to";
        private const string NOTIFICATION_TEXT = "NotificationText";
        private const string TEST_SETS = "TestSets";
        private const string VERSION = "Version";
        private const string FASTREPORTER = "FastReporter";

        /// <summary>
        /// Declared async void so a caller can start it without awaiting. When it is started on the
        /// UI thread, the continuation resumes there, so the message box is owned by mainForm. An
        /// empty result, which every failure path produces, shows nothing.
        /// </summary>
        internal async void DisplayTestFlowNotificationMessage(Form mainForm)
        {
            string notificationText = await GetTestFlowNotificationMessageAsync();
            if (string.IsNullOrEmpty(notificationText) == false)
            {
                DisplayNotification(notificationText, mainForm);
            }
        }

        private void DisplayNotification(string notificationText, Form mainForm)
        {
            MessageBox.Show(mainForm, notificationText, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private async Task<string> GetTestFlowNotificationMessageAsync()
        {
            XmlDocument xmlDocument = await GetXmlDocumentAsync();
            if (xmlDocument == null)
            {
                return string.Empty;
            }

            XmlNodeList testSets = xmlDocument.GetElementsByTagName(TEST_SETS);
            return GetNotificationText(FASTREPORTER, testSets);
        }

        /// <summary>
        /// Blocks the caller while downloading. Returns false when the feed can't be fetched or has
        /// no Maintenance element; otherwise only the first Maintenance element counts.
        /// Boolean.Parse accepts True or False in any case with surrounding whitespace, and any
        /// other text makes it throw to the caller.
        /// </summary>
        internal static bool DisplayTestFlowUnderMaintenanceMessage()
        {
            XmlDocument xmlDocument = GetXmlDocument();
            if (xmlDocument == null)
            {
                return false;
            }

            XmlNodeList testSets = xmlDocument.GetElementsByTagName("Maintenance");
            if (testSets.Count == 0)
            {
                return false;
            }

            return Boolean.Parse(testSets[0].InnerText);
        }

        private string GetNotificationText(string platform, XmlNodeList testSets)
        {
            string notificationText = string.Empty;
            NotificationDetails notificationDetails = GetPlatformSpecificNotificationDetails(testSets, platform);
            if (notificationDetails != null)
            {
                var appDetails = new ApplicationDetails();
                Version currentVersion = new Version(appDetails.ApplicationVersion);
                currentVersion = new Version(currentVersion.Major, currentVersion.Minor);
                // Equivalent to an inclusive range test, matching IsCurrentVersionInRange.
                // Example: with from=3.0, to=3.2 and current version 3.2, the test passes through
                // the equality with ToVersion. A missing to attribute leaves ToVersion null, and
                // any Version compares greater than null, so the text is then shown only when the
                // current version equals FromVersion.
                if ((currentVersion.CompareTo(notificationDetails.FromVersion) > 0 && currentVersion.CompareTo(notificationDetails.ToVersion) < 0)
                    || currentVersion.CompareTo(notificationDetails.FromVersion) == 0 || currentVersion.CompareTo(notificationDetails.ToVersion) == 0)
                {
                    notificationText = notificationDetails.NotificationText;
                }
            }
            return notificationText;
        }

        private static XmlDocument GetXmlDocument()
        {
            XmlDocument xmlDocument = null;
            string testFlowAnnouncementURL = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.TestFlowNotificationURL;

            try
            {
                // For non-HTTP schemes such as file, WebRequest.Create returns another request
                // type, the as cast yields null, and the method returns null.
                var webRequest = WebRequest.Create(testFlowAnnouncementURL) as HttpWebRequest;
                if (webRequest != null)
                {
                    webRequest.Timeout = 30000;
                    using (var response = webRequest.GetResponse() as HttpWebResponse)
                    if (response != null && response.StatusCode == HttpStatusCode.OK)
                    {
                        Stream responseStream = response.GetResponseStream();
                        if (responseStream != null)
                        {
                            var reader = new XmlTextReader(responseStream);
                            // With no resolver, the reader does not fetch external DTDs or
                            // entities referenced by the feed.
                            reader.XmlResolver = null;
                            xmlDocument = new XmlDocument();
                            xmlDocument.Load(reader);
                        }
                    }
                }
            }
            // Ignore any problems in retrieving data, getting the announcement is not critical.
            catch (Exception) { }
            // Null means the feed was unreachable, returned a non-OK response, or was not
            // well-formed XML; callers treat that as nothing to report.
            return xmlDocument;
        }

        /// <summary>
        /// Same steps as GetXmlDocument, but awaits the response, so the UI thread is not blocked
        /// during the download.
        /// </summary>
        private static async Task<XmlDocument> GetXmlDocumentAsync()
        {
            XmlDocument xmlDocument = null;
            string testFlowAnnouncementURL = Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.TestFlowNotificationURL;

            try
            {
                var webRequest = WebRequest.Create(testFlowAnnouncementURL) as HttpWebRequest;
                if (webRequest != null)
                {
                    webRequest.Timeout = 30000;
                    using (var response = await webRequest.GetResponseAsync() as HttpWebResponse)
                    if (response != null && response.StatusCode == HttpStatusCode.OK)
                    {
                        Stream responseStream = response.GetResponseStream();
                        if (responseStream != null)
                        {
                            var reader = new XmlTextReader(responseStream);
                            reader.XmlResolver = null;
                            xmlDocument = new XmlDocument();
                            xmlDocument.Load(reader);
                        }
                    }
                }
            }
            // Ignore any problems in retrieving data, getting the announcement is not critical.
            catch (Exception) { }
            return xmlDocument;
        }

        private static NotificationDetails GetPlatformSpecificNotificationDetails(XmlNodeList testSets, string platform)
        {
            NotificationDetails notificationDetails = null;
            // Only the first TestSets element in the document is examined. An empty list, no
            // matching platform child, or no Version children returns null, which makes
            // GetNotificationText return an empty string.
            if (testSets.Count > 0)
            {
                XmlNodeList testSetDetails = testSets[0].ChildNodes;
                foreach (XmlNode testSetDetail in testSetDetails)
                {
                    if (testSetDetail != null && testSetDetail.Name == platform)
                    {
                        foreach (XmlNode versionNode in testSetDetail.ChildNodes)
                        {
                            if (versionNode != null && versionNode.Name == VERSION)
                            {
                                // Only Version children are read; the first range containing the
                                // current version is kept, otherwise the last Version child.
                                notificationDetails = GetNotificationDetails(versionNode);
                                if (IsCurrentVersionInRange(notificationDetails))
                                {
                                    break;
                                }
                            }
                        }
                        // Stops after the first child named after the platform, so later elements
                        // with the same name are ignored even when none of the first one's Version
                        // entries matched.
                        break;
                    }
                }
            }

            return notificationDetails;
        }

        private static bool IsCurrentVersionInRange(NotificationDetails details)
        {
            // Uses the same Major.Minor truncation as GetNotificationText so both checks agree. A
            // null ToVersion makes the upper test fail because any Version compares greater than
            // null.
            Version currentVersion = new Version(new ApplicationDetails().ApplicationVersion);
            currentVersion = new Version(currentVersion.Major, currentVersion.Minor);
            return currentVersion.CompareTo(details.FromVersion) >= 0 && currentVersion.CompareTo(details.ToVersion) <= 0;
        }

        private static NotificationDetails GetNotificationDetails(XmlNode versionNode)
        {
            // Properties start null, so a missing from or to attribute stays null rather than
            // getting a default.
            var notificationDetails = new NotificationDetails();
            if (versionNode != null && versionNode.Name == VERSION)
            {
                if (versionNode.Attributes != null)
                {
                    foreach (XmlAttribute attr in versionNode.Attributes)
                    {
                        if (attr.Name == FROM)
                        {
                            Version fromVersion;
                            if (Version.TryParse(attr.Value, out fromVersion))
                            {
                                notificationDetails.FromVersion = fromVersion;
                            }
                            else
                            {
                                // An unparsable bound, such as "abc" or a single number like "3",
                                // becomes 1.0.
                                notificationDetails.FromVersion = new Version("1.0");
                            }
                        }
                        else if (attr.Name == TO)
                        {
                            Version toVersion;
                            if (Version.TryParse(attr.Value, out toVersion))
                            {
                                notificationDetails.ToVersion = toVersion;
                            }
                            else
                            {
                                notificationDetails.ToVersion = new Version("1.0");
                            }
                        }
                    }
                }

                foreach (XmlNode child in versionNode.ChildNodes)
                {
                    // If several NotificationText children exist, the last one wins; InnerText
                    // joins all nested text.
                    if (child.Name == NOTIFICATION_TEXT)
                    {
                        notificationDetails.NotificationText = child.InnerText;
                    }
                }
            }
            return notificationDetails;
        }

        class NotificationDetails
        {
            internal Version FromVersion { get; set; }
            internal Version ToVersion { get; set; }
            internal String NotificationText { get; set; }
        }
    }
}
