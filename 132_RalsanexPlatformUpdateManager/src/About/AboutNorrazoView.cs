/*
 * Fills an About page from registry data and opens the license dialog, support web site and
 * support mail address on request. The constructor builds the controls, then asks RegistryInfo for
 * year, product and version; if that call returns false, those labels keep their designer text.
 * GetMajorMinorVersion cuts a dotted version down to its first two numbers. When a shell launch
 * throws, the link handlers show a message instead.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Automation;
using UpdateManager.Definitions;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager.Properties;

namespace Ralsanex.Platform.UpdateManager.About
{
    public partial class AboutNorrazoView : Page
    {
        #region Members

        DeckWorkspaceBuilder m_builder;
        EULAForm m_EULAForm;

        #endregion Members

        #region Constructors

        public AboutNorrazoView()
        {
            this.Dock = DockStyle.Fill;
            // The labels are created here, so this must run before their texts are set below.
            this.InitializeComponent();
            string aboutInfo = "", year = "", product = "", version="";
            bool res = RegistryInfo.Instance.UpdateAboutWindow(out aboutInfo, out year, out product, out version);
            if (res)
            {
                this.m_lblYear.Text = year + ", ";
                this.m_lblProductName.Text = product.Replace("DORLEREX", string.Empty);
                this.m_lblVersion.Text = GetMajorMinorVersion(version); 
            }
        }

        /// <summary>
        /// Example: "5.2.1034" gives major 5, leaves "2.1034", then minor 2, returning "5.2". With
        /// fewer than two dots, as in "5.2", IndexOf returns -1, Substring throws, and the catch
        /// returns an empty string.
        /// </summary>
        private static string GetMajorMinorVersion(string Version)
        {
            try
            {
                int majorVersion = Convert.ToInt32(Version.Substring(0, Version.IndexOf(".")));
                // Skips the major number and its dot, using the length of the parsed number.
                Version = Version.Substring(majorVersion.ToString().Length + 1);
                int minorVersion = Convert.ToInt32(Version.Substring(0, Version.IndexOf(".")));
                return majorVersion.ToString() + "." + minorVersion.ToString() ;
            }
            catch (Exception)
            {
                return "";
            }
        }

        #endregion Constructors

        #region Events

        private void m_btnLicense_Click(object sender, EventArgs e)
        {
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof (DeckWorkspace), new ViewContext("Popup")), false, false);
            }

            if (m_EULAForm == null)
            {
                m_EULAForm = new EULAForm(
                    WorkContext,
                    m_builder);
                m_EULAForm.Text = Resources.EULA_LicenseAgreement;
            }

            // After each showing the form is disposed and both fields are cleared, so every click
            // builds a new builder and dialog.
            m_EULAForm.ShowDialog();
            m_EULAForm.Close();
            m_EULAForm.Dispose();
            m_EULAForm = null;
            m_builder = null;
        }
        #endregion Events

        private void m_lblDorlerexWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.VisitLink();
            }
            catch (Exception)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.About_UnableToOpenURL);
            }
        }
        private void VisitLink()
        {
            // This is set before the launch, so the link shows as visited even when Process.Start
            // throws.
            m_lblDorlerexWebSite.LinkVisited = true;
            Process.Start(UpdateManagerUIConstants.NorrazoSupportWebSite);
        }
        private void m_lblSupportMailID_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(UpdateManagerUIConstants.NorrazoSupportMailId);
            }
            catch (Exception)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.About_UnableToOpenURL);
            }
        }
    }
}
