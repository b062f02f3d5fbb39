namespace Ralsanex.Platform.UpdateManager
{
    partial class ProductRemovalSelectionView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_dataGridRemoveSelection = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx();
            this.m_UpdateReadyIcon = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
            this.m_ProductName = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.m_ProductVersion = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.m_chkSelectAll = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridRemoveSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dataGridRemoveSelection
            // 
            this.m_dataGridRemoveSelection.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("RemoveDataGrid");
            this.m_dataGridRemoveSelection.AllowUserToAddRows = false;
            this.m_dataGridRemoveSelection.AllowUserToDeleteRows = false;
            this.m_dataGridRemoveSelection.AllowUserToResizeColumns = false;
            this.m_dataGridRemoveSelection.AllowUserToResizeRows = false;
            this.m_dataGridRemoveSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dataGridRemoveSelection.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.m_dataGridRemoveSelection.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridRemoveSelection.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridRemoveSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridRemoveSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_UpdateReadyIcon,
            this.m_ProductName,
            this.m_ProductVersion});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGridRemoveSelection.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dataGridRemoveSelection.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.m_dataGridRemoveSelection.Location = new System.Drawing.Point(12, 27);
            this.m_dataGridRemoveSelection.Name = "m_dataGridRemoveSelection";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridRemoveSelection.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.m_dataGridRemoveSelection.RowHeadersVisible = false;
            this.m_dataGridRemoveSelection.RowHeadersWidth = 4;
            this.m_dataGridRemoveSelection.RowTemplate.ReadOnly = true;
            this.m_dataGridRemoveSelection.Size = new System.Drawing.Size(476, 217);
            this.m_dataGridRemoveSelection.TabIndex = 2;
            this.m_dataGridRemoveSelection.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dataGridRemoveSelection_CellContentClick);
            // 
            // m_UpdateReadyIcon
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "False";
            this.m_UpdateReadyIcon.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_UpdateReadyIcon.FillWeight = 45.68528F;
            this.m_UpdateReadyIcon.HeaderText = "";
            this.m_UpdateReadyIcon.MinimumWidth = 15;
            this.m_UpdateReadyIcon.Name = "m_UpdateReadyIcon";
            this.m_UpdateReadyIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.m_UpdateReadyIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.m_UpdateReadyIcon.Width = 50;
            // 
            // m_ProductName
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_ProductName.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_ProductName.FillWeight = 127.1574F;
            this.m_ProductName.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
            this.m_ProductName.Name = "m_ProductName";
            this.m_ProductName.Width = 310;
            // 
            // m_ProductVersion
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_ProductVersion.DefaultCellStyle = dataGridViewCellStyle6;
            this.m_ProductVersion.FillWeight = 127.1574F;
            this.m_ProductVersion.HeaderText = Ralsanex.Platform.UpdateManager.Properties.Resources.General_Version;
            this.m_ProductVersion.Name = "m_ProductVersion";
            this.m_ProductVersion.Width = 80;
            // 
            // m_chkSelectAll
            // 
            this.m_chkSelectAll.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("RemoveSelectAllCheckBox");
            this.m_chkSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkSelectAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkSelectAll.Location = new System.Drawing.Point(12, 250);
            this.m_chkSelectAll.Name = "m_chkSelectAll";
            this.m_chkSelectAll.Size = new System.Drawing.Size(480, 34);
            this.m_chkSelectAll.TabIndex = 7;
            this.m_chkSelectAll.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.RemoveWizard_SelectAll;
            this.m_chkSelectAll.UseCompatibleTextRendering = true;
            this.m_chkSelectAll.UseVisualStyleBackColor = true;
            this.m_chkSelectAll.CheckStateChanged += new System.EventHandler(this.m_chkSelectAll_CheckedChanged);
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(9, 5);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(159, 13);
            this.m_lblViewHeader.TabIndex = 8;
            this.m_lblViewHeader.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.RemoveWizard_SelectProducttouninstall;
            // 
            // ProductRemovalSelectionView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_chkSelectAll);
            this.Controls.Add(this.m_dataGridRemoveSelection);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProductRemovalSelectionView";
            this.Size = new System.Drawing.Size(500, 295);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridRemoveSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx m_dataGridRemoveSelection;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_chkSelectAll;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblViewHeader;
        private Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx m_UpdateReadyIcon;
        private Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx m_ProductName;
        private Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx m_ProductVersion;
    }
}
