/*
 * A wizard page that lists products in a two-level grid of parent rows and child rows, where
 * parents show an image checkbox and children an image radio button. On load it resolves its
 * services from WorkContext, builds the product list once and caches it in
 * productWizardService.AvailableProductList, and hands it to a ProductInformationGridView that
 * holds the selection state. RefreshGridView redraws every row from that state, while cell clicks
 * and the select-all box change it through ToggleProductmarked and then repaint. The settings
 * button opens a modal settings workspace and reloads the list when settings were committed and
 * changed. Controls are registered with the automation service in ShowView and unregistered in
 * DestroyView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using System.Drawing;
using Ralsanex.Platform.UpdateManager.UI.Controls;

namespace Ralsanex.Platform.UpdateManager
{
    public class AddProductSelectionView : Page
    {

        /// <summary>
        /// Created on first use in m_btnSetting_Click and set back to null once the dialog closes,
        /// so each click builds a new builder and settings workspace.
        /// </summary>
        private DeckWorkspaceBuilder m_builder = null;
        private SettingsWorkSpace m_settingWorkSpace = null;
        /// <summary>
        /// Holds the flattened node list. Node i is shown in grid row i, and the click, refresh and
        /// select-all code all rely on that one-to-one index match.
        /// </summary>
        private ProductInformationGridView gridView;
        private IAppGlobalSettingService globalSettingService;
        private IProductWizardService productWizardService;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public AddProductSelectionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method initializes the UI of the product selection view
        /// </summary>
        private void InitializeUI()
        {
            // Both services are resolved here on load, so InitializeUI must run before FilltheList
            // or any event handler uses these fields.
            globalSettingService = WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.AddProductService);

            gridView = new ProductInformationGridView(productWizardService);
            // Sorting is turned off because row order encodes the grouping of children under their
            // parent, and a sort would break the row-to-node index match used on click.
            for (int i = 0; i < m_dataGridProductSelection.Columns.Count; i++)
            {
                m_dataGridProductSelection.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            FilltheList();
            // Restores the select-all state without running checkBox1_CheckedChanged, which would
            // otherwise toggle every parent again.
            if(productWizardService.AllProductsSelected)
            {
                checkBox1.CheckedChanged -= new System.EventHandler(this.checkBox1_CheckedChanged);
                checkBox1.Checked = true;
                checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            }
        }

        /// <summary>
        /// Initializes the UI once the view has been loaded.
        /// </summary>
        /// <param name="e">The EventArgs containing the details about the event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitializeUI();
        }

        private void FilltheList()
        {
            m_dataGridProductSelection.Rows.Clear();
            // Products are fetched only when the wizard service has no cached list, so returning
            // to this page reuses the earlier list and its selections.
            if (productWizardService.AvailableProductList == null)
            {
                INewProducts newProducts = NewProductsWrapper.GetInstance();

                newProducts.GetBaseLinesNewProducts();
                // The query uses the recent-products setting and the baseline version chosen
                // earlier in the wizard. Its result is stored on the wizard service as the shared
                // cache.
                IProductInformation[] productInformationArray = newProducts.GetAllSoftwareProductNew(globalSettingService.ShowRecentProducts, productWizardService.SelectedBaseLineInfo.BaseLineVersion,true);
                productWizardService.AvailableProductList = productInformationArray;
            }

            gridView.SetProductInformationGridView(productWizardService.AvailableProductList);

            RefreshGridView();
        }

        /// <summary>
        /// Clears and rebuilds every row, one per node. Parents with children show ProductSPON with
        /// blank date and status, while childless parents and children show DisplaySPON, a release
        /// date and a status image. A selected child also marks its most recent parent as selected,
        /// so children must follow their parent in the node list.
        /// </summary>
        private void RefreshGridView()
        {
            int parentIndex = 0;
            m_dataGridProductSelection.Rows.Clear();
            int prodCount = gridView.Count;
            for (int i = 0; i < prodCount; i++)
            {
                if (gridView.ProductInformationNode[i].NodeType == ProductInformationNodeType.ParentType)
                {
                    if (gridView.ProductInformationNode[i].NoOfChilds > 0)
                    {
                        m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected,
                                                            gridView.ProductInformationNode[i].ProductSPON,
                                                            Resources.RadioButtonNot_Selected,
                                                            gridView.ProductInformationNode[i].Version,
                                                            string.Empty,
                                                            Resources.imgNULL
                                                            );
                    }

                    else
                    {
                        // When the service pack version is nonzero, the status image is always
                        // blank; when it is zero, a lock image appears if IsCompliance is false.
                        if (gridView.ProductInformationNode[i].ProductInformation.ProductVersion.ServicePackVersion == 0)
                        {
                            m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected,
                                                                gridView.ProductInformationNode[i].DisplaySPON,
                                                                Resources.RadioButtonNot_Selected,
                                                                gridView.ProductInformationNode[i].Version,
                                                                GetReleaseDate(gridView.ProductInformationNode[i].ProductInformation.ProductReleaseDate),
                                                                GetStatusImage(gridView.ProductInformationNode[i].ProductInformation.IsCompliance)
                                                                );
                        }
                        else
                        {
                            m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected,
                                                                gridView.ProductInformationNode[i].DisplaySPON,
                                                                Resources.RadioButtonNot_Selected,
                                                                gridView.ProductInformationNode[i].Version,
                                                                GetReleaseDate(gridView.ProductInformationNode[i].ProductInformation.ProductReleaseDate),
                                                                GetStatusImage(true)
                                                                );
                        }
                    }
                    // Serves both as a node index and as a row index, which holds only because
                    // rows were cleared first and exactly one row is added per node.
                    parentIndex = i;

                    // The last added row is the one just created for node i, so Rows.Count - 1
                    // addresses it.
                    m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1].Cells[0].Value = gridView.ProductInformationNode[i].IsProductSelected ?
                        Resources.CheckboxSelected : Resources.CheckboxNot_Selected;

                    if (gridView.ProductInformationNode[i].NoOfChilds > 0)
                    {
                        // Column 3 is the version column, per the AddRange order; parents that
                        // have children show no version.
                        m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1].Cells[3].Value = string.Empty;
                    }
                    MakeGridRowParent(m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1]);
                }
                else
                {
                    if (gridView.ProductInformationNode[i].ProductInformation.ProductVersion.ServicePackVersion == 0)
                    {
                        m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected,
                            gridView.ProductInformationNode[i].DisplaySPON,
                            Resources.RadioButtonNot_Selected,
                            gridView.ProductInformationNode[i].Version,
                            GetReleaseDate(gridView.ProductInformationNode[i].ProductInformation.ProductReleaseDate),
                            GetStatusImage(gridView.ProductInformationNode[i].ProductInformation.IsCompliance)

                            );
                    }
                    else
                    {
                        m_dataGridProductSelection.Rows.Add(Resources.CheckboxNot_Selected,
                            gridView.ProductInformationNode[i].DisplaySPON,
                            Resources.RadioButtonNot_Selected,
                            gridView.ProductInformationNode[i].Version,
                            GetReleaseDate(gridView.ProductInformationNode[i].ProductInformation.ProductReleaseDate),
                            GetStatusImage(true)
                            );
                    }
                    // Column 2 is the child radio column. Its image reflects this child's own
                    // selection.
                    m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1].Cells[2].Value = gridView.ProductInformationNode[i].IsProductSelected ?
                        Resources.RadioButtonSelected : Resources.RadioButtonNot_Selected;
                    if (gridView.ProductInformationNode[i].IsProductSelected)
                    {
                        // Updates both the model and the parent's checkbox cell. Example: with
                        // nodes [P with 2 children, C1, C2 selected], at i = 2 the value of
                        // parentIndex is 0, so row 0 gets the selected checkbox.
                        gridView.ProductInformationNode[parentIndex].IsProductSelected = true;
                        m_dataGridProductSelection.Rows[parentIndex].Cells[0].Value = Resources.CheckboxSelected;
                    }
                    MakeGridRowChild(m_dataGridProductSelection.Rows[m_dataGridProductSelection.Rows.Count - 1]);
                }
            }
        }

      /// <summary>
      /// A false status gives the lock image; true gives the empty image, so the status column
      /// shows nothing.
      /// </summary>
      private  Bitmap GetStatusImage(bool status)
        {
            if (!status)
            {
                return Resources.License_Lock;
            }
            return Resources.imgNULL;
        }

      private string GetReleaseDate(DateTime date)
      {
          // DateTime.MinValue and MaxValue are treated as no date and show the not-available text;
          // other dates use the current culture's short date format.
          if (date == DateTime.MaxValue || date == DateTime.MinValue)
          {
              return Resources.ReleaseDate_NotAvailable;
          }
          return date.ToShortDateString();
      }

        /// <summary>
        /// Registers the controls and shows the view.
        /// </summary>
        /// <param name="displayInfo">The information to show.</param>
        public override void ShowView(IViewInfo displayInfo)
        {
            // Controls are registered before the base class shows the view.
            registerControls();
            base.ShowView(displayInfo);

        }

        /// <summary>
        /// This method instantiates and registers the GUI Controls.
        /// </summary>
        private void registerControls()
        {
            // Registrations are bracketed by BeginRegistration and EndRegistration, using the
            // ControlIDs set in InitializeComponent.
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();

            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_dataGridProductSelection.ControlID, m_dataGridProductSelection);
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_btnSetting.ControlID, m_btnSetting);

            WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        /// <summary>
        /// This method un instantiates the Gui Controls
        /// </summary>
        public override void DestroyView()
        {
            // Unregisters the same two controls before the base class tears the view down.
            unregisterControls();
            base.DestroyView();
        }

        /// <summary>
        /// This method UnRegisters the controls in AVS Server.
        /// </summary>
        private void unregisterControls()
        {
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_dataGridProductSelection.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_btnSetting.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }

        private void MakeGridRowParent(DataGridViewRow gridViewRow)
        {
            // Parent rows get a left padding of 100 in the 22-pixel child column and none in the
            // checkbox column, pushing that column's image past the cell width. MakeGridRowChild
            // does the reverse, so each row type shows its image in one column only.
            gridViewRow.Cells[2].Style.Padding = new Padding(100, 0, 0, 0);
            gridViewRow.Cells[0].Style.Padding = new Padding(0, 0, 0, 0);

        }

        private void MakeGridRowChild(DataGridViewRow gridViewRow)
        {
            gridViewRow.Cells[0].Style.Padding = new Padding(100, 0, 0, 0);
            gridViewRow.Cells[2].Style.Padding = new Padding(0, 0, 0, 0);
        }

        private void m_btnSetting_Click(object sender, EventArgs e)
        {
            if (m_builder == null)
            {
                // The builder targets a DeckWorkspace view in a "Popup" context.
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            }

            if (m_settingWorkSpace == null)
            {
                m_settingWorkSpace = new SettingsWorkSpace(WorkContext, m_builder);
                m_settingWorkSpace.Text = Resources.SelectionView_Settings;

            }
            // ShowDialog blocks until the settings window closes; it is then disposed, and
            // DoEvents handles pending messages before the grid is reloaded.
            m_settingWorkSpace.ShowDialog();
            m_settingWorkSpace.Dispose();
            Application.DoEvents();
            // The list is reloaded only when both flags are set. IsSettingsCommitted is cleared
            // afterwards so the next click reloads only after a new commit.
            if (globalSettingService.IsSettingsCommitted && globalSettingService.IsSettingsChanged)
            {
                productWizardService.ResetProductSelection();

                // Setting Types Change, so Load whole Product List.
                FilltheList();

                //Reset the 'SettingsCommited' Flag to next iteration.
                globalSettingService.IsSettingsCommitted = false;
            }
            // After the dialog closes, select-all is always cleared, both on the box (without
            // firing its handler) and on the wizard service.
            checkBox1.CheckedChanged -= new System.EventHandler(this.checkBox1_CheckedChanged);
            checkBox1.Checked = false;
            productWizardService.AllProductsSelected = false;
            checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            m_settingWorkSpace = null;
            m_builder = null;

            INewProducts newProducts = NewProductsWrapper.GetInstance();
            IBaseLineInformation[] baseLineArray = newProducts.GetBaseLinesNewProducts();

            // Wizard buttons depend on the baseline count. With none, Next is disabled; with more
            // than one, every workspace button is enabled; with exactly one, Back is disabled.
            if (baseLineArray == null || baseLineArray.Length < 1)
            {

                productWizardService.UpdateNextButton(false);
                productWizardService.UpdateNextButton(false);
                return;
            }
            if (baseLineArray.Length > 1)
            {
                productWizardService.EnableAllWorkspaceButtons();
                return;
            }
            productWizardService.UpdateBackButton(false);
            return;
        }



        /// <summary>
        /// When checked, this selects all parents by toggling only the unselected ones; when
        /// unchecked, it toggles every parent. After each toggle, i jumps past that parent's
        /// children. Example: a parent at 0 with 2 children sets i to 2, and the loop's increment
        /// moves to 3. The grid is then redrawn from the model.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            productWizardService.AllProductsSelected = checkBox1.Checked;
            for (int i = 0; i < gridView.ProductInformationNode.Count; i++)
            {
                if (gridView.ProductInformationNode[i].NodeType == ProductInformationNodeType.ParentType)
                {
                    if (checkBox1.Checked)
                    {
                        if (gridView.ProductInformationNode[i].IsProductSelected == false)
                        {
                            int productSelectedIndex = i + gridView.ProductInformationNode[i].NoOfChilds;
                            gridView.ToggleProductmarked(i);
                            i = productSelectedIndex;
                        }
                    }
                    else
                    {
                        int productSelectedIndex = i + gridView.ProductInformationNode[i].NoOfChilds;
                        gridView.ToggleProductmarked(i);
                        i = productSelectedIndex;
                    }
                }
            }

            RefreshGridView();
        }

        private void m_dataGridProductSelection_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on the column header gives RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            // ToggleProductmarked returns a node index range: arrayIndex[0] is the first node and
            // arrayIndex[1] is the exclusive end. Only the rows in that range are repainted, not
            // the whole grid.
            int[] arrayIndex = gridView.ToggleProductmarked(e.RowIndex);
            // If the first node in the range ends up unselected, the select-all box is cleared
            // without running its handler, so other parents stay as they are.
            if (!gridView.ProductInformationNode[arrayIndex[0]].IsProductSelected)
            {
                checkBox1.CheckedChanged -= new System.EventHandler(this.checkBox1_CheckedChanged);
                checkBox1.Checked = false;
                productWizardService.AllProductsSelected = false;
                checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            }
            for (int i = arrayIndex[0]; i < arrayIndex[1]; i++)
            {
                m_dataGridProductSelection.Rows[i].Cells[0].Value = gridView.ProductInformationNode[i].IsProductSelected ?
                    Resources.CheckboxSelected : Resources.CheckboxNot_Selected;
                m_dataGridProductSelection.Rows[i].Cells[2].Value = gridView.ProductInformationNode[i].IsProductSelected ?
                    Resources.RadioButtonSelected : Resources.RadioButtonNot_Selected;
            }
        }

        #region WinForm Generated

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_btnSetting = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_dataGridProductSelection = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx();
            this.ColumnParentSelect = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
            this.ColumnProductName = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.ColumnchkChild = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
            this.columnProductStatus = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
            this.ColumnProductVersion = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.ColumnProductReleaseDate = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.checkBox1 = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridProductSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnSetting
            // 
            this.m_btnSetting.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("AddProductWizard.AddProductSelectionView.SettingButton");
            this.m_btnSetting.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSetting.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.Location = new System.Drawing.Point(388, 253);
            this.m_btnSetting.Name = "m_btnSetting";
            this.m_btnSetting.Size = new System.Drawing.Size(100, 35);
            this.m_btnSetting.TabIndex = 1;
            this.m_btnSetting.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionView_Settings;
            this.m_btnSetting.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.UseVisualStyleBackColor = true;
            this.m_btnSetting.WaitForUpdate = false;
            this.m_btnSetting.WaitForUpdateTimeout = 1000;
            this.m_btnSetting.Click += new System.EventHandler(this.m_btnSetting_Click);
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(14, 8);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(147, 13);
            this.m_lblViewHeader.TabIndex = 8;
            this.m_lblViewHeader.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionView_SelectProducttoinstall;
            // 
            // m_dataGridProductSelection
            // 
            this.m_dataGridProductSelection.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("AddProductWizard.AddProductSelectionView.DataGridView");
            this.m_dataGridProductSelection.AllowUserToAddRows = false;
            this.m_dataGridProductSelection.AllowUserToDeleteRows = false;
            this.m_dataGridProductSelection.AllowUserToResizeColumns = false;
            this.m_dataGridProductSelection.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dataGridProductSelection.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.m_dataGridProductSelection.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.m_dataGridProductSelection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dataGridProductSelection.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_dataGridProductSelection.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.m_dataGridProductSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_dataGridProductSelection.Columns.AddRange(new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewColumnEx[] {
            this.ColumnParentSelect,
            this.ColumnProductName,
            this.ColumnchkChild,
            this.ColumnProductVersion,
            this.ColumnProductReleaseDate,
            this.columnProductStatus});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridProductSelection.DefaultCellStyle = dataGridViewCellStyle6;
            this.m_dataGridProductSelection.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.m_dataGridProductSelection.Location = new System.Drawing.Point(17, 31);
            this.m_dataGridProductSelection.MultiSelect = false;
            this.m_dataGridProductSelection.Name = "m_dataGridProductSelection";
            this.m_dataGridProductSelection.ReadOnly = true;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_dataGridProductSelection.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.m_dataGridProductSelection.RowHeadersVisible = false;
            this.m_dataGridProductSelection.RowHeadersWidth = 60;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dataGridProductSelection.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.m_dataGridProductSelection.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dataGridProductSelection.RowTemplate.Height = 100;
            this.m_dataGridProductSelection.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridProductSelection.ShowCellErrors = false;
            this.m_dataGridProductSelection.ShowCellToolTips = false;
            this.m_dataGridProductSelection.ShowEditingIcon = false;
            this.m_dataGridProductSelection.ShowRowErrors = false;
            this.m_dataGridProductSelection.Size = new System.Drawing.Size(472, 216);
            this.m_dataGridProductSelection.TabIndex = 11;
            this.m_dataGridProductSelection.WaitForUpdate = false;
            this.m_dataGridProductSelection.WaitForUpdateTimeout = 1000;
            this.m_dataGridProductSelection.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.m_dataGridProductSelection_CellMouseClick);
            // 
            // ColumnParentSelect
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.NullValue = null;
            this.ColumnParentSelect.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnParentSelect.FillWeight = 20F;
            this.ColumnParentSelect.HeaderText = "";
            this.ColumnParentSelect.Name = "ColumnParentSelect";
            this.ColumnParentSelect.ReadOnly = true;
            this.ColumnParentSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnParentSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnParentSelect.Width = 22;
            // 
            // ColumnProductName
            // 
            this.ColumnProductName.FillWeight = 150F;
            this.ColumnProductName.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
            this.ColumnProductName.Name = "ColumnProductName";
            this.ColumnProductName.ReadOnly = true;
            this.ColumnProductName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnProductName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnProductName.Width = 206;
            // 
            // ColumnchkChild
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.NullValue = null;
            this.ColumnchkChild.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColumnchkChild.FillWeight = 20F;
            this.ColumnchkChild.HeaderText = "";
            this.ColumnchkChild.Name = "ColumnchkChild";
            this.ColumnchkChild.ReadOnly = true;
            this.ColumnchkChild.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnchkChild.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnchkChild.Width = 22;
            // 
            // ColumnProductVersion
            // 
            this.ColumnProductVersion.FillWeight = 100F;
            this.ColumnProductVersion.HeaderText = "Version";
            this.ColumnProductVersion.Name = "ColumnProductVersion";
            this.ColumnProductVersion.ReadOnly = true;
            this.ColumnProductVersion.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnProductVersion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnProductVersion.Width = 68;
            // 
            // ColumnProductReleaseDate
            // 
            this.ColumnProductReleaseDate.FillWeight = 100F;
            this.ColumnProductReleaseDate.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionWindowDateHeader;
            this.ColumnProductReleaseDate.Name = "ColumnProductReleaseDate";
            this.ColumnProductReleaseDate.ReadOnly = true;
            this.ColumnProductReleaseDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnProductReleaseDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnProductReleaseDate.Width = 91;
            // 
            // columnProductStatus
            // 
            this.columnProductStatus.FillWeight = 40F;
            this.columnProductStatus.Width = 18;
            this.columnProductStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.columnProductStatus.ReadOnly = true;
            this.columnProductStatus.Selected = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(17, 260);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(160, 25);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.RemoveWizard_SelectAll;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // AddProductSelectionView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.m_dataGridProductSelection);
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_btnSetting);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AddProductSelectionView";
            this.Size = new System.Drawing.Size(500, 295);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridProductSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion WinForm Generated

        private XButton m_btnSetting;
        private Kernos.Windows.Controls.XLabel m_lblViewHeader;
        private Kernos.Windows.Controls.XCheckBox checkBox1;
        private UI.Controls.DataGridViewEx m_dataGridProductSelection;
        /// <summary>
        /// Cell indices follow the AddRange order: 0 parent checkbox, 1 name, 2 child radio, 3
        /// version, 4 release date and 5 status image.
        /// </summary>
        private UI.Controls.DataGridViewImageColumnEx ColumnParentSelect;
        private UI.Controls.DataGridViewTextBoxColumnEx ColumnProductName;
        private UI.Controls.DataGridViewImageColumnEx ColumnchkChild;
        private UI.Controls.DataGridViewTextBoxColumnEx ColumnProductVersion;
        private UI.Controls.DataGridViewTextBoxColumnEx ColumnProductReleaseDate;
        private UI.Controls.DataGridViewImageColumnEx columnProductStatus;

    }
}
