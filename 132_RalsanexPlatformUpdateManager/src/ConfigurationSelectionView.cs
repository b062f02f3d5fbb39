/*
 * Shows the saved configurations returned by ManageConfigurationWrapper and, depending on
 * ManageConfigurationDataModel.ConfigurationType, lets the user pick, rename, delete or export
 * one, with the choice kept in ManageConfigurationDataModel. OnLoad calls InitializeUI, which
 * fills the list through FillConfigurationList, sets up the controls for the current mode and
 * restores any earlier selection. Renaming takes three steps: MouseClick records the clicked row's
 * position, the Rename button lays the text box over that row, and Enter, a click on the view or
 * losing focus runs the validation in m_txtNewConfiguration_Leave, which renames on the server and
 * refills the list. Delete confirms first, deletes on the server, refills the list and selects a
 * nearby row. ShowView and DestroyView register and unregister the controls' automation IDs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Kernos.UI.Automation;
using System.Text.RegularExpressions;
using System.Drawing;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Platform.UpdateManager
{
    public partial class ConfigurationSelectionView : Page
    {
        /// <summary>
        /// Row index of the configuration being deleted; only m_btnDelete_Click reads or writes it.
        /// </summary>
        private int m_selectedItemIndex = 0;
        /// <summary>
        /// One past the deleted row's index, used to tell whether the deleted row was the last one.
        /// </summary>
        private int m_lastItemIndex = 0;
        /// <summary>
        /// Y position, in view coordinates, where the rename text box is placed; MouseClick snaps
        /// it to the clicked row, and FillConfigurationList resets it to the first row.
        /// </summary>
        private int m_itemLocation;
        /// <summary>
        /// Name the row had when Rename was clicked; it stays null until the first Rename click.
        /// </summary>
        private string m_OriginalName;
        private IProductWizardService productWizardService;

        public ConfigurationSelectionView()
        {
            // Creates and lays out the controls; the list starts sorted and the rename box starts
            // hidden.
            this.InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Runs before base.OnLoad, so the list is already filled when the Load event fires.
            this.InitializeUI();
            base.OnLoad(e);
        }

        private void InitializeUI()
        {
            this.productWizardService = this.WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
            // Restores the checkbox from the data model, which m_chkIncludePackages_CheckedChanged
            // keeps up to date.
            m_chkIncludePackages.Checked = ManageConfigurationDataModel.IsIncludePackageSelected;
            m_btnDelete.Visible = false;
            m_btnRename.Visible = false;

            FillConfigurationList();
            // Any row longer than 52 characters widens the scroll extent and shows the horizontal
            // scrollbar.
            foreach (string listItem in m_lstConfigurationName.Items)
            {
                if (listItem.Length > 52)
                {
                    m_lstConfigurationName.HorizontalExtent = listItem.Length + 1050;
                    m_lstConfigurationName.HorizontalScrollbar = true;
                }
            }
            switch (ManageConfigurationDataModel.ConfigurationType)
            {
                case ManageConfigurationType.EditConfiguration:
                    // Edit mode stops sorting so later refills and the move-to-top after a rename
                    // keep their order; the rename box is pre-filled from the first row.
                    ManageConfigurationDataModel.ProductInformationList.Clear();
                    m_lstConfigurationName.Sorted = false;
                    m_txtEditConfiguration.Text = m_lstConfigurationName.Items[0].ToString();
                    m_btnDelete.Visible = true;
                    m_btnRename.Visible = true;

                    break;
                // Export mode alone shows the include-packages checkbox.
                case ManageConfigurationType.ExportConfiguration:
                    m_lstConfigurationName.Sorted = false;
                    m_chkIncludePackages.Enabled = true;
                    m_chkIncludePackages.Visible = true;

                    break;
                case ManageConfigurationType.LoadConfiguration: break;
                case ManageConfigurationType.CreateConfiguration: break;
            }

            // Setting SelectedItem raises SelectedIndexChanged, which runs the mode-specific
            // enabling and writes the name back to ConfigurationSelected.
            if(ManageConfigurationDataModel.ConfigurationSelected!=null && ManageConfigurationDataModel.ConfigurationSelected != string.Empty)
            {
                m_lstConfigurationName.SelectedItem = ManageConfigurationDataModel.ConfigurationSelected;                
            }
        }

        private void FillConfigurationList()
        {
            int maxItemName = 0;
            // Rebuilds the list from the server's names, using
            // ManageConfigurationDataModel.ConfigurationList only as a staging buffer that is
            // emptied again at the end.
            IManageConfiguration manageConfiguration = ManageConfigurationWrapper.GetInstance();
            string[] ConfigurationList = manageConfiguration.GetAllConfigurations();
            ManageConfigurationDataModel.ConfigurationList.Clear();
            bool ProductCheck = false;
            // Only the first entry is examined, since both branches break; a first entry that is a
            // single space means the server has no configurations, so nothing is staged.
            foreach (string product in ConfigurationList)
            {
                if (product == " ")
                {
                    ProductCheck = true;
                    break;
                }
                break;
            }
            if (!ProductCheck)
            ManageConfigurationDataModel.ConfigurationList.AddRange(ConfigurationList);

            // The extent is the longest name plus 1050 when that name is longer than 52
            // characters, otherwise 50; for example, a longest name of 60 gives 1110.
            if (ConfigurationList.Length > 0)
            {
                foreach (string listitem in ConfigurationList)
                {
                    if (maxItemName < listitem.Length)
                    {
                        maxItemName = listitem.Length;
                    }
                }
                if (maxItemName > 0)
                {
                    if (maxItemName > 52)
                    {
                        m_lstConfigurationName.HorizontalExtent = maxItemName + 1050;
                    }
                    else
                    {
                        m_lstConfigurationName.HorizontalExtent = 50;
                    }
                }
                else
                {
                    m_lstConfigurationName.HorizontalExtent = 50;
                }
            }

            m_lstConfigurationName.Items.Clear();
            m_lstConfigurationName.Items.AddRange(ManageConfigurationDataModel.ConfigurationList.ToArray());
            ManageConfigurationDataModel.ConfigurationList.Clear();
            // A refill puts the rename position back on the first row, two pixels below the list's
            // top edge.
            m_itemLocation = m_lstConfigurationName.Location.Y + 2;
        }

        private void m_lstConfigurationName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection leaves the buttons and the stored name unchanged.
            if (m_lstConfigurationName.SelectedItem == null)
            {
                return;
            }

            switch (ManageConfigurationDataModel.ConfigurationType)
            {
                case ManageConfigurationType.LoadConfiguration: productWizardService.EnableAllWorkspaceButtons();
                    break;

                // Selecting a row in edit mode hides any open rename box, enables Rename, Delete
                // and Next, and clears IsNewConfiguration.
                case ManageConfigurationType.EditConfiguration:
                    
                    m_txtEditConfiguration.Visible = false;
                    m_btnDelete.Enabled = true;
                    m_btnRename.Enabled = true;
                    productWizardService.UpdateNextButton(true);
                    ManageConfigurationDataModel.IsNewConfiguration = 0;
                    break;

                case ManageConfigurationType.ExportConfiguration:
                    m_btnDelete.Enabled = true;
                    m_btnRename.Enabled = true;
                    productWizardService.UpdateNextButton(true);
                    break;
            }
            ManageConfigurationDataModel.ConfigurationSelected = m_lstConfigurationName.SelectedItem.ToString();
        }

        private void m_btnSetting_Click(object sender, EventArgs e)
        {
            // Opens the settings workspace as a modal popup and disposes it once the dialog
            // closes.
            DeckWorkspaceBuilder m_deckbuilder = new DeckWorkspaceBuilder(
            new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")),
            false, false);
            SettingsWorkSpace workSpace = new SettingsWorkSpace(this.WorkContext, m_deckbuilder);
            workSpace.Text = Properties.Resources.SelectionView_Settings;
            workSpace.ShowDialog();
            workSpace.Dispose();
            workSpace = null;
            m_deckbuilder = null;
        }

        /// <summary>
        /// Validates and commits the name typed in the rename box; the KeyPress handler on Enter
        /// and the view's Click handler in edit mode also call it.
        /// </summary>
        private void m_txtNewConfiguration_Leave(object sender, EventArgs e)
        {
            // Surrounding spaces are trimmed first, and an empty result is ignored so the box
            // stays open.
            m_txtEditConfiguration.Text = m_txtEditConfiguration.Text.Trim();
            if (m_txtEditConfiguration.Text == string.Empty)
            {
                return;
            }
            // The handler detaches itself while it runs so that focus changes caused by the
            // message boxes or the list refill do not re-enter it; each path below reattaches it
            // before returning.
            m_txtEditConfiguration.Leave -= new System.EventHandler(this.m_txtNewConfiguration_Leave);
            // Rejects the device names PRN, AUX, CLOCK$, NUL, CON, COMn and LPTn, with or without
            // an extension, rejects names starting with a dot, and rejects control characters and
            // the listed punctuation; for example, "COM1.txt" fails and "Config A" passes.
            string patternToMatch = @"^(?!^(PRN|AUX|CLOCK\$|NUL|CON|COM\d|LPT\d|\..*)(\..+)?$)[^\x00-\x1f\\!@#$%^&~?*:\;|/><""]+$";
            Regex objBreak = new Regex(patternToMatch);
            if (!(objBreak.IsMatch(m_txtEditConfiguration.Text)))
            {
                MessageBox.Show("Improper Configuration Name", "New Configuration",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On any rejection the box keeps focus, Next is disabled and the text is cleared
                // so the user must type again.
                m_txtEditConfiguration.Focus();
                m_txtEditConfiguration.Leave += new System.EventHandler(this.m_txtNewConfiguration_Leave);
                productWizardService.UpdateNextButton(false);
                m_txtEditConfiguration.Text=string.Empty;
                return;
            }

            // "Current Configuration" is reserved in any letter case.
            string defaultString = "Current Configuration";
            if (m_txtEditConfiguration.Text.ToLower() == defaultString.ToLower())
            {
                MessageBox.Show("Improper Configuration Name", "New Configuration",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_txtEditConfiguration.Focus();
                m_txtEditConfiguration.Leave += new System.EventHandler(this.m_txtNewConfiguration_Leave);
                productWizardService.UpdateNextButton(false);
                m_txtEditConfiguration.Text = string.Empty;
                return;
            }

            // Names are compared case-insensitively against every row except the one being
            // renamed. With a single row, no duplicate check is done.
            if (m_lstConfigurationName.Items.Count > 1)
            {
                foreach (string listitem in m_lstConfigurationName.Items)
                {
                    if (listitem != m_OriginalName && string.Compare(listitem, m_txtEditConfiguration.Text, true) == 0)
                    {
                        MessageBox.Show("Please Select a Unique Name for New Configuration"
                            , "New Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_txtEditConfiguration.Text = string.Empty;
                        m_txtEditConfiguration.Focus();
                        m_txtEditConfiguration.Leave += new System.EventHandler(this.m_txtNewConfiguration_Leave);
                        productWizardService.UpdateNextButton(false);
                        return;
                    }
                }
            }

            IManageConfiguration manageConfiguration = ManageConfigurationWrapper.GetInstance();
            ManageConfigurationDataModel.ConfigurationSelected = m_txtEditConfiguration.Text;
            // The server is asked to rename only when there is an original name and the new text
            // differs from it by ordinal comparison, so a change in letter case alone is still
            // sent.
            if(m_OriginalName!=null && !m_OriginalName.Equals(m_txtEditConfiguration.Text))
            manageConfiguration.RenameConfiguration(m_OriginalName, m_txtEditConfiguration.Text);
            // The list is reloaded from the server so it reflects the rename before the new name
            // is moved.
            this.FillConfigurationList();            
            // Selection events are detached so the programmatic reselection below does not run the
            // edit-mode logic in SelectedIndexChanged.
            m_lstConfigurationName.SelectedIndexChanged -=new EventHandler(this.m_lstConfigurationName_SelectedIndexChanged);
            m_lstConfigurationName.SelectedItem = m_txtEditConfiguration.Text;
            // Removes the first matching row and inserts the name at the top, so the renamed
            // configuration ends up selected as row 0 whether or not the reload already contained
            // it.
            m_lstConfigurationName.Items.Remove(m_txtEditConfiguration.Text);
            m_lstConfigurationName.Items.Insert(0, m_txtEditConfiguration.Text);
            m_lstConfigurationName.SelectedIndex = 0;

            m_lstConfigurationName.SelectedIndexChanged +=new EventHandler(this.m_lstConfigurationName_SelectedIndexChanged);
            ManageConfigurationDataModel.IsNewConfiguration = 0;
            // The scrollbar is set from the new name's length alone, using the same 52-character
            // and +1050 rule as FillConfigurationList.
            if (m_txtEditConfiguration.Text.Length > 52)
            {
                m_lstConfigurationName.HorizontalExtent = m_txtEditConfiguration.Text.Length + 1050;
                m_lstConfigurationName.HorizontalScrollbar = true;
            }
            else
            {
                m_lstConfigurationName.HorizontalScrollbar = false;
            }

            m_txtEditConfiguration.Visible = false;
            productWizardService.UpdateNextButton(true);
            m_btnDelete.Enabled = true;
            m_txtEditConfiguration.Leave += new System.EventHandler(this.m_txtNewConfiguration_Leave);
        }

        private void m_txtNewConfiguration_KeyPress(object sender, KeyPressEventArgs e)
        {
                       
            // Enter commits the rename the same way leaving the box does.
            if (e.KeyChar == '\r')
            {
                this.m_txtNewConfiguration_Leave(sender, e);              
            }
        }

        private void ConfigurationSelectionView_Click(object sender, EventArgs e)
        {
            // In edit mode, a click on the view's empty area while the rename box is open commits
            // it.
            if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.EditConfiguration && m_txtEditConfiguration.Visible == true)
            {                
                    this.m_txtNewConfiguration_Leave(sender, e);                
            }
        }

        private void m_btnRename_Click(object sender, EventArgs e)
        {
            if (m_lstConfigurationName.SelectedItem != null)
            {
                // Remembers the current name so the duplicate check can skip this row and the
                // server rename knows what to change.
                m_OriginalName=m_lstConfigurationName.SelectedItem.ToString();
                Point point = new Point();
                point.X = m_lstConfigurationName.Location.X;
                // m_itemLocation comes from the last MouseClick, so the box covers the row that
                // was clicked.
                point.Y = m_itemLocation;
                m_txtEditConfiguration.Location = point;
                m_txtEditConfiguration.Visible = true;
                m_txtEditConfiguration.BringToFront();
                m_txtEditConfiguration.SelectAll();
                m_txtEditConfiguration.Text = m_lstConfigurationName.SelectedItem.ToString();
                m_txtEditConfiguration.Focus();
                // Delete stays disabled until the rename is committed, which enables it again.
                m_btnDelete.Enabled = false;
            }
        }


        private void m_btnDelete_Click(object sender, EventArgs e)
        {            
            try
            {
                // SelectedItem.ToString() throws when nothing is selected; the catch below turns
                // that into a silent no-op.
                DialogResult result = MessageBox.Show(" " + m_lstConfigurationName.SelectedItem.ToString() + " "
                , " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {

                    // The row index is captured before the refill so a neighbouring row can be
                    // selected afterwards.
                    m_selectedItemIndex = m_lstConfigurationName.Items.IndexOf(m_lstConfigurationName.SelectedItem);
                    IManageConfiguration manageConfiguration = ManageConfigurationWrapper.GetInstance();
                    manageConfiguration.DeleteConfiguration(m_lstConfigurationName.SelectedItem.ToString());

                    this.FillConfigurationList();
                    if (m_lstConfigurationName.Items.Count == 0)
                    {
                        // When the list becomes empty, the wizard's Next button is found by name
                        // among the grandparent's controls and disabled, along with Rename and
                        // Delete.
                        if (this.Parent != null)
                        {
                            foreach (Control control in this.Parent.Parent.Controls)
                            {
                                if (control.Name == "m_btnNext")
                                {
                                    control.Enabled = false;
                                }
                            }
                        }
                        m_btnRename.Enabled = false;
                        m_btnDelete.Enabled = false;
                    }

                    // Picks the row to select next: if the deleted row was the last one, the row
                    // before it is selected (for example, deleting index 2 of 3 selects index 1),
                    // and deleting the only row gives -1, so nothing is selected; otherwise the
                    // same index is kept, which now holds the following row.
                    m_lastItemIndex = m_selectedItemIndex + 1;
                    if (m_lstConfigurationName.Items.Count < m_lastItemIndex)
                    {
                        m_lstConfigurationName.SelectedIndex = (m_selectedItemIndex - 2) < -1 ? -1 : (m_selectedItemIndex - 1);
                    }
                    else
                    {
                        m_lstConfigurationName.SelectedIndex = m_selectedItemIndex;
                    }
                }

                // Rows longer than 52 characters widen the scroll extent as in InitializeUI.
                foreach (string listItem in m_lstConfigurationName.Items)
                {
                    if (listItem.Length > 52)
                    {
                        m_lstConfigurationName.HorizontalExtent = listItem.Length + 1050;
                        m_lstConfigurationName.HorizontalScrollbar = true;

                    }
                    else
                    {
                        m_lstConfigurationName.HorizontalScrollbar = false;
                    }
                }

                if (m_lstConfigurationName.Items.Count < 1)
                {
                    m_lstConfigurationName.HorizontalScrollbar = false;
                }

            }

            catch (NullReferenceException)
            {
                // nothing selected, do nothing.
            }
        }


        private void m_lstConfigurationName_MouseClick(object sender, MouseEventArgs e)
        {
            // A click with no row selected keeps the previous edit position.
            if (m_lstConfigurationName.SelectedItem == null)
            {
                return;
            }

            try
            {
                // Snaps the click to the top of its row and converts it to view coordinates; with
                // ItemHeight 28, a click at Y=70 gives floor(70/28)*28 = 56, plus the list's top
                // of 45 and 2, for 103.
                m_itemLocation = (int)(m_lstConfigurationName.ItemHeight * Math.Floor((decimal)e.Y / (decimal)m_lstConfigurationName.ItemHeight));
                m_itemLocation += m_lstConfigurationName.Location.Y + 2;
            }
            catch (Exception)
            {
                // If the calculation throws, the position falls back to the first row.
                m_itemLocation = m_lstConfigurationName.Location.Y + 2;
            }
        }

        private void m_chkIncludePackages_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox into the data model so the choice outlives this view and is
            // restored on the next load.
            ManageConfigurationDataModel.IsIncludePackageSelected = m_chkIncludePackages.Checked;
        }

        #region View Methods

        public override void ShowView(IViewInfo displayInfo)
        {
            // Registration happens before base.ShowView, so the controls are known to the
            // automation service once the view is displayed.
            this.registerControls();
            base.ShowView(displayInfo);
        }

        private void registerControls()
        {
            // Registers the list, Rename, Delete and rename box under their ControlIDs between
            // BeginRegistration and EndRegistration; for the list, the second ControlID assigned
            // in the designer is the one in effect.
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_lstConfigurationName.ControlID, this.m_lstConfigurationName);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_btnRename.ControlID, this.m_btnRename);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_btnDelete.ControlID, this.m_btnDelete);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(this.m_txtEditConfiguration.ControlID, this.m_txtEditConfiguration);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        public override void DestroyView()
        {
            // Removes the automation registrations before base.DestroyView tears the view down.
            this.unregisterControls();
            base.DestroyView();
        }

        private void unregisterControls()
        {
            // Unregisters the same four ControlIDs that registerControls added, inside a Begin/End
            // pair.
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_lstConfigurationName.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_btnDelete.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_btnRename.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(this.m_txtEditConfiguration.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }

        #endregion
    }
}
