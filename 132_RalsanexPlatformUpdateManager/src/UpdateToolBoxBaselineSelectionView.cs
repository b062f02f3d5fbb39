/*
 * A wizard page that lists the toolbox baselines which have at least one software product update,
 * lets the user pick one, and writes that choice into the product wizard service. OnLoad looks up
 * the two services and then rebuilds the list. FillToolBoxVersion fills the combo together with
 * two parallel lists that hold each item's version and SPON. The selection handler copies the
 * chosen entry into the service, and the settings button opens a modal settings workspace, resets
 * product selection and rebuilds the list. ShowView and DestroyView register and unregister the
 * combo with the automation registration service.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
namespace Ralsanex.Platform.UpdateManager
{
    public partial class UpdateToolBoxBaselineSelectionView : Page
    {
        /// <summary>
        /// Baseline version of each combo item, at the same index as the item; it must stay the
        /// same length and order as the combo items and m_lstComboBaseLine, because every selection
        /// reads both lists by SelectedIndex.
        /// </summary>
        private List<int> m_lstCombo = new List<int>();
        readonly List<string> m_lstComboBaseLine = new List<string>();
        private DeckWorkspaceBuilder m_builder;
        private SettingsWorkSpace m_settingWorkSpace;
        private IAppGlobalSettingService globalSettingService;
        private IProductWizardService productWizardService;
        #region Constructor and Other page Event
        public UpdateToolBoxBaselineSelectionView()
        {
            InitializeComponent();
            label1.Text = Resources.BaseLineSelectionView_Message1;
            label2.Text = Resources.BaseLineSelectionView_Message2;

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both services must be resolved before BaselineSelectionView runs, since
            // FillToolBoxVersion and the selection handler read them.
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.UpdateProductService);
            BaselineSelectionView();
        }
        private void BaselineSelectionView()
        {
            {
                // The combo and both parallel lists are cleared together, so that a rebuild after
                // the settings dialog starts all three from index 0 and stays aligned.
                m_cbToolboxBaselineVersion.Items.Clear();
                m_lstCombo.Clear();
                m_lstComboBaseLine.Clear();
                FillToolBoxVersion();
                // The combo is a DropDownList, so non-empty Text means an item is selected and
                // SelectedIndex is a valid index into both lists.
                if (m_cbToolboxBaselineVersion.Text != "")
                {
                    productWizardService.SelectedBaseLineInfo.BaseLineVersion = m_lstCombo[m_cbToolboxBaselineVersion.SelectedIndex];
                    productWizardService.SelectedBaseLineInfo.BaseLineSPON = m_lstComboBaseLine[m_cbToolboxBaselineVersion.SelectedIndex];
                }
                // Every rebuild clears the confirmation flag on the configuration model.
                ManageConfigurationDataModel.IsConfirmed = false;
            }

        }
        private void FillToolBoxVersion()
        {
            var  l_service = UpdateProductsWrapper.GetInstance();
            {
                {
                    var  m_lstBaseLine = l_service.GetBaseLinesForUpdates();
                    if (m_lstBaseLine != null)
                    {
                        foreach (var l_objInfo in m_lstBaseLine)
                        {
                            // A baseline is listed only if the update query, which uses the
                            // ShowRecentProducts setting, returns at least one product. The item
                            // text is SPON, a space and the version; for example, SPON "ToolBox"
                            // with version 5 gives "ToolBox 5".
                            var i_product = l_service.GetAllSoftwareProductUpdates(globalSettingService.ShowRecentProducts, l_objInfo.BaseLineVersion, false);
                            if (i_product.Length > 0)
                            {
                                m_cbToolboxBaselineVersion.Items.Add(l_objInfo.BaseLineSPON + " " + l_objInfo.BaseLineVersion);
                                m_lstCombo.Add(l_objInfo.BaseLineVersion);
                                m_lstComboBaseLine.Add(l_objInfo.BaseLineSPON);
                            }
                        }
                    }
                    // A null BaselineName means no choice has been stored yet, so a default is
                    // picked. Once the handler has stored a name, even an empty one, the else
                    // branch is used instead.
                    if (productWizardService.BaselineName == null)
                    {
                        if (m_lstBaseLine != null && m_lstBaseLine.Length > 0 && m_cbToolboxBaselineVersion.Items.Count>0)
                            {
                                // The count tested here is of all returned baselines, not of
                                // listed items. For example, 3 baselines of which only 1 has
                                // updates still takes the search branch, which then falls back to
                                // index 0.
                                if (m_lstBaseLine.Length == 1 )
                                {
                                    m_cbToolboxBaselineVersion.SelectedIndex = 0;
                                }
                                else
                                {
                                    var currentBaselineListed = false;
                                    for (int iIndex = 0; iIndex < m_cbToolboxBaselineVersion.Items.Count; iIndex++)
                                    {

                                        // The whole item text is compared, so only an item whose
                                        // SPON is exactly "ToolBox" can match; for example,
                                        // CurrentBaseLineVersion 7 matches "ToolBox 7".
                                        if (m_cbToolboxBaselineVersion.Items[iIndex].ToString() == "ToolBox " + globalSettingService.CurrentBaseLineVersion)
                                        {
                                            currentBaselineListed = true;

                                        }
                                    }
                                    if (currentBaselineListed)
                                    {
                                        m_cbToolboxBaselineVersion.SelectedItem = "ToolBox " + globalSettingService.CurrentBaseLineVersion;
                                    }
                                    else
                                    {
                                        m_cbToolboxBaselineVersion.SelectedIndex = 0;
                                    }
                                }
                                // Only the version is copied here; the SPON is set by the caller
                                // or by the selection handler.
                                productWizardService.SelectedBaseLineInfo.BaseLineVersion = m_lstCombo[m_cbToolboxBaselineVersion.SelectedIndex];
                            }
                        }
                    else
                    {
                        // If the stored name is no longer listed, the selection stays at -1 and
                        // falls back to the first item. With an empty list nothing is selected.
                        m_cbToolboxBaselineVersion.SelectedItem = productWizardService.BaselineName;
                        if (m_cbToolboxBaselineVersion.SelectedIndex < 0 && m_cbToolboxBaselineVersion.Items.Count > 0)
                        {
                            m_cbToolboxBaselineVersion.SelectedIndex = 0;
                        }
                    }
                }
            }
        }
        public override void ShowView(IViewInfo displayInfo)
        {
            RegisterControls();
            base.ShowView(displayInfo);
        }

        private void RegisterControls()
        {
            // Registration is bracketed by Begin and End calls, and it runs before base.ShowView,
            // so the combo is registered while the page is shown.
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_cbToolboxBaselineVersion.ControlID, m_cbToolboxBaselineVersion);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }
        public override void DestroyView()
        {
            UnregisterControls();
            base.DestroyView();
        }

        private void UnregisterControls()
        {
            // This mirrors RegisterControls, removing the same ControlID before base.DestroyView.
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_cbToolboxBaselineVersion.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }
        #endregion
        #region Control Event
        private void m_cbToolboxBaselineVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The text is stored even when nothing is selected. FillToolBoxVersion restores it on
            // later rebuilds.
            productWizardService.BaselineName = m_cbToolboxBaselineVersion.Text;
            // At index -1, reading the parallel lists would throw, so the service keeps its
            // previous values.
            if (m_cbToolboxBaselineVersion.SelectedIndex >= 0)
            {
                productWizardService.SelectedBaseLineInfo.BaseLineSPON = m_lstComboBaseLine[m_cbToolboxBaselineVersion.SelectedIndex];
                productWizardService.SelectedBaseLineInfo.BaseLineVersion = m_lstCombo[m_cbToolboxBaselineVersion.SelectedIndex];
            }
        }
        #endregion
        private void m_btnSetting_Click(object sender, EventArgs e)
        {
            // Both objects are created lazily but set to null after each dialog, so each click
            // builds a fresh builder and workspace.
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), 
                new ViewContext("Popup")), false, false);
            }
            if (m_settingWorkSpace == null)
            {
                m_settingWorkSpace = new SettingsWorkSpace(WorkContext, m_builder);
                m_settingWorkSpace.Text = Resources.SelectionView_Settings;
            }
            // ShowDialog blocks until the settings window closes. The workspace is then disposed
            // and pending messages are processed before the selection is reset and the list is
            // re-queried with the current settings.
            m_settingWorkSpace.ShowDialog();
            m_settingWorkSpace.Dispose();
            Application.DoEvents();
            productWizardService.ResetProductSelection();
            m_settingWorkSpace = null;
            m_builder = null;
            BaselineSelectionView();
            {
                // Next stays enabled only while at least one baseline with product updates is
                // listed.
                if (m_cbToolboxBaselineVersion.Items.Count < 1)
                {
                    productWizardService.UpdateNextButton(false);
                }
                else
                {
                    productWizardService.UpdateNextButton(true);
                }
            }
        }
    }
}
