/*
 * Implements a wizard page that shows software products in a grid so the user can pick which ones
 * go into a configuration, and lets them import another configuration's selection through a modal
 * popup. On load, InitializeUI reads the configuration list and, in edit mode, the selected
 * configuration's products, then FillGrid builds the rows. Create mode goes through a
 * ManageGridView node list with a leading "current configuration" row, so grid row n maps to node
 * n-1. Edit mode adds one row per entry of ManageConfigurationDataModel.ProductInformationList, so
 * grid row n maps to list entry n. The click and import handlers keep the shared
 * ManageConfigurationDataModel state and the grid's images in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Platform.UpdateManager;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.Swdl.Common;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.ManageConfigWizard;

using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.UI.Controls;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;

namespace Ralsanex.Platform.UpdateManager
{
    public partial class ConfigProductSelectionView : Page
    {
        public ConfigProductSelectionView()
        {
            // The columns exist only after InitializeComponent, so it must run before the
            // sort-mode loop below.
            InitializeComponent();
            m_InstalledProducts = ManageConfigurationWrapper.GetInstance();
            this.m_btnImport.Enabled = true;

            // Overrides the designer's Automatic sort mode on every column, because sorting would
            // break the row-to-node index mapping the click handler relies on.
            for (int i = 0; i < this.m_dataGridProductSelection.Columns.Count; i++)
            {
                this.m_dataGridProductSelection.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        #region private methods

        private void InitializeUI()
        {

            // Needs WorkContext, so it cannot run in the constructor; OnLoad is the first point
            // where it is used.
            this.productWizardService = this.WorkContext.Services.GetService<Ralsanex.Platform.UpdateManager.Services.IProductWizardService>(global::Ralsanex.Platform.UpdateManager.UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
            switch (ManageConfigurationDataModel.ConfigurationType)
            {
                case ManageConfigurationType.CreateConfiguration:
                    ManageConfigurationWrapper.GetInstance();

                    // When no configurations exist there is nothing to import, so the import
                    // button is disabled.
                    this.Lst = m_InstalledProducts.GetAllConfigurations();
                    if (Lst.Length < 1)
                    {
                        this.m_btnImport.Enabled = false;
                    }             
      
                    break;
                case ManageConfigurationType.EditConfiguration:
                    IManageConfiguration proxy = ManageConfigurationWrapper.GetInstance();
                    this.Lst = m_InstalledProducts.GetAllConfigurations();

                    // A non-empty list means products were already loaded, for example by an
                    // earlier visit to this page, and are kept as they are rather than reloaded.
                    if (ManageConfigurationDataModel.ProductInformationList.Count < 1)
                    {
                        ResultLoadConfiguration rslt = proxy.LoadConfiguration(ManageConfigurationDataModel.ConfigurationSelected);
                        IProductInformation[] Arr = rslt.ConfigurationProducts;

                        ManageConfigurationDataModel.ProductInformationList.Clear();
                        ManageConfigurationDataModel.ProductInformationList.AddRange(Arr);
                    }
                    break;
                case ManageConfigurationType.LoadConfiguration:
                    break;
                case ManageConfigurationType.ExportConfiguration:
                    break;
            }
            // Lst is assigned above but replaced at the start of FillGrid by the baseline-filtered
            // list.
            FillGrid();

            // Clearing these makes the import handler build a fresh builder and popup on first
            // use.
            this.m_builder = null;
            this.m_popupImportConfigurationForm = null;


        }

        #endregion

        #region ovverrde
        protected override void OnLoad(EventArgs e)
        {
            // The base page runs first, so WorkContext and its services are in place before
            // InitializeUI queries them.
            base.OnLoad(e);

            InitializeUI();
        }
        #endregion

        /// <summary>
        /// Returns true when product1 counts as new relative to product2, using product2's
        /// AllowMultipleInstallation. Without it, only the SPON is compared. With it, a differing
        /// SPON, major version or minor version makes product1 new. Example: same SPON, versions
        /// 2.1 and 2.3, multiple installs allowed gives true; the same pair with multiple installs
        /// disallowed gives false.
        /// </summary>
        private Boolean isProductNew(IProductInformation product1, IProductInformation product2)
        {
 
            if (!product2.AllowMultipleInstallation)
            {
                if (product1.SPON == product2.SPON)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if (product1.SPON != product2.SPON)
                {
                    return true;
                }
                else if (product1.SPON == product2.SPON)
                {
                    // A major version mismatch decides the result here; otherwise control falls
                    // through to the minor version check.
                    if (product1.ProductVersion.MajorVersion != product2.ProductVersion.MajorVersion)
                        return true;
                }

                if (product1.SPON == product2.SPON &&
                    product1.ProductVersion.MajorVersion == product2.ProductVersion.MajorVersion &&
                    (product1.ProductVersion.MinorVersion != product2.ProductVersion.MinorVersion))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void FillGrid()
        {
            IManageConfiguration proxy = ManageConfigurationWrapper.GetInstance();


            // Limits the configurations to those matching the wizard's selected baseline name and
            // version.
            this.Lst = m_InstalledProducts.GetAllConfigurations(this.productWizardService.BaselineName, this.productWizardService.SelectedBaseLineInfo.BaseLineVersion);

            switch ((ManageConfigurationType)ManageConfigurationDataModel.ConfigurationType)
            {
                case ManageConfigurationType.CreateConfiguration:
                    // A fresh node model is built on each call, so node selection state comes only
                    // from ProductInformationList.
                    this.gridView = new Ralsanex.Platform.UpdateManager.ManageConfigWizard.ManageGridView();


                    // The products are fetched for the baseline version only when the shared list
                    // is empty, so selections already held in it survive a return to this page.
                    if (ManageConfigurationDataModel.ProductInformationList.Count < 1)
                    {
                        ManageConfigurationDataModel.ProductInformationList.AddRange
    (proxy.GetAllSoftwareProduct(this.productWizardService.SelectedBaseLineInfo.BaseLineVersion));
                    }
                    gridView.SetProductInformationGridView(ManageConfigurationDataModel.ProductInformationList.ToArray());
                    RefreshGrid();
                    break;
                case ManageConfigurationType.EditConfiguration:
                    // Edit mode has no leading "current configuration" row, so grid row i is list
                    // entry i.
                    foreach (ProductInformation prodInfo in ManageConfigurationDataModel.ProductInformationList)
                    {
                        if (prodInfo.isProductMarked == true)
                        {
                            m_dataGridProductSelection.Rows.Add(Resources.CheckboxSelected, prodInfo.DisplaySPON(), Resources.RadioButtonNot_Selected, prodInfo.ProductVersion);
                        }
                        else
                        {
                            m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected, prodInfo.DisplaySPON(), Resources.RadioButtonNot_Selected, prodInfo.ProductVersion);
                        }

                    }

                    // Every edit-mode row is formatted as a parent, which leaves the checkbox
                    // column unpadded.
                    foreach (DataGridViewRow gridViewRow in this.m_dataGridProductSelection.Rows)
                    {
                        MakeGridRowParent(gridViewRow);
                    }
                    break;
                case ManageConfigurationType.LoadConfiguration:
                    break;
                case ManageConfigurationType.ExportConfiguration:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds every row from gridView. Row 0 is always the "current configuration" row, and
        /// node i goes to grid row i+1. Parent nodes show a checkbox and child nodes show a radio
        /// button. A selected child also marks its most recent parent as selected, so a parent's
        /// checkbox reflects any selected child even when the parent node itself was unselected.
        /// </summary>
        private void RefreshGrid()
        {
            // Tracks the node index of the latest parent, so children that follow it can mark it;
            // 0 is used until a parent is seen.
            int parentIndex = 0;
            m_dataGridProductSelection.Rows.Clear();
            int size = gridView.Count;
            // Add the Current Configuration row to the Grid    
            if (ManageConfigurationDataModel.CurrentConfigSelected)
                m_dataGridProductSelection.Rows.Add(Resources.CheckboxSelected, "");
            else m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected, " ");

            // The current-configuration row only has its first two cells set; the padding applied
            // here affects its empty selector cell.
            MakeGridRowParent(m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1]);
            for (int i = 0; i < size; i++)
            {
                if (gridView.ProductInformationNode[i].NodeType == ManageProductInformationNodeType.ParentType)
                {
                    this.m_dataGridProductSelection.Rows.Add(
                                                                                Resources.CheckboxNot_Selected,
                                                                                gridView.ProductInformationNode[i].ProductSPON,
                                                                                Resources.RadioButtonNot_Selected,
                                                                                gridView.ProductInformationNode[i].Version);
                    // Child nodes are assumed to follow their parent in node order; parentIndex is
                    // what links them.
                    parentIndex = i;
                    //Mark the Check box according to the Selection
                    this.m_dataGridProductSelection.Rows[this.m_dataGridProductSelection.Rows.Count - 1].Cells[0].Value =
                        (gridView.ProductInformationNode[i].IsProductSelectedForManageConfig == true) ? Resources.CheckboxSelected : Resources.CheckboxNot_Selected;

                    // If the Number of childs are > 0 then remove the 3rd column i.e th Version of the SPON	
                    if (gridView.ProductInformationNode[i].NoOfChilds > 0)
                    {
                        // A parent with children shows no version of its own, since each child row
                        // carries one.
                        this.m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1].Cells[3].Value = string.Empty;
                    }

                    MakeGridRowParent(m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1]);
                }
                else
                {

                    this.m_dataGridProductSelection.Rows.Add(
                                                                                Resources.CheckboxNot_Selected, 
                                                                                gridView.ProductInformationNode[i].DisplaySPON,                                                                                
                                                                                Resources.RadioButtonNot_Selected,
                                                                                gridView.ProductInformationNode[i].Version);
                    //Mark the Radio button according to the Selection
                    this.m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1].Cells[2].Value =
                        (gridView.ProductInformationNode[i].IsProductSelectedForManageConfig == true) ? Resources.RadioButtonSelected : Resources.RadioButtonNot_Selected;
                    if (gridView.ProductInformationNode[i].IsProductSelectedForManageConfig)
                    {
                        // Both the node model and the parent's row are updated. The parent's row
                        // is at parentIndex+1 because of the leading current-configuration row.
                        gridView.ProductInformationNode[parentIndex].IsProductSelectedForManageConfig = true;
                        m_dataGridProductSelection.Rows[parentIndex + 1].Cells[0].Value = Resources.CheckboxSelected;
                    }

                    MakeGridRowChild(m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1]);
                }
            }
        }

        /// <summary>
        /// Handles CellClick on any cell of a row, so a click anywhere on the row toggles it.
        /// </summary>
        private void m_dataGridProductSelection_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

            // A negative row index means the column header was clicked, which has nothing to
            // toggle.
            if (e.RowIndex < 0)
                return;
            if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.CreateConfiguration)
            {
                // Rows other than 0 map to node RowIndex-1. For example, clicking grid row 3
                // toggles node 2.
                if (e.RowIndex != 0)
                {
                    // ToggleProductmarked returns a start and end-exclusive range of node indices
                    // whose state may have changed. Only those rows are repainted, each with node
                    // i at grid row i+1.
                    int[] indexRange = gridView.ToggleProductmarked(e.RowIndex - 1);
                    if ((ManageProductInformationNodeType)gridView.ProductInformationNode[e.RowIndex - 1].NodeType == ManageProductInformationNodeType.ParentType)
                    {
                        for (int i = indexRange[0]; i < indexRange[1]; i++)
                        {
                            // Both the checkbox and radio images are set from the node's
                            // selection; each row kind shows one of them through the padding set
                            // by MakeGridRowParent or MakeGridRowChild.
                            m_dataGridProductSelection.Rows[i + 1].Cells[0].Value = (gridView.ProductInformationNode[i].IsProductSelectedForManageConfig == true) ? Resources.CheckboxSelected : Resources.CheckboxNot_Selected;
                            m_dataGridProductSelection.Rows[i + 1].Cells[2].Value = (gridView.ProductInformationNode[i].IsProductSelectedForManageConfig == true) ? Resources.RadioButtonSelected : Resources.RadioButtonNot_Selected;
                        }
                    }
                    else
                    {
                        for (int i = indexRange[0]; i < indexRange[1]; i++)
                        {
                            m_dataGridProductSelection.Rows[i + 1].Cells[0].Value = (gridView.ProductInformationNode[i].IsProductSelectedForManageConfig == true) ? Resources.CheckboxSelected : Resources.CheckboxNot_Selected;
                            m_dataGridProductSelection.Rows[i + 1].Cells[2].Value = (gridView.ProductInformationNode[i].IsProductSelectedForManageConfig == true) ? Resources.RadioButtonSelected : Resources.RadioButtonNot_Selected;
                        }
                    }
                    // Keeps row 0 unchecked after a product toggle unless the current
                    // configuration is selected.
                    if (!ManageConfigurationDataModel.CurrentConfigSelected)
                        m_dataGridProductSelection.Rows[0].Cells[0].Value = Resources.CheckboxNot_Selected;
                }
                else
                {
                    // Row 0 flips the current-configuration flag and the node model is reset from
                    // it. That can change every row, so the whole grid is rebuilt instead of a
                    // range.
                    ManageConfigurationDataModel.CurrentConfigSelected = !ManageConfigurationDataModel.CurrentConfigSelected;
                    gridView.SetCurrentInformationGrid();
                    RefreshGrid();
                }
            }
            else if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.EditConfiguration)
            {

                // Edit rows index ProductInformationList directly, with no offset, matching the
                // rows built in FillGrid.
                ManageConfigurationDataModel.ProductInformationList[e.RowIndex].isProductMarked = !ManageConfigurationDataModel.ProductInformationList[e.RowIndex].isProductMarked;
                m_dataGridProductSelection.Rows[e.RowIndex].Cells[0].Value = (ManageConfigurationDataModel.ProductInformationList[e.RowIndex].isProductMarked == true) ? Resources.CheckboxSelected : Resources.CheckboxNot_Selected;
            }
        }

        /// <summary>
        /// Shows the import popup modally, then applies its result.
        /// ManageConfigurationDataModel.IsListSelected and importConfigurationName are read after
        /// ShowDialog returns, so the popup is expected to set them.
        /// </summary>
        private void m_btnImport_Click(object sender, EventArgs e)
        {
            if (this.m_builder == null)
                this.m_builder = new DeckWorkspaceBuilder(new global::Ralsanex.Kernos.UI.Framework.ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

            if (this.m_popupImportConfigurationForm == null)
                this.m_popupImportConfigurationForm = new PopupImportConfigurationForm(this.WorkContext, this.m_builder);

            // ShowDialog blocks until the popup closes, so the code below sees the state it left.
            this.m_popupImportConfigurationForm.ShowDialog();

            if (ManageConfigurationDataModel.IsListSelected)
            {
                if (ManageConfigurationDataModel.ConfigurationType == ManageConfigurationType.CreateConfiguration)
                {
                    // An imported selection replaces the current-configuration choice, so the flag
                    // is cleared before the grid is rebuilt from the imported state.
                    ManageConfigurationDataModel.CurrentConfigSelected = false;
                    gridView.setImportConfigurationGrid();
                    RefreshGrid();
                }
                else
                {
                    IManageConfiguration proxy = ManageConfigurationWrapper.GetInstance();
                    ResultLoadConfiguration rslt = proxy.LoadConfiguration(
                        ManageConfigurationDataModel.importConfigurationName);
                    IProductInformation[] Arr = rslt.ConfigurationProducts;
                    // An empty import leaves the existing list and rows untouched.
                    if (Arr.Length > 0)
                    {
                        ManageConfigurationDataModel.ProductInformationList.Clear();
                        ManageConfigurationDataModel.ProductInformationList.AddRange(Arr);
                        m_dataGridProductSelection.Rows.Clear();
                        foreach (IProductInformation p in Arr)
                        {
                            if (p.isProductMarked == true)
                            {
                                m_dataGridProductSelection.Rows.Add(Resources.CheckboxSelected, p.DisplaySPON(), Resources.RadioButtonNot_Selected, p.ProductVersion);
                            }
                            else
                            {
                                m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected, p.DisplaySPON(), Resources.RadioButtonNot_Selected, p.ProductVersion);
                            }



                            // Reformats all rows added so far on each pass of the outer loop, so
                            // every row ends with parent padding once the loop finishes.
                            foreach (DataGridViewRow gridViewRow in this.m_dataGridProductSelection.Rows)
                            {
                                MakeGridRowParent(gridViewRow);
                            }


                        }


                    }
                }
            }
            // The popup and builder are released after each use, so the next click creates new
            // ones via the null checks above.
            this.m_popupImportConfigurationForm.Dispose();
            this.m_popupImportConfigurationForm = null;
            this.m_builder = null;
        }


        public override void ShowView(global::Ralsanex.Kernos.UI.Framework.IViewInfo displayInfo)
        {
            base.ShowView(displayInfo);
        }

        public override void DestroyView()
        {
            base.DestroyView();
        }

        #region Grid functions
        /// <summary>
        /// Parent rows show their checkbox unpadded and push the radio cell's content 100 pixels
        /// right; MakeGridRowChild applies the reverse. Column 0 holds the checkbox and column 2
        /// the radio button.
        /// </summary>
        private void MakeGridRowParent(DataGridViewRow gridViewRow)
        {
            gridViewRow.Cells[2].Style.Padding = new Padding(100, 0, 0, 0);
            gridViewRow.Cells[0].Style.Padding = new Padding(0, 0, 0, 0);
        }

        private void MakeGridRowChild(DataGridViewRow gridViewRow)
        {
            // Setting both paddings matters because a row's cell styles keep whatever padding was
            // last assigned.
            gridViewRow.Cells[0].Style.Padding = new Padding(100, 0, 0, 0);
            gridViewRow.Cells[2].Style.Padding = new Padding(0, 0, 0, 0);
        }
        #endregion

        #region Variables

        /// <summary>
        /// Created lazily in m_btnImport_Click and dropped after each import.
        /// </summary>
        private global::Ralsanex.Kernos.UI.Framework.DeckWorkspaceBuilder m_builder;

        private PopupImportConfigurationForm m_popupImportConfigurationForm;
        /// <summary>
        /// The configuration service instance taken in the constructor; it supplies the
        /// configuration name lists.
        /// </summary>
        private IManageConfiguration m_InstalledProducts;
        Ralsanex.Platform.UpdateManager.Services.IProductWizardService productWizardService;
        /// <summary>
        /// Node model behind the create-mode grid; it is only assigned in FillGrid's create branch
        /// and is used by the create-mode click and import paths.
        /// </summary>
        Ralsanex.Platform.UpdateManager.ManageConfigWizard.ManageGridView gridView;
        /// <summary>
        /// Configuration names: the full list from InitializeUI, then the baseline-filtered list
        /// from FillGrid.
        /// </summary>
        string[] Lst;
             
        #endregion variables
    }


}
