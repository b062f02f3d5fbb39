namespace Ralsanex.FastReporter.Loopback.UI
{
    partial class Overview
    {
        private System.ComponentModel.IContainer components;
        private C1.Win.C1FlexGrid.C1FlexGrid flexGrid;
        private System.Windows.Forms.GroupBox grpBoxOverview;
        private System.Windows.Forms.Panel pnlFolderPath;
        private System.Windows.Forms.TextBox txtFolderPath;
        private System.Windows.Forms.Label lblFolderPath;
        private System.Windows.Forms.Panel panel1;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flexGrid = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.grpBoxOverview = new System.Windows.Forms.GroupBox();
            this.pnlFolderPath = new System.Windows.Forms.Panel();
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.lblFolderPath = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).BeginInit();
            this.grpBoxOverview.SuspendLayout();
            this.pnlFolderPath.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flexGrid
            // 
            this.flexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flexGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.flexGrid.ColumnInfo = "10,0,0,0,0,85,Columns:";
            this.flexGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.flexGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexGrid.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
            this.flexGrid.ExtendLastCol = true;
            this.flexGrid.Location = new System.Drawing.Point(0, 0);
            this.flexGrid.Name = "flexGrid";
            this.flexGrid.Padding = new System.Windows.Forms.Padding(5);
            this.flexGrid.Rows.Count = 2;
            this.flexGrid.Rows.DefaultSize = 17;
            this.flexGrid.Rows.Fixed = 2;
            this.flexGrid.ShowCellLabels = true;
            this.flexGrid.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Columns;
            this.flexGrid.Size = new System.Drawing.Size(364, 187);
            this.flexGrid.TabIndex = 7;
            // 
            // grpBoxOverview
            // 
            this.grpBoxOverview.Controls.Add(this.panel1);
            this.grpBoxOverview.Controls.Add(this.pnlFolderPath);
            this.grpBoxOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxOverview.Location = new System.Drawing.Point(0, 0);
            this.grpBoxOverview.Name = "grpBoxOverview";
            this.grpBoxOverview.Padding = new System.Windows.Forms.Padding(5);
            this.grpBoxOverview.Size = new System.Drawing.Size(374, 243);
            this.grpBoxOverview.TabIndex = 8;
            this.grpBoxOverview.TabStop = false;
            this.grpBoxOverview.Text = "groupBox1";
            // 
            // pnlFolderPath
            // 
            this.pnlFolderPath.Controls.Add(this.txtFolderPath);
            this.pnlFolderPath.Controls.Add(this.lblFolderPath);
            this.pnlFolderPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFolderPath.Location = new System.Drawing.Point(5, 18);
            this.pnlFolderPath.Name = "pnlFolderPath";
            this.pnlFolderPath.Size = new System.Drawing.Size(364, 33);
            this.pnlFolderPath.TabIndex = 8;
            // 
            // txtFolderPath
            // 
            this.txtFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFolderPath.Enabled = false;
            this.txtFolderPath.Location = new System.Drawing.Point(135, 6);
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.Size = new System.Drawing.Size(228, 20);
            this.txtFolderPath.TabIndex = 1;
            // 
            // lblFolderPath
            // 
            this.lblFolderPath.AutoSize = true;
            this.lblFolderPath.Location = new System.Drawing.Point(3, 10);
            this.lblFolderPath.Name = "lblFolderPath";
            this.lblFolderPath.Size = new System.Drawing.Size(35, 13);
            this.lblFolderPath.TabIndex = 0;
            this.lblFolderPath.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flexGrid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(364, 187);
            this.panel1.TabIndex = 9;
            // 
            // Overview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxOverview);
            this.Name = "Overview";
            this.Size = new System.Drawing.Size(374, 243);
            ((System.ComponentModel.ISupportInitialize)(this.flexGrid)).EndInit();
            this.grpBoxOverview.ResumeLayout(false);
            this.pnlFolderPath.ResumeLayout(false);
            this.pnlFolderPath.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
