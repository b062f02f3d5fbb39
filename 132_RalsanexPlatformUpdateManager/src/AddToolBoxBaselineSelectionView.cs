/*
 * Lists the toolbox baselines that have at least one new software product, and writes the chosen
 * baseline's version and SPON into the product wizard service. On every load, and again after the
 * Settings dialog closes, the view fetches its two services and rebuilds the combo box. Alongside
 * it, two lists keep the same indices as the combo items, so a selected index maps straight to a
 * version and a SPON. The first selection depends on whether the wizard already holds a baseline
 * name. ShowView and DestroyView register and unregister the combo with the automation
 * registration service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager {
    public class AddToolBoxBaselineSelectionView : Page {
        #region private members
        /// <summary>
        /// Holds the version for each combo item at the same index. FillToolBoxVersion adds to all
        /// three collections together.
        /// </summary>
        private readonly List<int> m_lstCombo = new List<int>();
        /// <summary>
        /// Holds the SPON for each combo item at the same index as m_lstCombo.
        /// </summary>
        private readonly List<string> m_lstComboBaseLine = new List<string>();

        /// <summary>
        /// Built lazily on a Settings click and set back to null after the dialog closes, so each
        /// click builds a new pair.
        /// </summary>
        private DeckWorkspaceBuilder m_builder = null;
        private SettingsWorkSpace m_settingWorkSpace;

        private IAppGlobalSettingService globalSettingService;
        private IProductWizardService productWizardService;

        private IContainer components;
        private XComboBox m_cbToolboxBaselineVersion;
        private XLabel m_lblViewHeader;
        private System.Windows.Forms.Label m_baseLineMessage1;
        private System.Windows.Forms.Label m_BaseLineMessage2;
        private System.Windows.Forms.Label m_baseLineMessage3;
        private XButton m_btnSetting;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public AddToolBoxBaselineSelectionView() {
            InitializeComponent();
            this.m_baseLineMessage1.Text = Properties.Resources.BaseLineSelectionView_Message1;
            this.m_BaseLineMessage2.Text = Properties.Resources.BaseLineSelectionView_Message2;
        }

        #region Overriden Methods
        /// <summary>
        /// Call on load of view
        /// </summary>
        /// <param name="e">Event argument</param>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Runs on every load, so the list reflects the current remote data and settings.
            IntializeBaselineSelectionView();
        }

        private void IntializeBaselineSelectionView() {
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(
                   UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(
                    UpdateManagerUIConstants.ServiceNames.AddProductService);

            m_cbToolboxBaselineVersion.Items.Clear();
            FillToolBoxVersion();

            // Empty text means no item is selected, which keeps the lists from being indexed with
            // -1.
            if (m_cbToolboxBaselineVersion.Text != "") {
                productWizardService.SelectedBaseLineInfo.BaseLineVersion = m_lstCombo[m_cbToolboxBaselineVersion.SelectedIndex];
                productWizardService.SelectedBaseLineInfo.BaseLineSPON = m_lstComboBaseLine[m_cbToolboxBaselineVersion.SelectedIndex];
            }
            // Cleared every time the view is initialized, including after the Settings dialog.
            ManageConfigurationDataModel.IsConfirmed = false;
        }

        #region Private Method
        private void FillToolBoxVersion() {
            m_lstCombo.Clear();
            m_lstComboBaseLine.Clear();

            INewProducts newProducts = RemotingWrappers.NewProductsWrapper.GetInstance();
            IBaseLineInformation[] baseLineInformation = newProducts.GetBaseLinesNewProducts();

            //gets all the versions
            foreach (IBaseLineInformation baseLine in baseLineInformation) {
                // One remote call per baseline, using the current ShowRecentProducts setting.
                IProductInformation[] arrInfo = newProducts.GetAllSoftwareProductNew(
                    globalSettingService.ShowRecentProducts,
                        baseLine.BaseLineVersion, false);

                // Baselines with no products are skipped. Because of that, combo indices can
                // differ from indices into baselineInformation, which is why the parallel lists
                // exist.
                if (arrInfo.Length > 0) {
                    // The label is SPON, a space, then the version, for example "X" and 3 give "X
                    // 3". The selection code below matches items against this exact text.
                    this.m_cbToolboxBaselineVersion.Items.Add(baseLine.BaseLineSPON + @" " +  baseLine.BaseLineVersion);
                    m_lstCombo.Add(baseLine.BaseLineVersion);
                    this.m_lstComboBaseLine.Add(baseLine.BaseLineSPON);
                }

            }
            //gets the first version
            if (productWizardService.BaselineName == null) {
                if (baseLineInformation != null && baseLineInformation.Length > 0) {
                    if (m_cbToolboxBaselineVersion.Items.Count > 0) {
                        // The count checked is of all returned baselines, not of listed ones. A
                        // single returned baseline that is listed is selected directly.
                        if (baseLineInformation.Length == 1) {
                            m_cbToolboxBaselineVersion.SelectedIndex = 0;
                        }
                        else {
                            bool found = false;
                            // Each item is compared without an early exit. The flag only records
                            // whether a match exists.
                            for (int i = 0; i < m_cbToolboxBaselineVersion.Items.Count; i++) {
                                if (m_cbToolboxBaselineVersion.Items[i].ToString() == globalSettingService.CurrentBaseLine.BaseLineSPON + @" " + globalSettingService.CurrentBaseLineVersion) {
                                    found = true;
                                }
                            }

                            if (found) {
                                //per bug 2216 - if current baseline in tools is in the combox box, set the selected product to the current baseline
                                m_cbToolboxBaselineVersion.SelectedItem = globalSettingService.CurrentBaseLine.BaseLineSPON + @" " + globalSettingService.CurrentBaseLineVersion;
                                productWizardService.SelectedBaseLineInfo.BaseLineVersion = m_lstCombo[m_cbToolboxBaselineVersion.SelectedIndex];
                                productWizardService.SelectedBaseLineInfo.BaseLineSPON = m_lstComboBaseLine[m_cbToolboxBaselineVersion.SelectedIndex];
                            }
                            else {
                                m_cbToolboxBaselineVersion.SelectedIndex = 0;
                            }
                        }
                        // Writes the version for whichever index the branches above selected.
                        productWizardService.SelectedBaseLineInfo.BaseLineVersion = m_lstCombo[m_cbToolboxBaselineVersion.SelectedIndex];
                    }
                    return;
                }
            }
            else {
                // A recorded name exists, so the code tries to reselect the current baseline by
                // its label.
                m_cbToolboxBaselineVersion.SelectedItem = globalSettingService.CurrentBaseLine.BaseLineSPON + @" " + globalSettingService.CurrentBaseLine.BaseLineVersion;
                // If that label is not listed, the code falls back to the first item when there is
                // one.
                if (m_cbToolboxBaselineVersion.SelectedIndex < 0 && m_cbToolboxBaselineVersion.Items.Count > 0) {
                    m_cbToolboxBaselineVersion.SelectedIndex = 0;
                }
            }
        }
        #endregion
        #endregion

        #region Event Handler
        private void m_cbToolboxBaselineVersion_SelectedIndexChanged(object sender, EventArgs e) {
            // The name is stored even when nothing is selected. A non-null name sends later
            // refills down the else branch of FillToolBoxVersion.
            productWizardService.BaselineName = m_cbToolboxBaselineVersion.Text;
            if (m_cbToolboxBaselineVersion.SelectedIndex >= 0) {
                productWizardService.SelectedBaseLineInfo.BaseLineVersion = m_lstCombo[m_cbToolboxBaselineVersion.SelectedIndex];
                productWizardService.SelectedBaseLineInfo.BaseLineSPON = m_lstComboBaseLine[m_cbToolboxBaselineVersion.SelectedIndex];
            }
        }

        #region AVS XControlID Registration
        public override void ShowView(IViewInfo displayInfo) {
            // Registration happens before the base view is shown.
            registerControls();
            base.ShowView(displayInfo);
        }
        private void registerControls() {
            // Registration is bracketed by Begin and End calls, and the service is looked up again
            // for each call.
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().
                RegisterControl(m_cbToolboxBaselineVersion.ControlID, m_cbToolboxBaselineVersion);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }
        public override void DestroyView() {
            // Unregistration happens before base teardown and mirrors registerControls.
            unregisterControls();
            base.DestroyView();
        }

        private void unregisterControls() {
            this.WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            this.WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_cbToolboxBaselineVersion.ControlID);
            this.WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }
        #endregion

        private void m_btnSetting_Click(object sender, EventArgs e) {
            if (m_builder == null) {
                m_builder = new DeckWorkspaceBuilder(
                    new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            }
            if (m_settingWorkSpace == null) {
                m_settingWorkSpace = new SettingsWorkSpace(WorkContext, m_builder);
                m_settingWorkSpace.Text = Properties.Resources.SelectionView_Settings;
            }

            // The dialog is modal. After it closes it is disposed, and pending messages are
            // processed before the list is rebuilt.
            m_settingWorkSpace.ShowDialog();
            m_settingWorkSpace.Dispose();
            System.Windows.Forms.Application.DoEvents();

            // Clears the earlier product choice, since the rebuilt baseline list may differ.
            productWizardService.ResetProductSelection();
            m_settingWorkSpace = null;
            m_builder = null;

            IntializeBaselineSelectionView();
            // Next stays enabled only while at least one baseline with new products is listed.
            if (m_cbToolboxBaselineVersion.Items.Count < 1) {
                productWizardService.UpdateNextButton(false);
            }
            else {
                productWizardService.UpdateNextButton(true);
            }
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo's ControlID set here is the key used by registerControls and
        /// unregisterControls.
        /// </summary>
        private void InitializeComponent() {
            this.m_cbToolboxBaselineVersion = new XComboBox();
            this.m_lblViewHeader = new XLabel();
            this.m_baseLineMessage1 = new System.Windows.Forms.Label();
            this.m_BaseLineMessage2 = new System.Windows.Forms.Label();
            this.m_baseLineMessage3 = new System.Windows.Forms.Label();
            this.m_btnSetting = new XButton();
            this.SuspendLayout();
            // 
            // m_cbToolboxBaselineVersion
            // 
            this.m_cbToolboxBaselineVersion.ControlID = new AvsControlID("AddProductWizard.AddToolBoxBaselineSelectionView.ToolboxSelectionComboBox");
            this.m_cbToolboxBaselineVersion.BackColor = Color.FromArgb(242, 242, 242);
            this.m_cbToolboxBaselineVersion.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbToolboxBaselineVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbToolboxBaselineVersion.Font = new Font("Tahoma", 10F);
            this.m_cbToolboxBaselineVersion.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_cbToolboxBaselineVersion.FormattingEnabled = true;
            this.m_cbToolboxBaselineVersion.ListItemHeight = 28;
            this.m_cbToolboxBaselineVersion.Location = new Point(7, 43);
            this.m_cbToolboxBaselineVersion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.m_cbToolboxBaselineVersion.Name = "m_cbToolboxBaselineVersion";
            this.m_cbToolboxBaselineVersion.SelectedIndexNoEvent = -1;
            this.m_cbToolboxBaselineVersion.Size = new Size(220, 25);
            this.m_cbToolboxBaselineVersion.TabIndex = 0;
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
            this.m_lblViewHeader.Location = new Point(6, 12);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new Size(185, 13);
            this.m_lblViewHeader.TabIndex = 8;
            this.m_lblViewHeader.Text = Properties.Resources.BaselineSelectionView_SelectToolboxbaselineversion;
            // 
            // m_baseLineMessage1
            // 
            this.m_baseLineMessage1.AutoSize = true;
            this.m_baseLineMessage1.Location = new Point(9, 102);
            this.m_baseLineMessage1.Name = "m_baseLineMessage1";
            this.m_baseLineMessage1.AutoSize = false;
            this.m_baseLineMessage1.Size = new Size(400, 32);
            this.m_baseLineMessage1.TabIndex = 10;
            this.m_baseLineMessage1.Text = Properties.Resources.BaseLineSelectionView_Message1;
            // 
            // m_BaseLineMessage2
            // 
            this.m_BaseLineMessage2.AutoSize = true;
            this.m_BaseLineMessage2.Location = new Point(9, 162);
            this.m_BaseLineMessage2.Name = "m_BaseLineMessage2";
            this.m_BaseLineMessage2.AutoSize = false;
            this.m_BaseLineMessage2.Size = new Size(467, 32);
            this.m_BaseLineMessage2.TabIndex = 11;
            this.m_BaseLineMessage2.Text = Properties.Resources.BaseLineSelectionView_Message2;
            // 
            // m_baseLineMessage3
            // 
            this.m_baseLineMessage3.AutoSize = true;
            this.m_baseLineMessage3.Location = new Point(9, 201);
            this.m_baseLineMessage3.Name = "m_baseLineMessage3";
            this.m_baseLineMessage3.Size = new Size(467, 16);
            this.m_baseLineMessage3.TabIndex = 12;
            // 
            // m_btnSetting
            // 
            this.m_btnSetting.ControlID = null;
            this.m_btnSetting.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetting.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_btnSetting.ImageMargins = new Margins(0, 0, 0, 0);
            this.m_btnSetting.Location = new Point(388, 253);
            this.m_btnSetting.Name = "m_btnSetting";
            this.m_btnSetting.Size = new Size(100, 35);
            this.m_btnSetting.TabIndex = 13;
            this.m_btnSetting.Text = Properties.Resources.SelectionView_Settings;
            this.m_btnSetting.TextMargins = new Margins(0, 0, 0, 0);
            this.m_btnSetting.UseVisualStyleBackColor = true;
            this.m_btnSetting.WaitForUpdate = false;
            this.m_btnSetting.WaitForUpdateTimeout = 1000;
            this.m_btnSetting.Click += new EventHandler(this.m_btnSetting_Click);
            // 
            // AddToolBoxBaselineSelectionView
            // 
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_btnSetting);
            this.Controls.Add(this.m_baseLineMessage3);
            this.Controls.Add(this.m_BaseLineMessage2);
            this.Controls.Add(this.m_baseLineMessage1);
            this.Controls.Add(this.m_cbToolboxBaselineVersion);
            this.Controls.Add(this.m_lblViewHeader);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AddToolBoxBaselineSelectionView";
            this.Size = new Size(583, 363);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
