/*
 * Shows the update wizard's landing grid. Parent rows carry a checkbox and child rows a radio
 * button, and a settings dialog can be opened from this page. On load, InitializeUI resolves two
 * services from WorkContext and calls FilltheList. FilltheList fetches the product list once,
 * caches it on the product wizard service, loads it into a ProductInformationGridView, and has
 * RefreshGridView rebuild the rows. Rows map one to one, in order, onto
 * gridView.ProductInformationNode, so a row index is used directly as a node index. Closing the
 * settings dialog may refill the grid, then sets the wizard's back and next buttons from how many
 * baselines have updates.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.UI.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Properties;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// The main landing view if the user selects the Update Software
    ///  This page is the landing view for the Update Wizard
    /// </summary>
    public class UpdateSelectionView : Page
    {
        #region private member declarations
        /// <summary>
        /// Created on demand by m_btnSetting_Click together with m_settingWorkSpace, and set back
        /// to null after each dialog closes, so every click builds a new pair.
        /// </summary>
        DeckWorkspaceBuilder m_builder;
        SettingsWorkSpace m_settingWorkSpace;
        List<int> m_indexOfParents;
        Dictionary<int, ProductInformation> m_list;        
        IProductInformation[] pInfo;        
        /// <summary>
        /// Set true only when FilltheList fetched the product list itself; the initial toggle pass
        /// over parent nodes runs only in that case.
        /// </summary>
        bool m_firstTimeFill;        
        List<bool> parrentCol;
        /// <summary>
        /// Flattened parent and child nodes; their indexes equal grid row indexes because
        /// RefreshGridView adds exactly one row per node, in node order.
        /// </summary>
        ProductInformationGridView gridView;
        /// <summary>
        /// Both services stay null until InitializeUI runs from OnLoad; every later method
        /// dereferences them.
        /// </summary>
        IAppGlobalSettingService globalSettingService;
        IProductWizardService productWizardService;        
        #endregion

        #region Designer member declarations
        private IContainer components;
        private XButton m_btnSetting;
        private XLabel m_lblViewHeader;
        private DataGridViewEx m_dataGridUpdateSelection;
        private DataGridViewImageColumnEx ColumnParentSelect;
        private DataGridViewTextBoxColumnEx ColumnProductName;
        private DataGridViewImageColumnEx ColumnchkChild;
        private DataGridViewTextBoxColumnEx ColumnProductVersion;
        private DataGridViewTextBoxColumnEx ColumnProductReleaseDate;
        private DataGridViewImageColumnEx columnProductStatus;
        #endregion

        #region Contructor
        /// <summary>
        /// Default Contructor of UpdateSelectionView Class
        /// </summary>
        public UpdateSelectionView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event_handlers
        /// <summary>
        /// To do initial load related activities
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so services are resolved and the grid filled when the page
            // loads, not when it is constructed.
            InitializeUI();
        }
        
        #endregion

        #region Private_Method
        /// <summary>
        /// We are using _workContext, which is provided by Kernos framework to communicate between one view to other. 
        /// This background values will be updated as various actions are taken by the user in the UpdateWizardView.
        /// This context will be using at various places in UpdateSelectionView class
        /// </summary>
        void InitializeUI()
        {
            // Services are looked up by name in WorkContext, the framework's shared context
            // between views.
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.UpdateProductService);           
            gridView = new ProductInformationGridView(productWizardService);
            // The designer gives each column SortMode Automatic; turning sorting off keeps row
            // order equal to node order, which the index-based lookups in this class depend on.
            for (int c = 0; c < m_dataGridUpdateSelection.Columns.Count; c++)
                m_dataGridUpdateSelection.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;

            m_firstTimeFill = false;
            FilltheList();

        }

        /// <summary>
        /// Fill in the default gridview 
        /// </summary>
        void FilltheList()
        {
            m_indexOfParents = new List<int>();
            m_list = new Dictionary<int, ProductInformation>();
            m_dataGridUpdateSelection.Rows.Clear();

            IUpdateProducts updateProduct = UpdateProductsWrapper.GetInstance();
            IBaseLineInformation[] baseLineInfo = updateProduct.GetBaseLinesForUpdates();
            
            // The list is fetched only when the service holds none, using the baseline currently
            // in SelectedBaseLineInfo; later calls reuse the cached list.
            if (productWizardService.AvailableProductList == null)
            {
                IProductInformation[] avilProductsList = updateProduct.GetAllSoftwareProductUpdates(globalSettingService.ShowRecentProducts, productWizardService.SelectedBaseLineInfo.BaseLineVersion, true);
                m_firstTimeFill = true;
                productWizardService.AvailableProductList = avilProductsList;
            }

            pInfo = productWizardService.AvailableProductList;
            parrentCol = new List<bool>();
                        
            // Builds the node list that RefreshGridView and the click handler index into.
            gridView.SetProductInformationGridView(productWizardService.AvailableProductList);
            
            // when first time load fill grid data base on the product status (Mandatory/ Optional)
            // Mandatory will be mark as checked item
            if (m_firstTimeFill)
            {
                // On a first fill, ToggleProductmarked is called once per parent node and the loop
                // then skips that parent's children. Example: a parent at 0 with 2 children at 1
                // and 2 gives endIndex 2, and the loop's increment lands on 3, the next parent.
                for (int index = 0; index < gridView.ProductInformationNode.Count; index++)
                {
                    if (gridView.ProductInformationNode[index].NodeType == ProductInformationNodeType.ParentType)
                    {
                        int endIndex = index + gridView.ProductInformationNode[index].NoOfChilds;
                        gridView.ToggleProductmarked(index);
                        index = endIndex;
                    }
                }
            }
            RefreshGridView();
        }

        /// <summary>
        /// Refresh the gridView
        /// </summary>
        void RefreshGridView()
        {
            // parrent Index
            int parrentIndex = 0;
            // Rows are rebuilt from scratch so row index and node index stay equal; parrentIndex,
            // a node index, is also used as a row index below.
            m_dataGridUpdateSelection.Rows.Clear();
            int total = gridView.Count;
            for (int index = 0; index < gridView.Count; index++)
            {
                if (gridView.ProductInformationNode[index].NodeType == ProductInformationNodeType.ParentType)
                {
                    // Remembers the latest parent so the child rows that follow can mark it
                    // selected.
                    parrentIndex = index;
                    // A parent with children becomes a heading row: name, empty date, blank status
                    // image, and an unchecked box that only its selected children can check.
                    if (gridView.ProductInformationNode[index].NoOfChilds > 0)
                    {
                        m_dataGridUpdateSelection.Rows.Add(Resources.CheckboxNot_Selected,
                            gridView.ProductInformationNode[index].ProductSPON,
                            Resources.RadioButtonNot_Selected,
                            gridView.ProductInformationNode[index].Version, string.Empty, Resources.imgNULL);
                    }
                    else
                    {
                        // A parent without children is itself a selectable product. Only a base
                        // release, with service pack version 0 and no hotfix identification
                        // number, shows the compliance lock; service packs and hotfixes always get
                        // the empty status image.
                        if (gridView.ProductInformationNode[index].ProductInformation.ProductVersion.ServicePackVersion == 0 && gridView.ProductInformationNode[index].ProductInformation.HFIdentificationNumber == null)
                            m_dataGridUpdateSelection.Rows.Add(Resources.CheckboxNot_Selected,
                                    gridView.ProductInformationNode[index].DisplaySPON,
                                    Resources.RadioButtonNot_Selected,
                                    gridView.ProductInformationNode[index].Version,
                                    GetReleaseDate(gridView.ProductInformationNode[index].ProductInformation.ProductReleaseDate), GetStatusImage(gridView.ProductInformationNode[index].ProductInformation.IsCompliance));
                        else
                            m_dataGridUpdateSelection.Rows.Add(Resources.CheckboxNot_Selected,
                                    gridView.ProductInformationNode[index].DisplaySPON,
                                    Resources.RadioButtonNot_Selected,
                                    gridView.ProductInformationNode[index].Version,
                                    GetReleaseDate(gridView.ProductInformationNode[index].ProductInformation.ProductReleaseDate),
                                    GetStatusImage(true));
                        m_dataGridUpdateSelection.Rows[m_dataGridUpdateSelection.Rows.Count - 1].Cells[0].Value = ((gridView.ProductInformationNode[index].IsProductSelected) ? Resources.CheckboxSelected : Resources.CheckboxNot_Selected);                  
                    }
                    if (gridView.ProductInformationNode[index].NoOfChilds > 0)
                    {
                        // The version cell is cleared for parents with children, so versions
                        // appear only on product rows.
                        m_dataGridUpdateSelection.Rows[m_dataGridUpdateSelection.Rows.Count - 1].Cells[3].Value = string.Empty;
                    }
                    MakeGridRowParent(m_dataGridUpdateSelection.Rows[m_dataGridUpdateSelection.Rows.Count - 1]);
                }
                else
                {
                    // Child rows use the same status rule as childless parents.
                    if (gridView.ProductInformationNode[index].ProductInformation.ProductVersion.ServicePackVersion == 0 && gridView.ProductInformationNode[index].ProductInformation.HFIdentificationNumber == null)
                        m_dataGridUpdateSelection.Rows.Add(Resources.CheckboxNot_Selected,
                                gridView.ProductInformationNode[index].DisplaySPON,
                                Resources.RadioButtonNot_Selected,
                                gridView.ProductInformationNode[index].Version,
                                GetReleaseDate(gridView.ProductInformationNode[index].ProductInformation.ProductReleaseDate),
                                GetStatusImage(gridView.ProductInformationNode[index].ProductInformation.IsCompliance));
                    else
                        m_dataGridUpdateSelection.Rows.Add(Resources.CheckboxNot_Selected,
                                gridView.ProductInformationNode[index].DisplaySPON,
                                Resources.RadioButtonNot_Selected,
                                gridView.ProductInformationNode[index].Version,
                                GetReleaseDate(gridView.ProductInformationNode[index].ProductInformation.ProductReleaseDate),
                                GetStatusImage(true));
                    // Child rows show their selection as the radio image in column 2 rather than
                    // the checkbox in column 0.
                    m_dataGridUpdateSelection.Rows[m_dataGridUpdateSelection.Rows.Count - 1].Cells[2].Value = ((gridView.ProductInformationNode[index].IsProductSelected) ? Resources.RadioButtonSelected : Resources.RadioButtonNot_Selected);

                    // A selected child marks its parent node selected and checks the parent row's
                    // box, which was added unchecked a few rows earlier.
                    if (gridView.ProductInformationNode[index].IsProductSelected)
                    {
                        gridView.ProductInformationNode[parrentIndex].IsProductSelected = true;
                        m_dataGridUpdateSelection.Rows[parrentIndex].Cells[0].Value = Resources.CheckboxSelected;
                    }
                    MakeGridRowChild(m_dataGridUpdateSelection.Rows[m_dataGridUpdateSelection.Rows.Count - 1]);
                }
            }            
        }

        /// <summary>
        /// Get the release date of Software package / Hot fix
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        string GetReleaseDate(DateTime date)
        {
            // DateTime.MinValue and MaxValue both mean no date; other dates go through
            // ToShortDateString, which formats with the current culture.
            if (date == DateTime.MaxValue || date == DateTime.MinValue)
                return Resources.ReleaseDate_NotAvailable;
            else
                return date.ToShortDateString();
        }

        /// <summary>
        /// Get the status image: a lock when the product is not compliant, otherwise an empty image
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        System.Drawing.Bitmap GetStatusImage(bool status)
        {
            // A false status, meaning not compliant, gives the lock; true gives the empty image.
            if (!status)
                return Resources.License_Lock;
            else
                return Resources.imgNULL;
        }

        /// <summary>
        /// Make the gridview row a parent
        /// </summary>
        /// <param name="gridViewRow"></param>
        void MakeGridRowParent(DataGridViewRow gridViewRow)
        {
            // Column 2 is 22 pixels wide, so a left padding of 100 leaves no room for its image; a
            // parent row shows only its checkbox in column 0.
            gridViewRow.Cells[2].Style.Padding = new Padding(100, 0, 0, 0);
            gridViewRow.Cells[0].Style.Padding = new Padding(0, 0, 0, 0);
        }

        /// <summary>
        /// Make the gridview row a child
        /// </summary>
        /// <param name="gridViewRow"></param>
        void MakeGridRowChild(DataGridViewRow gridViewRow)
        {
            // The mirror of MakeGridRowParent: the checkbox in column 0 is padded away, so a child
            // row shows only its radio button in column 2.
            gridViewRow.Cells[0].Style.Padding = new Padding(100, 0, 0, 0);
            gridViewRow.Cells[2].Style.Padding = new Padding(0, 0, 0, 0);
        }

        #endregion

        #region Grid View Events
        
        /// <summary>
        /// Opens the setting dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnSetting_Click(object sender, EventArgs e)
        {
            // The builder supplies a popup deck workspace that the settings dialog is created
            // with.
            if (this.m_builder == null)
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
 
            if (this.m_settingWorkSpace == null)
            {
                m_settingWorkSpace = new SettingsWorkSpace(WorkContext, this.m_builder);
                m_settingWorkSpace.Text = Resources.SelectionView_Settings;
            }

             // Captured before the dialog so a changed package path triggers a reload even when
             // the commit and change flags do not.
             string softwarePackagePath = globalSettingService.SoftwarePackagePath;

            // ShowDialog blocks until the dialog closes; the workspace is then disposed, which is
            // why both fields are cleared below instead of reused.
            m_settingWorkSpace.ShowDialog();
            m_settingWorkSpace.Dispose();
            // DoEvents processes pending window messages, such as repaints left by the closed
            // dialog, before the grid is rebuilt.
            Application.DoEvents();
            if ((globalSettingService.IsSettingsCommitted && globalSettingService.IsSettingsChanged) || softwarePackagePath != globalSettingService.SoftwarePackagePath)
            {
                // Selection is reset before the list is refilled, and the commit flag is cleared
                // so the next dialog must commit again to trigger a reload.
                productWizardService.ResetProductSelection();                               
                FilltheList();
                globalSettingService.IsSettingsCommitted = false;
            }

            m_settingWorkSpace = null;
            m_builder = null;
            int counter = 0;

            IUpdateProducts updateProduct = UpdateProductsWrapper.GetInstance();
            IBaseLineInformation[] baseLineInfo = updateProduct.GetBaseLinesForUpdates();
            // Every baseline is queried; counter counts those with at least one update, and each
            // such baseline overwrites SelectedBaseLineInfo.BaseLineVersion, so the last one wins.
            // Example: baselines A with 3 updates, B with 0 and C with 2 give counter 2, version
            // C, back enabled. The FilltheList call above used the baseline selected before this
            // loop.
            foreach (IBaseLineInformation infor in baseLineInfo)
            {
                IProductInformation[] avilProductsList = updateProduct.GetAllSoftwareProductUpdates(globalSettingService.ShowRecentProducts, infor.BaseLineVersion, true);
                if (avilProductsList.Length > 0)
                {
                    counter++;
                    productWizardService.SelectedBaseLineInfo.BaseLineVersion = infor.BaseLineVersion;
                }
            }

            // No baseline with updates disables next and back; more than one enables all workspace
            // buttons plus back; exactly one disables back and leaves the other buttons as they
            // are.
            if (counter < 1)
            {
                productWizardService.UpdateNextButton(false);
                productWizardService.UpdateBackButton(false);
            }
            else if (counter > 1)
            {
                productWizardService.EnableAllWorkspaceButtons();
                productWizardService.UpdateBackButton(true);
            }
            else
                productWizardService.UpdateBackButton(false);
        }


        /// <summary>
        /// Execute when the user clicks the different available product
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_dataGridUpdateSelection_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {            
            // RowIndex is negative for a header click, which has no node to toggle.
            if (e.RowIndex < 0)
                return;

            // ToggleProductmarked returns a start and an end row index; the loop treats the end as
            // exclusive. Because one toggle can cover several rows, both the checkbox and the
            // radio cell of each row in the range are redrawn from its node's selection state.
            int[] startingEndingIndex = gridView.ToggleProductmarked(e.RowIndex);            
            for (int index = startingEndingIndex[0]; index < startingEndingIndex[1]; index++)
            {
                m_dataGridUpdateSelection.Rows[index].Cells[0].Value = ((gridView.ProductInformationNode[index].IsProductSelected) ? Resources.CheckboxSelected : Resources.CheckboxNot_Selected);
                m_dataGridUpdateSelection.Rows[index].Cells[2].Value = ((gridView.ProductInformationNode[index].IsProductSelected) ? Resources.RadioButtonSelected : Resources.RadioButtonNot_Selected);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowsCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle parentSelectCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle childSelectCellStyle = new DataGridViewCellStyle();
            this.m_btnSetting = new XButton();
            this.m_lblViewHeader = new XLabel();
            this.m_dataGridUpdateSelection = new DataGridViewEx();
            this.ColumnParentSelect = new DataGridViewImageColumnEx();
            this.ColumnProductName = new DataGridViewTextBoxColumnEx();
            this.ColumnchkChild = new DataGridViewImageColumnEx();
            this.ColumnProductVersion = new DataGridViewTextBoxColumnEx();
            this.ColumnProductReleaseDate = new DataGridViewTextBoxColumnEx();
            this.columnProductStatus = new DataGridViewImageColumnEx();
            ((ISupportInitialize)(this.m_dataGridUpdateSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnSetting
            // 
            this.m_btnSetting.ControlID = null;
            this.m_btnSetting.Font = new Font("Tahoma", 9.75F);
            this.m_btnSetting.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_btnSetting.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.Location = new Point(388, 253);
            this.m_btnSetting.Name = "m_btnSetting";
            this.m_btnSetting.Size = new Size(100, 35);
            this.m_btnSetting.TabIndex = 1;
            this.m_btnSetting.Text = Resources.SelectionView_Settings;
            this.m_btnSetting.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.UseVisualStyleBackColor = true;
            this.m_btnSetting.WaitForUpdate = false;
            this.m_btnSetting.WaitForUpdateTimeout = 1000;
            this.m_btnSetting.Click += new EventHandler(this.m_btnSetting_Click);
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = Color.FromArgb(242, 242, 242);
            this.m_lblViewHeader.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblViewHeader.Location = new Point(14, 8);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new Size(147, 13);
            this.m_lblViewHeader.TabIndex = 9;
            this.m_lblViewHeader.Text = Resources.SelectionView_SelectProducttoinstall;
            // 
            // m_dataGridUpdateSelection
            // 
            this.m_dataGridUpdateSelection.AllowUserToAddRows = false;
            this.m_dataGridUpdateSelection.AllowUserToDeleteRows = false;
            this.m_dataGridUpdateSelection.AllowUserToResizeColumns = false;
            this.m_dataGridUpdateSelection.AllowUserToResizeRows = false;
            alternatingRowsCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_dataGridUpdateSelection.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
            this.m_dataGridUpdateSelection.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.m_dataGridUpdateSelection.BorderStyle = BorderStyle.Fixed3D;
            this.m_dataGridUpdateSelection.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = SystemColors.Control;
            columnHeadersCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            this.m_dataGridUpdateSelection.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.m_dataGridUpdateSelection.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_dataGridUpdateSelection.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnParentSelect,
            this.ColumnProductName,
            this.ColumnchkChild,
            this.ColumnProductVersion,
            this.ColumnProductReleaseDate,
            this.columnProductStatus});
            this.m_dataGridUpdateSelection.ControlID = null;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.m_dataGridUpdateSelection.DefaultCellStyle = defaultCellStyle;
            this.m_dataGridUpdateSelection.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.m_dataGridUpdateSelection.Location = new Point(17, 31);
            this.m_dataGridUpdateSelection.MultiSelect = false;
            this.m_dataGridUpdateSelection.Name = "m_dataGridUpdateSelection";
            this.m_dataGridUpdateSelection.ReadOnly = true;
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = SystemColors.Control;
            rowHeadersCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            this.m_dataGridUpdateSelection.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.m_dataGridUpdateSelection.RowHeadersVisible = false;
            this.m_dataGridUpdateSelection.RowHeadersWidth = 60;
            rowsCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowsCellStyle.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_dataGridUpdateSelection.RowsDefaultCellStyle = rowsCellStyle;
            this.m_dataGridUpdateSelection.ShowCellErrors = false;
            this.m_dataGridUpdateSelection.ShowCellToolTips = false;
            this.m_dataGridUpdateSelection.ShowEditingIcon = false;
            this.m_dataGridUpdateSelection.ShowRowErrors = false;
            this.m_dataGridUpdateSelection.Size = new Size(472, 216);
            this.m_dataGridUpdateSelection.TabIndex = 10;
            this.m_dataGridUpdateSelection.WaitForUpdate = false;
            this.m_dataGridUpdateSelection.WaitForUpdateTimeout = 1000;
            this.m_dataGridUpdateSelection.CellMouseClick += new DataGridViewCellMouseEventHandler(this.m_dataGridUpdateSelection_CellMouseClick);
            // 
            // ColumnParentSelect
            // 
            parentSelectCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            parentSelectCellStyle.NullValue = null;
            this.ColumnParentSelect.DefaultCellStyle = parentSelectCellStyle;
            this.ColumnParentSelect.FillWeight = 20F;
            this.ColumnParentSelect.HeaderText = "";
            this.ColumnParentSelect.Name = "ColumnParentSelect";
            this.ColumnParentSelect.ReadOnly = true;
            this.ColumnParentSelect.Resizable = DataGridViewTriState.False;
            this.ColumnParentSelect.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColumnParentSelect.Width = 22;
            // 
            // ColumnProductName
            // 
            this.ColumnProductName.FillWeight = 150F;
            this.ColumnProductName.HeaderText = Resources.General_ProductName;
            this.ColumnProductName.Name = "ColumnProductName";
            this.ColumnProductName.ReadOnly = true;
            this.ColumnProductName.Resizable = DataGridViewTriState.False;
            this.ColumnProductName.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColumnProductName.Width = 212;
            // 
            // ColumnchkChild
            // 
            childSelectCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            childSelectCellStyle.NullValue = null;
            this.ColumnchkChild.DefaultCellStyle = childSelectCellStyle;
            this.ColumnchkChild.FillWeight = 20F;
            this.ColumnchkChild.HeaderText = "";
            this.ColumnchkChild.Name = "ColumnchkChild";
            this.ColumnchkChild.ReadOnly = true;
            this.ColumnchkChild.Resizable = DataGridViewTriState.False;
            this.ColumnchkChild.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColumnchkChild.Width = 22;
            // 
            // ColumnProductReleaseDate
            // 
            this.ColumnProductReleaseDate.FillWeight = 100F;
            this.ColumnProductReleaseDate.HeaderText = Resources.SelectionWindowDateHeader;
            this.ColumnProductReleaseDate.Name = "ColumnProductReleaseDate";
            this.ColumnProductReleaseDate.ReadOnly = true;
            this.ColumnProductReleaseDate.Resizable = DataGridViewTriState.False;
            this.ColumnProductReleaseDate.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColumnProductReleaseDate.Width = 100;
            // 
            // columnProductStatus
            // 
            this.columnProductStatus.FillWeight = 40F;
            this.columnProductStatus.Width = 18;
            this.columnProductStatus.Resizable = DataGridViewTriState.False;
            this.columnProductStatus.ReadOnly = true;
            this.columnProductStatus.Selected = false;
            // 
            // ColumnProductVersion
            // 
            this.ColumnProductVersion.FillWeight = 140F;
            this.ColumnProductVersion.HeaderText = "Version";
            this.ColumnProductVersion.Name = "ColumnProductVersion";
            this.ColumnProductVersion.ReadOnly = true;
            this.ColumnProductVersion.Resizable = DataGridViewTriState.False;
            this.ColumnProductVersion.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColumnProductVersion.Width = 68;
            // 
            // UpdateSelectionView
            // 
            this.BackColor = Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_dataGridUpdateSelection);
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_btnSetting);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UpdateSelectionView";
            this.Size = new Size(500, 295);
            ((ISupportInitialize)(this.m_dataGridUpdateSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
