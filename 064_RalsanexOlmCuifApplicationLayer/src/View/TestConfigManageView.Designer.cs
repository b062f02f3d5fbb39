namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    partial class TestConfigManageView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnClose;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnExport;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnImport;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnDelete;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnDuplicate;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnViewModify;
        private XGridView dgridFavoriteList;
        private System.Windows.Forms.PictureBox picBoxGripStyle;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnApply;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xbtnApply = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.picBoxGripStyle = new System.Windows.Forms.PictureBox();
            this.dgridFavoriteList = new XGridView();
            this.xbtnDuplicate = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnImport = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnExport = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnDelete = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnClose = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnViewModify = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.navigableZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGripStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgridFavoriteList)).BeginInit();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.Controls.Add(this.xbtnApply);
            this.navigableZone.Controls.Add(this.picBoxGripStyle);
            this.navigableZone.Controls.Add(this.dgridFavoriteList);
            this.navigableZone.Controls.Add(this.xbtnDuplicate);
            this.navigableZone.Controls.Add(this.xbtnImport);
            this.navigableZone.Controls.Add(this.xbtnExport);
            this.navigableZone.Controls.Add(this.xbtnDelete);
            this.navigableZone.Controls.Add(this.xbtnClose);
            this.navigableZone.Controls.Add(this.xbtnViewModify);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableZone.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Location = new System.Drawing.Point(0, 0);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(567, 357);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            // 
            // xbtnApply
            // 
            this.xbtnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnApply.AvsRegistrationName = null;
            this.xbtnApply.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnApply.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnApply.Location = new System.Drawing.Point(453, 230);
            this.xbtnApply.Name = "xbtnApply";
            this.xbtnApply.RepeatKeyboardClick = false;
            this.xbtnApply.RepeatMouseClick = false;
            this.xbtnApply.Size = new System.Drawing.Size(110, 32);
            this.xbtnApply.TabIndex = 30;
            this.xbtnApply.Text = "Apply";
            this.xbtnApply.UseVisualStyleBackColor = true;
            this.xbtnApply.Click += new System.EventHandler(this.xbtnApply_Click);
            // 
            // picBoxGripStyle
            // 
            this.picBoxGripStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxGripStyle.Image = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.GripStyle;
            this.picBoxGripStyle.Location = new System.Drawing.Point(553, 345);
            this.picBoxGripStyle.Name = "picBoxGripStyle";
            this.picBoxGripStyle.Size = new System.Drawing.Size(20, 16);
            this.picBoxGripStyle.TabIndex = 29;
            this.picBoxGripStyle.TabStop = false;
            // 
            // dgridFavoriteList
            // 
            this.dgridFavoriteList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgridFavoriteList.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgridFavoriteList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgridFavoriteList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgridFavoriteList.Location = new System.Drawing.Point(3, 4);
            this.dgridFavoriteList.Name = "dgridFavoriteList";
            this.dgridFavoriteList.ReadOnly = true;
            this.dgridFavoriteList.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            this.dgridFavoriteList.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgridFavoriteList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgridFavoriteList.Size = new System.Drawing.Size(443, 337);
            this.dgridFavoriteList.TabIndex = 1;
            // 
            // xbtnDuplicate
            // 
            this.xbtnDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnDuplicate.AvsRegistrationName = null;
            this.xbtnDuplicate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnDuplicate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnDuplicate.Location = new System.Drawing.Point(453, 4);
            this.xbtnDuplicate.Name = "xbtnDuplicate";
            this.xbtnDuplicate.RepeatKeyboardClick = false;
            this.xbtnDuplicate.RepeatMouseClick = false;
            this.xbtnDuplicate.Size = new System.Drawing.Size(110, 32);
            this.xbtnDuplicate.TabIndex = 2;
            this.xbtnDuplicate.Text = "Duplicate";
            this.xbtnDuplicate.UseVisualStyleBackColor = true;
            this.xbtnDuplicate.Click += new System.EventHandler(this.xbtnDuplicate_Click);
            // 
            // xbtnImport
            // 
            this.xbtnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnImport.AvsRegistrationName = null;
            this.xbtnImport.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnImport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnImport.Location = new System.Drawing.Point(453, 118);
            this.xbtnImport.Name = "xbtnImport";
            this.xbtnImport.RepeatKeyboardClick = false;
            this.xbtnImport.RepeatMouseClick = false;
            this.xbtnImport.Size = new System.Drawing.Size(110, 32);
            this.xbtnImport.TabIndex = 5;
            this.xbtnImport.Text = "Import...";
            this.xbtnImport.UseVisualStyleBackColor = true;
            this.xbtnImport.Click += new System.EventHandler(this.xbtnImport_Click);
            // 
            // xbtnExport
            // 
            this.xbtnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnExport.AvsRegistrationName = null;
            this.xbtnExport.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnExport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnExport.Location = new System.Drawing.Point(453, 156);
            this.xbtnExport.Name = "xbtnExport";
            this.xbtnExport.RepeatKeyboardClick = false;
            this.xbtnExport.RepeatMouseClick = false;
            this.xbtnExport.Size = new System.Drawing.Size(110, 32);
            this.xbtnExport.TabIndex = 6;
            this.xbtnExport.Text = "Export...";
            this.xbtnExport.UseVisualStyleBackColor = true;
            this.xbtnExport.Click += new System.EventHandler(this.xbtnExport_Click);
            // 
            // xbtnDelete
            // 
            this.xbtnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnDelete.AvsRegistrationName = null;
            this.xbtnDelete.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnDelete.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnDelete.Location = new System.Drawing.Point(453, 80);
            this.xbtnDelete.Name = "xbtnDelete";
            this.xbtnDelete.RepeatKeyboardClick = false;
            this.xbtnDelete.RepeatMouseClick = false;
            this.xbtnDelete.Size = new System.Drawing.Size(110, 32);
            this.xbtnDelete.TabIndex = 4;
            this.xbtnDelete.Text = "Delete";
            this.xbtnDelete.UseVisualStyleBackColor = true;
            this.xbtnDelete.Click += new System.EventHandler(this.xbtnDelete_Click);
            // 
            // xbtnClose
            // 
            this.xbtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnClose.AvsRegistrationName = null;
            this.xbtnClose.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnClose.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnClose.Location = new System.Drawing.Point(452, 309);
            this.xbtnClose.Name = "xbtnClose";
            this.xbtnClose.RepeatKeyboardClick = false;
            this.xbtnClose.RepeatMouseClick = false;
            this.xbtnClose.Size = new System.Drawing.Size(110, 32);
            this.xbtnClose.TabIndex = 7;
            this.xbtnClose.Text = "Close";
            this.xbtnClose.UseVisualStyleBackColor = true;
            this.xbtnClose.Click += new System.EventHandler(this.xbtnClose_Click);
            // 
            // xbtnViewModify
            // 
            this.xbtnViewModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.xbtnViewModify.AvsRegistrationName = null;
            this.xbtnViewModify.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xbtnViewModify.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xbtnViewModify.Location = new System.Drawing.Point(453, 42);
            this.xbtnViewModify.Name = "xbtnViewModify";
            this.xbtnViewModify.RepeatKeyboardClick = false;
            this.xbtnViewModify.RepeatMouseClick = false;
            this.xbtnViewModify.Size = new System.Drawing.Size(110, 32);
            this.xbtnViewModify.TabIndex = 3;
            this.xbtnViewModify.UseVisualStyleBackColor = true;
            this.xbtnViewModify.Click += new System.EventHandler(this.xbtnViewModify_Click);
            // 
            // TestConfigManageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "TestConfigManageView";
            this.Size = new System.Drawing.Size(567, 357);
            this.navigableZone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGripStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgridFavoriteList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
