namespace Ralsanex.FastReporter.Instrument.UI
{
    partial class InstrumentResultManagement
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentResultManagement));
            this.btnDownload = new System.Windows.Forms.Button();
            this.grdJobList = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdJobList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDownload.Location = new System.Drawing.Point(256, 402);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(2);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(86, 23);
            this.btnDownload.TabIndex = 1;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // grdJobList
            // 
            this.grdJobList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdJobList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdJobList.AutoGenerateColumns = false;
            this.grdJobList.ColumnInfo = resources.GetString("grdJobList.ColumnInfo");
            this.grdJobList.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdJobList.Location = new System.Drawing.Point(13, 13);
            this.grdJobList.Name = "grdJobList";
            this.grdJobList.Rows.Count = 1;
            this.grdJobList.Rows.DefaultSize = 17;
            this.grdJobList.Size = new System.Drawing.Size(422, 387);
            this.grdJobList.StyleInfo = resources.GetString("grdJobList.StyleInfo");
            this.grdJobList.TabIndex = 2;
            this.grdJobList.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.grdJobList_BeforeSort);
            this.grdJobList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.grdJobList_AfterEdit);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.DarkGray;
            // 
            // 
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(152, 167);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Dot;
            this.circularProgress1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(105)))), ((int)(((byte)(170)))));
            this.circularProgress1.Size = new System.Drawing.Size(106, 89);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 3;
            this.circularProgress1.TabStop = false;
            this.circularProgress1.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(348, 402);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // InstrumentResultManagement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(445, 434);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.grdJobList);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(416, 467);
            this.Name = "InstrumentResultManagement";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Ralsanex.FastReporter.Instrument.Properties.Resources.InstrumentResultManagement;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InstrumentResultManagement_FormClosing);
            this.Load += new System.EventHandler(this.InstrumentResultManagement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdJobList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDownload;
        private Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid grdJobList;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.Windows.Forms.Button btnCancel;
    }
}
