using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.UI.Controls;
using System.Collections.Generic;
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager
{
    partial class ConfigProductSelectionView
    {
        #region Variables
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_btnImport = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_dataGridProductSelection = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewEx();
            this.ColumnParentSelect = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
            this.m_productName = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            this.chkChildSelect = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewImageColumnEx();
            this.m_productVersion = new Ralsanex.Platform.UpdateManager.UI.Controls.DataGridViewTextBoxColumnEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridProductSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnImport
            // 
            this.m_btnImport.ControlID = null;
            this.m_btnImport.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnImport.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnImport.Location = new System.Drawing.Point(392, 248);
            this.m_btnImport.Name = "m_btnImport";
            this.m_btnImport.Size = new System.Drawing.Size(100, 35);
            this.m_btnImport.TabIndex = 1;
            this.m_btnImport.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnImport.UseVisualStyleBackColor = true;
            this.m_btnImport.WaitForUpdate = false;
            this.m_btnImport.WaitForUpdateTimeout = 1000;
            this.m_btnImport.Click += new System.EventHandler(this.m_btnImport_Click);
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(8, 7);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(261, 16);
            this.m_lblViewHeader.TabIndex = 10;
            this.m_lblViewHeader.Text = "Select Product to save in configuration";
            // 
            // m_dataGridProductSelection
            // 
            this.m_dataGridProductSelection.AllowUserToAddRows = false;
            this.m_dataGridProductSelection.AllowUserToDeleteRows = false;
            this.m_dataGridProductSelection.AllowUserToResizeColumns = false;
            this.m_dataGridProductSelection.AllowUserToResizeRows = false;
            this.m_dataGridProductSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dataGridProductSelection.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.m_dataGridProductSelection.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_dataGridProductSelection.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridProductSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridProductSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnParentSelect,
            this.m_productName,
            this.chkChildSelect,
            this.m_productVersion});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dataGridProductSelection.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dataGridProductSelection.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.m_dataGridProductSelection.Location = new System.Drawing.Point(8, 25);
            this.m_dataGridProductSelection.Name = "m_dataGridProductSelection";
            this.m_dataGridProductSelection.ReadOnly = true;
            this.m_dataGridProductSelection.RowHeadersVisible = false;
            this.m_dataGridProductSelection.RowHeadersWidth = 4;
            this.m_dataGridProductSelection.Size = new System.Drawing.Size(484, 217);
            this.m_dataGridProductSelection.TabIndex = 9;
            this.m_dataGridProductSelection.WaitForUpdate = false;
            this.m_dataGridProductSelection.WaitForUpdateTimeout = 1000;
            this.m_dataGridProductSelection.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dataGridProductSelection_CellContentClick_1);
            // 
            // ColumnParentSelect
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.ColumnParentSelect.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnParentSelect.FillWeight = 20F;
            this.ColumnParentSelect.HeaderText = "";
            this.ColumnParentSelect.Name = "ColumnParentSelect";
            this.ColumnParentSelect.ReadOnly = true;
            this.ColumnParentSelect.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnParentSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnParentSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnParentSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnParentSelect.Width = 26;
            // 
            // m_productName
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_productName.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_productName.FillWeight = 127.1574F;
            this.m_productName.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_ProductName;
            this.m_productName.Name = "m_productName";
            this.m_productName.ReadOnly = true;
            this.m_productName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.m_productName.Width = 280;
            // 
            // chkChildSelect
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = null;
            this.chkChildSelect.DefaultCellStyle = dataGridViewCellStyle2;
            this.chkChildSelect.FillWeight = 20F;
            this.chkChildSelect.HeaderText = "";
            this.chkChildSelect.Name = "chkChildSelect";
            this.chkChildSelect.ReadOnly = true;
            this.chkChildSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chkChildSelect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.chkChildSelect.Width = 26;
            // 
            // m_productVersion
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.m_productVersion.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_productVersion.FillWeight = 127.1574F;
            this.m_productVersion.HeaderText = global::Ralsanex.Platform.UpdateManager.Properties.Resources.General_Version;
            this.m_productVersion.Name = "m_productVersion";
            this.m_productVersion.ReadOnly = true;
            this.m_productVersion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.m_productVersion.Width = 155;
            // 
            // ConfigProductSelectionView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_dataGridProductSelection);
            this.Controls.Add(this.m_btnImport);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ConfigProductSelectionView";
            this.Size = new System.Drawing.Size(500, 295);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridProductSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated code

        Ralsanex.Kernos.Windows.Controls.XButton m_btnImport;
        Ralsanex.Kernos.Windows.Controls.XLabel m_lblViewHeader;
        DataGridViewEx m_dataGridProductSelection;
        DataGridViewImageColumnEx ColumnParentSelect;
        DataGridViewTextBoxColumnEx m_productName;
        DataGridViewImageColumnEx chkChildSelect;
        DataGridViewTextBoxColumnEx m_productVersion;
    }
}
