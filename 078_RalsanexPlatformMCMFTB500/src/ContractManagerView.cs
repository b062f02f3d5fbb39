using System;
using System.Diagnostics;
using System.Web;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.MCM.FTB500.Properties;

using ContractManagerWebServices;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Platform.MCM.FTB500
{
    public partial class ContractManagerView : Page
    {

        public string temp = "!@#$%^&*()_+,.?/:;'[]{}|~`<>\"";
        /// <summary>
        /// Constructor
        /// </summary>
        public ContractManagerView()
        {
            // The designer builds the controls first, then InitializeControlText overwrites their
            // designer text with localized resources. Reversing these two calls would throw,
            // because the controls would not exist yet.
            InitializeComponent();
            InitializeControlText();
            // This handler runs whenever RefreshTextBox is raised, and it resets this view's
            // fields along with the shared GetSetControls and DataModel values.
            ContractManagerUIConstants.RefreshTextBox+=new EventHandler(ContractManagerUIConstants_RefreshTextBox);
            // This seeds the shared login, password and path from the text boxes, which are empty
            // here. Any values left by an earlier instance of the page are overwritten.
            GetSetControls.UserName = m_txtLogin.Text;
            GetSetControls.Password = m_txtPassword.Text;
            DataModel.LocationPath = m_tbPath.Text;
        }
        /// <summary>
        /// Initialize the controls and labels
        /// </summary>
        private void InitializeControlText()
        {
            m_rbtnConnectWebSite.Text = string.Empty;//To align the text correctly which is next to the radiobutton
            // The radio button's own text is blanked, so this label carries the first option's
            // caption. xRadioText_Click makes the label act as part of the button.
            xRadioText.Text = Resources.rbtn_Option1;
            m_rbtnUserLocation.Text = Resources.rbtn_Option2;
            m_lblFile.Text = Resources.FileName;
            m_btnBrowse.Text = Resources.Button_Open;
            m_lblLogin.Text = Resources.lbl_Login;
            m_lblPassword.Text = Resources.Password;
            m_lblrefer.Text = Resources.lbl_refer;
            m_lnkRegister.Text = Resources.Register;
            label4.Text = Resources.or;
            m_lnkPassword.Text = Resources.PasswordText;
        }
        /// <summary>
        /// Clears the controls when a refresh is requested
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContractManagerUIConstants_RefreshTextBox(object sender, EventArgs e)
        {
            // Clear raises TextChanged on each box, and those handlers already store the empty
            // text. The assignments below set the same values directly, so the shared state stays
            // empty either way.
            m_txtLogin.Clear();
            m_txtPassword.Clear();
            m_tbPath.Clear();
            
            GetSetControls.UserName=m_txtLogin.Text;
            GetSetControls.Password=m_txtPassword.Text;
            DataModel.LocationPath=string.Empty;
            // Focus returns to the login box, ready for a new entry.
            m_txtLogin.Focus();
        }
        ///
        /// <summary>
        /// Event is fired when the user enters login and password details and click to select Connect to web site
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void m_rbtnConnectWebSite_CheckedChanged(object sender, EventArgs e)
        {
            //disable the textbox and browse button
            m_tbPath.Enabled = false;
            m_btnBrowse.Enabled = false;
            //enable the login and password text box
            m_txtLogin.Enabled = true;
            m_txtPassword.Enabled = true;
            //store the selected setting in datamodel for future use.
            DataModel.SelectedSetting = SettingsType.WebServices;
        }

        /// <summary>
        /// Event is fired when the user clicks to select the Load contract file path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void m_rbtnUserLocation_CheckedChanged(object sender, EventArgs e)
        {
            //enable the browse button and textbox
            m_tbPath.Enabled = true;
            m_btnBrowse.Enabled = true;
            //Disable the user name and password textbox
            m_txtLogin.Enabled = false;
            m_txtPassword.Enabled = false;
            DataModel.SelectedSetting = SettingsType.UserGivenLocation;
        }
        /// <summary>
        /// Only the path box and Browse button are disabled here. The login and password boxes keep
        /// whatever enabled state the previous option left.
        /// </summary>
        public void m_rbtnManualEntry_CheckedChanged(object sender, EventArgs e)
        {
            //disable the textbox and browse button
            m_tbPath.Enabled = false;
            m_btnBrowse.Enabled = false;
            DataModel.SelectedSetting = SettingsType.ManualEntry;

        }

        /// <summary>
        /// Click event to select the Contract file .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlgOpen = new System.Windows.Forms.OpenFileDialog();
            // Only .xml files are listed in the dialog.
            dlgOpen.Filter = "XML Files (*.XML)|*.xml";//file extension filter
            // If the dialog is cancelled, the current path and the model are left as they are.
            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
               
                // Setting Text raises m_tbPath_TextChanged, so the length check runs before the
                // path is stored below.
                m_tbPath.Text = dlgOpen.FileName;
                DataModel.LocationPath = m_tbPath.Text;
                GetSetControls.SelectedFilePath = m_tbPath.Text;

            }

        }
        /// <summary>
        /// Event displays once the text changed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tbPath_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_tbPath.Text))
            {
                // Paths over 255 characters are rejected. For example, a 256-character path shows
                // the warning and is cleared.
                if (m_tbPath.Text.Length > 255)
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Resources.FileErrorMessage, Resources.FileError, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
                    // Clearing re-enters this handler with empty text, which takes the else
                    // branch. The line below then stores the empty string as well.
                    m_tbPath.Text = string.Empty;
                }
                DataModel.LocationPath = m_tbPath.Text;
            }
            else //if the path textbox is empty clear the content from datamodel
            {
                DataModel.LocationPath = m_tbPath.Text;
            }
        }

        /// <summary>
        /// form initialize event normally loads first. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContractManagerView_Load(object sender, EventArgs e)
        {
       
        }
        /// <summary>
        /// Stores the login content once the user changes it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtLogin_TextChanged(object sender, EventArgs e)
        {
            // Both branches store the text, so an emptied box also clears the stored user name.
            if (!string.IsNullOrEmpty(m_txtLogin.Text))
            {
                GetSetControls.UserName = m_txtLogin.Text;
                
            }
            else
            {
                GetSetControls.UserName = m_txtLogin.Text;
               
            }
        }

        /// <summary>
        /// Stores the password content once the user changes it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtPassword_TextChanged(object sender, EventArgs e)
        {
            // Both branches store the text, so an emptied box also clears the stored password.
            if (!string.IsNullOrEmpty(m_txtPassword.Text))
            {
                GetSetControls.Password = m_txtPassword.Text;
                
            }
            else
            {
                GetSetControls.Password = m_txtPassword.Text;
              
            }
        }
        /// <summary>
        /// Once the user click on the link label it will lead to my-dorlerex registration page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_lnkRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link is marked visited before the launch, so it shows as visited even when
                // opening fails.
                m_lnkRegister.LinkVisited = true;
                // Process.Start with a URL hands it to the shell's default handler. Any failure
                // ends in the message below instead of propagating.
                System.Diagnostics.Process.Start(Settings.Default.Register);
            }
            catch (Exception Ex)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Ralsanex.Platform.MCM.FTB500.Properties.Resources.UnableToOpenURL);
            }
        }
        /// <summary>
        /// Once the user click on the link label it will lead to forgot password registered page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_lnkPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                m_lnkPassword.LinkVisited = true;
                // The recovery URL comes from application settings, so it can change without
                // rebuilding.
                System.Diagnostics.Process.Start(Settings.Default.RetrievePassword);
            }
            catch (Exception Ex)
            {
                Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(Ralsanex.Platform.MCM.FTB500.Properties.Resources.UnableToOpenURL);
            }
        }

        /// <summary>
        /// Stores the contract entered by hand
        /// </summary>
        private void m_txtCode7_TextChanged(object sender, EventArgs e)
        {
            GetSetControls.ManualEntry = m_txtCode7.Text;
        }

        private void xRadioText_Click(object sender, EventArgs e)
        {
            // Selecting the radio button raises its CheckedChanged, which enables the login fields
            // and records the WebServices setting.
            if (!m_rbtnConnectWebSite.Checked)
            {
                m_rbtnConnectWebSite.Checked = true;
            }


        }

       
    }
}
