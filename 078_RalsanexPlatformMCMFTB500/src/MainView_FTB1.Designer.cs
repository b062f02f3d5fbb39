namespace Ralsanex.Platform.MCM.FTB500
{
    partial class MainView_FTB1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbPlatformInfo = new System.Windows.Forms.GroupBox();
            this.lblModelText = new System.Windows.Forms.Label();
            this.lblSerialNumberText = new System.Windows.Forms.Label();
            this.m_lblModel = new System.Windows.Forms.Label();
            this.m_serialNo = new System.Windows.Forms.Label();
            this.m_gbMaintenenceContract = new System.Windows.Forms.GroupBox();
            this.m_lblTypeText = new System.Windows.Forms.Label();
            this.m_lblType = new System.Windows.Forms.Label();
            this.lblExpiryDateText = new System.Windows.Forms.Label();
            this.m_lblExpiryDate = new System.Windows.Forms.Label();
            this.m_gbUpgradeInfo = new System.Windows.Forms.GroupBox();
            this.m_dgModuleInfo = new System.Windows.Forms.DataGridView();
            this.m_gbPlatformInfo.SuspendLayout();
            this.m_gbMaintenenceContract.SuspendLayout();
            this.m_gbUpgradeInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgModuleInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbPlatformInfo
            // 
            this.m_gbPlatformInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbPlatformInfo.Controls.Add(this.lblModelText);
            this.m_gbPlatformInfo.Controls.Add(this.lblSerialNumberText);
            this.m_gbPlatformInfo.Controls.Add(this.m_lblModel);
            this.m_gbPlatformInfo.Controls.Add(this.m_serialNo);
            this.m_gbPlatformInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbPlatformInfo.Location = new System.Drawing.Point(33, 28);
            this.m_gbPlatformInfo.Name = "m_gbPlatformInfo";
            this.m_gbPlatformInfo.Size = new System.Drawing.Size(706, 116);
            this.m_gbPlatformInfo.TabIndex = 0;
            this.m_gbPlatformInfo.TabStop = false;
            // 
            // lblModelText
            // 
            this.lblModelText.AutoSize = true;
            this.lblModelText.Location = new System.Drawing.Point(291, 80);
            this.lblModelText.Name = "lblModelText";
            this.lblModelText.Size = new System.Drawing.Size(48, 15);
            this.lblModelText.TabIndex = 4;
            // 
            // lblSerialNumberText
            // 
            this.lblSerialNumberText.AutoSize = true;
            this.lblSerialNumberText.Location = new System.Drawing.Point(291, 45);
            this.lblSerialNumberText.Name = "lblSerialNumberText";
            this.lblSerialNumberText.Size = new System.Drawing.Size(87, 15);
            this.lblSerialNumberText.TabIndex = 3;
            // 
            // m_lblModel
            // 
            this.m_lblModel.AutoSize = true;
            this.m_lblModel.Location = new System.Drawing.Point(44, 80);
            this.m_lblModel.Name = "m_lblModel";
            this.m_lblModel.Size = new System.Drawing.Size(48, 15);
            this.m_lblModel.TabIndex = 1;
            // 
            // m_serialNo
            // 
            this.m_serialNo.AutoSize = true;
            this.m_serialNo.Location = new System.Drawing.Point(44, 45);
            this.m_serialNo.Name = "m_serialNo";
            this.m_serialNo.Size = new System.Drawing.Size(87, 15);
            this.m_serialNo.TabIndex = 0;
            // 
            // m_gbMaintenenceContract
            // 
            this.m_gbMaintenenceContract.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbMaintenenceContract.Controls.Add(this.m_lblTypeText);
            this.m_gbMaintenenceContract.Controls.Add(this.m_lblType);
            this.m_gbMaintenenceContract.Controls.Add(this.lblExpiryDateText);
            this.m_gbMaintenenceContract.Controls.Add(this.m_lblExpiryDate);
            this.m_gbMaintenenceContract.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbMaintenenceContract.Location = new System.Drawing.Point(33, 149);
            this.m_gbMaintenenceContract.Name = "m_gbMaintenenceContract";
            this.m_gbMaintenenceContract.Size = new System.Drawing.Size(706, 90);
            this.m_gbMaintenenceContract.TabIndex = 1;
            this.m_gbMaintenenceContract.TabStop = false;
            // 
            // m_lblTypeText
            // 
            this.m_lblTypeText.AutoSize = true;
            this.m_lblTypeText.Location = new System.Drawing.Point(294, 56);
            this.m_lblTypeText.Name = "m_lblTypeText";
            this.m_lblTypeText.Size = new System.Drawing.Size(0, 15);
            this.m_lblTypeText.TabIndex = 3;
            // 
            // m_lblType
            // 
            this.m_lblType.AutoSize = true;
            this.m_lblType.Location = new System.Drawing.Point(47, 56);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(36, 15);
            this.m_lblType.TabIndex = 2;
            // 
            // lblExpiryDateText
            // 
            this.lblExpiryDateText.AutoSize = true;
            this.lblExpiryDateText.Location = new System.Drawing.Point(294, 30);
            this.lblExpiryDateText.Name = "lblExpiryDateText";
            this.lblExpiryDateText.Size = new System.Drawing.Size(73, 15);
            this.lblExpiryDateText.TabIndex = 1;
            // 
            // m_lblExpiryDate
            // 
            this.m_lblExpiryDate.AutoSize = true;
            this.m_lblExpiryDate.Location = new System.Drawing.Point(47, 30);
            this.m_lblExpiryDate.Name = "m_lblExpiryDate";
            this.m_lblExpiryDate.Size = new System.Drawing.Size(84, 15);
            this.m_lblExpiryDate.TabIndex = 0;
            // 
            // m_gbUpgradeInfo
            // 
            this.m_gbUpgradeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbUpgradeInfo.AutoSize = true;
            this.m_gbUpgradeInfo.Controls.Add(this.m_dgModuleInfo);
            this.m_gbUpgradeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbUpgradeInfo.Location = new System.Drawing.Point(33, 245);
            this.m_gbUpgradeInfo.Name = "m_gbUpgradeInfo";
            this.m_gbUpgradeInfo.Size = new System.Drawing.Size(706, 160);
            this.m_gbUpgradeInfo.TabIndex = 2;
            this.m_gbUpgradeInfo.TabStop = false;
            // 
            // m_dgModuleInfo
            // 
            this.m_dgModuleInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_dgModuleInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgModuleInfo.Location = new System.Drawing.Point(50, 28);
            this.m_dgModuleInfo.Name = "m_dgModuleInfo";
            this.m_dgModuleInfo.Size = new System.Drawing.Size(602, 142);
            this.m_dgModuleInfo.TabIndex = 0;
            // 
            // MainView_FTB1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbUpgradeInfo);
            this.Controls.Add(this.m_gbMaintenenceContract);
            this.Controls.Add(this.m_gbPlatformInfo);
            this.Name = "MainView_FTB1";
            this.Size = new System.Drawing.Size(800, 480);
            this.m_gbPlatformInfo.ResumeLayout(false);
            this.m_gbPlatformInfo.PerformLayout();
            this.m_gbMaintenenceContract.ResumeLayout(false);
            this.m_gbMaintenenceContract.PerformLayout();
            this.m_gbUpgradeInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgModuleInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox m_gbPlatformInfo;
        private System.Windows.Forms.GroupBox m_gbMaintenenceContract;
        private System.Windows.Forms.GroupBox m_gbUpgradeInfo;
        private System.Windows.Forms.Label m_lblModel;
        private System.Windows.Forms.Label m_serialNo;
        private System.Windows.Forms.Label m_lblExpiryDate;
        private System.Windows.Forms.Label lblModelText;
        private System.Windows.Forms.Label lblSerialNumberText;
        private System.Windows.Forms.Label lblExpiryDateText;
        private System.Windows.Forms.Label m_lblTypeText;
        private System.Windows.Forms.Label m_lblType;
        private System.Windows.Forms.DataGridView m_dgModuleInfo;
    }
}
