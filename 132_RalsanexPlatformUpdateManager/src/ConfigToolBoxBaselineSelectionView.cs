/*
 * A wizard page that lets the user pick a toolbox baseline from the list returned by the
 * configuration service, and writes that choice into the shared product wizard service. On load it
 * fetches the service, fills the combo box and pushes the shown selection. After that, the combo's
 * SelectedIndexChanged handler keeps the service's baseline name and version in step. A parallel
 * integer list holds each item's version at the same index as its display text. The settings
 * button opens a modal settings workspace, then resets the product selection and refills the list.
 * ShowView and DestroyView register and unregister the combo with the automation control registry.
 */
namespace Ralsanex.Platform.UpdateManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralsanex.Kernos.UI.Automation;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Windows.Controls;

    using global::UpdateManager.Definitions;

    using Ralsanex.Platform.UpdateManager.Properties;
    using Ralsanex.Platform.UpdateManager.RemotingWrappers;
    using Ralsanex.Platform.UpdateManager.Services;


    public class ConfigToolBoxBaselineSelectionView : Page
    {
        /// <summary>
        /// Holds the BaseLineVersion of each combo item at the same index, so a SelectedIndex maps
        /// straight to a version; FillToolBoxVersion clears and fills both together so they stay
        /// aligned.
        /// </summary>
        private List<int> m_lstCombo = new List<int>();

        /// <summary>
        /// Builder for the settings workspace
        /// </summary>
        private DeckWorkspaceBuilder m_builder = null;

        SettingsWorkSpace m_settingWorkSpace = null;
        private IProductWizardService productWizardService;

        private IContainer components = null;
        private XComboBox m_cbToolboxBaselineVersion;
        private XLabel m_lblViewHeader;
        private Label m_baseLineMessage1;
        private Label m_baseLineMessage2;
        private Label m_baseLineMessage3;
        private XButton m_btnSetting;

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigToolBoxBaselineSelectionView()
        {
            // Initialize the component
            this.InitializeComponent();
            // These assign the same resources InitializeComponent already set; message 3 keeps its
            // empty text.
            this.m_baseLineMessage1.Text = Resources.BaseLineSelectionView_Message1;
            this.m_baseLineMessage2.Text = Resources.BaseLineSelectionView_Message2;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The service must be fetched before FillToolBoxVersion runs, because that method
            // reads BaselineName and writes SelectedBaseLineInfo.
            this.productWizardService = this.WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
            this.FillToolBoxVersion();
            // Text is empty when nothing is selected, for example when GetAllBaseLine returns no
            // baselines; the guard keeps a SelectedIndex of -1 from being used on the version
            // list.
            if (this.m_cbToolboxBaselineVersion.Text != "")
            {
                this.productWizardService.SelectedBaseLineInfo.BaseLineVersion = this.m_lstCombo[this.m_cbToolboxBaselineVersion.SelectedIndex];
                this.productWizardService.BaselineName = this.m_cbToolboxBaselineVersion.Text;
            }
            
        }



        /// <summary>
        /// This method will get the Toolbox Version
        /// </summary>
        private void FillToolBoxVersion()
        {
            this.m_cbToolboxBaselineVersion.Items.Clear();
            this.m_lstCombo.Clear();
            IManageConfiguration manageConfiguration = ManageConfigurationWrapper.GetInstance();
            IBaseLineInformation[] baseLines = manageConfiguration.GetAllBaseLine();

            foreach (IBaseLineInformation baseLine in baseLines)
            {
                // Display text joins SPON and version with a space, so SPON "X" and version 3 give
                // "X 3"; BaselineName stores this text and it is matched again on refill.
                this.m_cbToolboxBaselineVersion.Items.Add(baseLine.BaseLineSPON + " " + baseLine.BaseLineVersion);
                this.m_lstCombo.Add(baseLine.BaseLineVersion);
            }
            if (this.productWizardService.BaselineName == null)
            {
                foreach (IBaseLineInformation baseLine in baseLines)
                {
                    // Each pass selects index 0 and stores the first version, so any non-empty
                    // list ends on the first entry and an empty list leaves nothing selected.
                    this.m_cbToolboxBaselineVersion.SelectedIndex = 0;
                    this.productWizardService.SelectedBaseLineInfo.BaseLineVersion = this.m_lstCombo[this.m_cbToolboxBaselineVersion.SelectedIndex];
                }
            }
            else
            {
                // Restores the earlier choice by matching the stored display text against the
                // items. If no item equals it, the first entry is selected.
                this.m_cbToolboxBaselineVersion.SelectedItem = this.productWizardService.BaselineName;
                if (this.m_cbToolboxBaselineVersion.SelectedIndex < 0 && this.m_cbToolboxBaselineVersion.Items.Count > 0)
                {
                    this.m_cbToolboxBaselineVersion.SelectedIndex = 0;
                }
            }

        }

        private void m_cbToolboxBaselineVersion_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The name is stored before the index check, so the combo's text reaches the service
            // even when no version is written.
            this.productWizardService.BaselineName = this.m_cbToolboxBaselineVersion.Text;
            if (this.m_cbToolboxBaselineVersion.SelectedIndex >= 0)
            {
                this.productWizardService.SelectedBaseLineInfo.BaseLineVersion = this.m_lstCombo[this.m_cbToolboxBaselineVersion.SelectedIndex];
            }

        }

        private void m_btnSetting_Click(object sender, System.EventArgs e)
        {


            // Builder and workspace are created on demand and set back to null after the dialog
            // closes, so each click builds a fresh pair.
            if (this.m_builder == null)
            {
                this.m_builder = new DeckWorkspaceBuilder(
                new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")),
                false, false);
            }
            if (this.m_settingWorkSpace == null)
            {
                m_settingWorkSpace = new SettingsWorkSpace(this.WorkContext, this.m_builder);
                this.m_settingWorkSpace.Text = Resources.SelectionView_Settings;
            }

            // ShowDialog blocks until the settings dialog closes. Afterwards the workspace is
            // disposed, pending messages are pumped, the product selection is reset, and the list
            // is reloaded from GetAllBaseLine.
            this.m_settingWorkSpace.ShowDialog();
            m_settingWorkSpace.Dispose();
            Application.DoEvents();
            this.productWizardService.ResetProductSelection();
            this.m_settingWorkSpace = null;
            this.m_builder = null;

            this.FillToolBoxVersion();
        }

        public override void ShowView(IViewInfo displayInfo)
        {
            // Registering before the base ShowView, and unregistering before the base DestroyView,
            // ties the combo's automation registration to the view's lifetime.
            this.registerControls();

            base.ShowView(displayInfo);
        }

        private void registerControls()
        {
            // Registration is bracketed by BeginRegistration and EndRegistration; only the combo
            // is registered, since the button's ControlID is null.
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(
                this.m_cbToolboxBaselineVersion.ControlID, this.m_cbToolboxBaselineVersion);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        public override void DestroyView()
        {
            this.unregisterControls();
            base.DestroyView();
        }

        private void unregisterControls()
        {
            // Unregistration uses the same ControlID as registration and is bracketed the same
            // way.
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(
                this.m_cbToolboxBaselineVersion.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_cbToolboxBaselineVersion = new XComboBox();
            this.m_lblViewHeader = new XLabel();
            this.m_baseLineMessage1 = new Label();
            this.m_baseLineMessage2 = new Label();
            this.m_baseLineMessage3 = new Label();
            this.m_btnSetting = new XButton();
            this.SuspendLayout();
            // 
            // m_cbToolboxBaselineVersion
            // 
            this.m_cbToolboxBaselineVersion.BackColor = Color.FromArgb(242, 242, 242);
            this.m_cbToolboxBaselineVersion.ControlID = new AvsControlID("ManageConfig.BaselineSelectionCombo");
            this.m_cbToolboxBaselineVersion.DrawMode = DrawMode.OwnerDrawVariable;
            this.m_cbToolboxBaselineVersion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbToolboxBaselineVersion.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_cbToolboxBaselineVersion.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cbToolboxBaselineVersion.FormattingEnabled = true;
            this.m_cbToolboxBaselineVersion.ListItemHeight = 28;
            this.m_cbToolboxBaselineVersion.Location = new Point(11, 37);
            this.m_cbToolboxBaselineVersion.Name = "m_cbToolboxBaselineVersion";
            this.m_cbToolboxBaselineVersion.SelectedIndexNoEvent = -1;
            this.m_cbToolboxBaselineVersion.Size = new Size(189, 24);
            this.m_cbToolboxBaselineVersion.TabIndex = 10;
            this.m_cbToolboxBaselineVersion.TextTrimMode = StringTrimming.EllipsisCharacter;
            this.m_cbToolboxBaselineVersion.WaitForUpdate = false;
            this.m_cbToolboxBaselineVersion.WaitForUpdateTimeout = 1000;
            this.m_cbToolboxBaselineVersion.SelectedIndexChanged += new EventHandler(this.m_cbToolboxBaselineVersion_SelectedIndexChanged);
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblViewHeader.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblViewHeader.Location = new Point(8, 14);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new Size(157, 13);
            this.m_lblViewHeader.TabIndex = 11;
            this.m_lblViewHeader.Text = Resources.BaselineSelectionView_SelectToolboxbaselineversion;
            // 
            // m_baseLineMessage1
            // 
            this.m_baseLineMessage1.AutoSize = true;
            this.m_baseLineMessage1.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.m_baseLineMessage1.Location = new Point(8, 81);
            this.m_baseLineMessage1.Name = "m_baseLineMessage1";
            this.m_baseLineMessage1.AutoSize = false;
            this.m_baseLineMessage1.Size = new Size(400, 32);
            this.m_baseLineMessage1.TabIndex = 13;
            this.m_baseLineMessage1.Text = Resources.BaseLineSelectionView_Message1;
            // 
            // m_baseLineMessage2
            // 
            this.m_baseLineMessage2.AutoSize = true;
            this.m_baseLineMessage2.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.m_baseLineMessage2.Location = new Point(8, 130);
            this.m_baseLineMessage2.Name = "m_baseLineMessage2";
            this.m_baseLineMessage2.AutoSize = false;
            this.m_baseLineMessage2.Size = new Size(467, 32);
            this.m_baseLineMessage2.TabIndex = 14;
            this.m_baseLineMessage2.Text = Resources.BaseLineSelectionView_Message2;
            // 
            // m_baseLineMessage3
            // 
            this.m_baseLineMessage3.AutoSize = true;
            this.m_baseLineMessage3.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            this.m_baseLineMessage3.Location = new Point(8, 170);
            this.m_baseLineMessage3.Name = "m_baseLineMessage3";
            this.m_baseLineMessage3.Size = new Size(461, 16);
            this.m_baseLineMessage3.TabIndex = 15;
            // 
            // m_btnSetting
            // 
            this.m_btnSetting.ControlID = null;
            this.m_btnSetting.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetting.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_btnSetting.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.Location = new Point(392, 247);
            this.m_btnSetting.Name = "m_btnSetting";
            this.m_btnSetting.Size = new Size(100, 35);
            this.m_btnSetting.TabIndex = 16;
            this.m_btnSetting.Text = Resources.SelectionView_Settings;
            this.m_btnSetting.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.UseVisualStyleBackColor = true;
            this.m_btnSetting.WaitForUpdate = false;
            this.m_btnSetting.WaitForUpdateTimeout = 1000;
            this.m_btnSetting.Click += new EventHandler(this.m_btnSetting_Click);
            // 
            // ConfigToolBoxBaselineSelectionView
            // 
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_btnSetting);
            this.Controls.Add(this.m_baseLineMessage3);
            this.Controls.Add(this.m_baseLineMessage2);
            this.Controls.Add(this.m_baseLineMessage1);
            this.Controls.Add(this.m_cbToolboxBaselineVersion);
            this.Controls.Add(this.m_lblViewHeader);
            this.Name = "ConfigToolBoxBaselineSelectionView";
            this.Size = new Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
