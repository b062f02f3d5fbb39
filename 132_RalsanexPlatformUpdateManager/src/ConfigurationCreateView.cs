/*
 * Lets the user type a name for a new configuration, shown beside a sorted list of existing
 * configuration names that the constructor reads once from the configuration wrapper. The name is
 * checked when Enter is pressed or the page itself is clicked. It is trimmed, matched against a
 * name pattern, and compared, ignoring case, with a reserved name and with every listed name. A
 * valid name turns the wizard's next button on and is stored in the shared data model; any
 * rejection clears the box and turns it off. The list and text box are registered for automation
 * when the view is shown and unregistered when it is destroyed.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;
using System.Text.RegularExpressions;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Configuration View page.
    /// </summary>
    public partial class ConfigurationCreateView : Page
    {
        /// <summary>
        /// Set in OnLoad, not in the constructor, so the validation handlers that call
        /// UpdateNextButton depend on the page having loaded first.
        /// </summary>
        IProductWizardService productWizardService;
        
        /// <summary>
        /// Configuration View page constructor.
        /// </summary>
        public ConfigurationCreateView()
        {
            InitializeComponent();
            // A name kept in the data model from an earlier visit is put back in the box and
            // selected, so typing replaces it.
            if (!string.IsNullOrEmpty(ManageConfigurationDataModel.ConfigurationSelected))
            { 
                m_txtEditConfiguration.Text = ManageConfigurationDataModel.ConfigurationSelected;
            }
            m_txtEditConfiguration.BringToFront();
            m_txtEditConfiguration.SelectAll();
            IManageConfiguration manageConfig = ManageConfigurationWrapper.GetInstance();

            int maxlength = 0;
            // The list has Sorted set, so names appear alphabetically whatever order
            // GetAllConfigurations returns.
            string[] strConfigNames = manageConfig.GetAllConfigurations();
            m_lstConfigurationName.Items.Clear();
            if (strConfigNames.Length > 0)
            {
                foreach (string strConfigName in strConfigNames)
                {
                    m_lstConfigurationName.Items.Add(strConfigName);
                    if (maxlength < strConfigName.Length)
                        maxlength = strConfigName.Length;
                }
                // Horizontal scrolling is turned on only when the longest name exceeds 52
                // characters. The extent is that length plus 1050 pixels, so a 60-character name
                // gives 1110.
                if ((maxlength > 0) && (maxlength > 52))
                {
                    m_lstConfigurationName.HorizontalExtent = maxlength + 1050;
                    m_lstConfigurationName.HorizontalScrollbar = true;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);     
            base.OnLoad(e);
        }

        private void m_lstConfigurationName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection is cleared at once, so the list only displays existing names and never
            // keeps a selected item.
            m_lstConfigurationName.SelectedIndex = -1;
        }

        /// <summary>
        /// Override of ShowView in Page.
        /// Registers the controls and focuses the configuration name box.
        /// </summary>
        /// <param name="displayInfo">Control who is showing the View.</param>
        public override void ShowView(IViewInfo displayInfo)
        {
            // Controls are registered before the base view is shown, and focus goes to the name
            // box last so the user can type immediately.
            registerControls();
            base.ShowView(displayInfo);
            m_txtEditConfiguration.Focus();
        }

        private void registerControls()
        {
            // Registration is bracketed by BeginRegistration and EndRegistration. Only the list
            // and text box take part, since the settings button's ControlID is null.
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_lstConfigurationName.ControlID, m_lstConfigurationName);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_txtEditConfiguration.ControlID, m_txtEditConfiguration);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

       
        private void m_txtEditConfiguration_Leave(object sender, EventArgs e)
        {
            // Trimming first means leading or trailing spaces never reach the checks or the stored
            // name.
            m_txtEditConfiguration.Text = m_txtEditConfiguration.Text.Trim();

            // An empty name clears the stored selection and disables the Next button.
            if (m_txtEditConfiguration.Text == string.Empty)
            {
                ManageConfigurationDataModel.ConfigurationSelected = null;
                productWizardService.UpdateNextButton(false);
                return;
            }

            // Rejects the names PRN, AUX, NUL, CON and CLOCK$, and COM or LPT followed by one
            // digit, with or without an extension, so both "COM1" and "COM1.cfg" fail. It also
            // rejects names starting with a dot, and any control character or listed punctuation.
            // "Build A" passes.
            string strRegex = @"^(?!^(PRN|AUX|CLOCK\$|NUL|CON|COM\d|LPT\d|\..*)(\..+)?$)[^\x00-\x1f\\!@#$%^&~?*:\;|/><" + "\"" + @"]+$";
            Regex re = new Regex(strRegex);
            if (!(re.IsMatch(m_txtEditConfiguration.Text)))
            {
                MessageBox.Show("Improper Configuration Name", "New Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_txtEditConfiguration.Focus();
                m_txtEditConfiguration.Text = string.Empty;
                productWizardService.UpdateNextButton(false);
                return;
            }

            string strCurrentConfigname = "Current Configuration";
            // Comparing lower-cased text blocks the reserved name in any letter case, e.g.
            // "current configuration".
            if (m_txtEditConfiguration.Text.ToLower() == strCurrentConfigname.ToLower())
            {
                MessageBox.Show("Improper Configuration Name", "New Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_txtEditConfiguration.Focus();
                m_txtEditConfiguration.Text = string.Empty;
                productWizardService.UpdateNextButton(false);
                return;
            }

            if (m_txtEditConfiguration.Text.ToLower() == " ")
            {
                MessageBox.Show("Please Select a Unique Name for New Configuration", "New Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                m_txtEditConfiguration.Text = string.Empty;
                m_txtEditConfiguration.Focus();
                productWizardService.UpdateNextButton(false);
                return;
            }

            // Duplicates are found by case-insensitive comparison against the names loaded in the
            // constructor, and the first match ends the check.
            if (m_lstConfigurationName.Items.Count > 0)
            {
                foreach (string strConfigname in m_lstConfigurationName.Items)
                {
                    if ((string.Compare(strConfigname, m_txtEditConfiguration.Text, true) == 0 || m_txtEditConfiguration.Text.ToLower() == " "))
                    {
                        MessageBox.Show("Please Select a Unique Name for New Configuration", "New Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        m_txtEditConfiguration.Text = string.Empty;
                        m_txtEditConfiguration.Focus();
                        productWizardService.UpdateNextButton(false);
                        return;
                    }
                }
            }

            // Reached only when every check passes. This is the only place a name is written to
            // the shared data model; an empty name instead writes null.
            productWizardService.UpdateNextButton(true);
            ManageConfigurationDataModel.ConfigurationSelected = m_txtEditConfiguration.Text;
        }

        void m_txtEditConfiguration_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is carriage return, so pressing Enter runs the same validation as
            // leaving the box.
            if(e.KeyChar == (char)13)
                m_txtEditConfiguration_Leave(sender, e);
            
        }

        /// <summary>
        /// Override of DestroyView in Page.
        /// Unregisters the controls.
        /// </summary>
        public override void DestroyView()
        {
            m_txtEditConfiguration.Leave -= new EventHandler(m_txtEditConfiguration_Leave);
            // Removes the same two control IDs that registerControls added, before the base view
            // is torn down.
            unregisterControls();
            base.DestroyView();
        }


        private void ConfigurationCreateView_Click(object sender, EventArgs e)
        {
            // Clicking the page background also validates, so the next-button state follows the
            // typed text even without Enter.
            m_txtEditConfiguration_Leave(sender, e);
        }

        private void m_btnSetting_Click(object sender, EventArgs e)
        {
            // A popup deck workspace builder hosts the settings dialog. ShowDialog is modal, so
            // Dispose runs only after the user closes it.
            DeckWorkspaceBuilder m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            SettingsWorkSpace m_settingworkspace = new SettingsWorkSpace(WorkContext, m_builder);
            m_settingworkspace.Text = Properties.Resources.SelectionView_Settings;
            m_settingworkspace.ShowDialog();
            m_settingworkspace.Dispose();
            m_settingworkspace = null;
            m_builder = null;
        }

        private void unregisterControls()
        {
            // Mirrors registerControls, with the same Begin/End bracketing and the same two
            // control IDs.
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_lstConfigurationName.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_txtEditConfiguration.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }

       
    }
}
