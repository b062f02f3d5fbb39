using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Implements the License Wizard Page.
    /// </summary>
    public partial class LicenseViews : Page
    {
        /// <summary>
        /// The builder and the EULA form are created on each link click and cleared once the dialog
        /// closes.
        /// </summary>
        DeckWorkspaceBuilder m_builder;
        EULAForm m_EULAForm;
        IAppGlobalSettingService globalSettingService = null;
        
        /// <summary>
        /// Creates an instance of the LicenseViews.
        /// </summary>
        public LicenseViews()
        {
            InitializeComponent();
        }

        #region Event Handlers
        /// <summary>
        /// Event handler for the Click event of m_lblEULAlink.
        /// This displays the EULA on the form.
        /// </summary>
        /// <param name="sender">Object which sent this message</param>
        /// <param name="e">Arguments</param>
        private void m_lblEULAlink_Click(object sender, EventArgs e)
        {
            // Both fields are null again after every dialog, so in practice each click builds a
            // new builder and form.
            if (m_builder == null)
            {
                ViewContext builderWorkContext = new ViewContext("Popup");
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), builderWorkContext), false,false);
            }

            if (null == m_EULAForm)
            {
                m_EULAForm = new EULAForm(WorkContext, m_builder);
                m_EULAForm.Text = Properties.Resources.EULA_LicenseAgreement;
            }
            // ShowDialog blocks until the user closes the EULA; the form is then disposed and both
            // references cleared so the next click starts fresh.
            m_EULAForm.ShowDialog();
            m_EULAForm.Dispose();
            m_EULAForm = null;
            m_builder = null;
        }

        /// <summary>
        /// Event handler for the CheckedChanged event of m_rbtnAcceptLicense.
        /// Enables the Accept button of the Parent form based on whether the radio button is
        /// checked or not.
        /// </summary>
        /// <param name="sender">Object which sent the message</param>
        /// <param name="e">Parameters</param>
        private void m_rbtnAcceptLicense_CheckedChanged(object sender, EventArgs e)
        {
            if (null != Parent)
            {
                // This page must sit two levels below the control holding a button named
                // "m_btnAccept". Only Parent is checked for null, and a renamed button is never
                // matched.
                foreach (Control c in Parent.Parent.Controls)
                {
                    if (c.Name == "m_btnAccept")
                        c.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Event handler for the CheckedChanged event of m_chkIndicationNextStartup.
        /// Stores whether the EULA is to be shown again at the next startup.
        /// </summary>
        /// <param name="sender">Object which sent the message</param>
        /// <param name="e">Parameters</param>
        private void m_chkIndicationNextStartup_CheckedChanged(object sender, EventArgs e)
        {
            // globalSettingService is only assigned in OnLoad, so this handler depends on the page
            // having loaded. The setting is written only when the box changes, not at start.
            if (m_chkIndicationNextStartup.Checked)
            {
                globalSettingService.DontShowEULA = true;
            }
            else
            {
                globalSettingService.DontShowEULA = false;
            }
        }

        /// <summary>
        /// Event handler for the CheckedChanged event of m_rbtnDoAcceptLicense.
        /// Disables the Accept button of the Parent form based on whether the radio button is
        /// checked or not.
        /// </summary>
        /// <param name="sender">Object which sent the message</param>
        /// <param name="e">Parameters</param>
        private void m_rbtnDoAcceptLicense_CheckedChanged(object sender, EventArgs e)
        {
            // The designer checks this button at start, so the Accept button stays in whatever
            // state the parent gave it until the user picks Accept.
            if (null != Parent)
            {
                foreach (Control c in Parent.Parent.Controls)
                {
                    if (c.Name == "m_btnAccept")
                        c.Enabled = false;
                }
            }
        }

      
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Fetched after base.OnLoad, so nothing in the base load path can use it.
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
        }
    }
}
