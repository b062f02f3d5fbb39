namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    partial class EpmsLayerButtonAppControl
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblLayerName = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_btnLayer = new Ralsanex.Protocol.Application.UI.HeaderPushdownButton();
            this.m_pbStandard2Warning = new System.Windows.Forms.PictureBox();
            this.m_pbStandard1Warning = new System.Windows.Forms.PictureBox();
            this.m_lblSecondStandard = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblFirstStandard = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_btnLayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbStandard2Warning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbStandard1Warning)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblLayerName
            // 
            this.m_lblLayerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLayerName.AvsRegistrationName = null;
            this.m_lblLayerName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLayerName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLayerName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLayerName.Location = new System.Drawing.Point(3, 5);
            this.m_lblLayerName.Name = "m_lblLayerName";
            this.m_lblLayerName.Size = new System.Drawing.Size(101, 16);
            this.m_lblLayerName.TabIndex = 43;
            this.m_lblLayerName.Text = "[LayerName]";
            this.m_lblLayerName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btnLayer
            // 
            this.m_btnLayer.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.m_btnLayer.CheckedBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(122)))), ((int)(((byte)(0)))));
            this.m_btnLayer.CheckedHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(68)))));
            this.m_btnLayer.Controls.Add(this.m_pbStandard2Warning);
            this.m_btnLayer.Controls.Add(this.m_pbStandard1Warning);
            this.m_btnLayer.Controls.Add(this.m_lblLayerName);
            this.m_btnLayer.Controls.Add(this.m_lblSecondStandard);
            this.m_btnLayer.Controls.Add(this.m_lblFirstStandard);
            this.m_btnLayer.DrawHeader = true;
            this.m_btnLayer.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            this.m_btnLayer.HeaderHeight = 22;
            this.m_btnLayer.Location = new System.Drawing.Point(0, 0);
            this.m_btnLayer.Name = "m_btnLayer";
            this.m_btnLayer.Size = new System.Drawing.Size(108, 66);
            this.m_btnLayer.TabIndex = 1;
            // 
            // m_pbStandard2Warning
            // 
            this.m_pbStandard2Warning.Image = global::Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.Resources.PMWarning;
            this.m_pbStandard2Warning.Location = new System.Drawing.Point(95, 45);
            this.m_pbStandard2Warning.Name = "m_pbStandard2Warning";
            this.m_pbStandard2Warning.Size = new System.Drawing.Size(8, 16);
            this.m_pbStandard2Warning.TabIndex = 47;
            this.m_pbStandard2Warning.TabStop = false;
            this.m_pbStandard2Warning.Visible = false;
            // 
            // m_pbStandard1Warning
            // 
            this.m_pbStandard1Warning.Image = global::Ralsanex.Protocol.Client.PerformanceMonitoring.Properties.Resources.PMWarning;
            this.m_pbStandard1Warning.Location = new System.Drawing.Point(95, 25);
            this.m_pbStandard1Warning.Name = "m_pbStandard1Warning";
            this.m_pbStandard1Warning.Size = new System.Drawing.Size(8, 16);
            this.m_pbStandard1Warning.TabIndex = 46;
            this.m_pbStandard1Warning.TabStop = false;
            this.m_pbStandard1Warning.Visible = false;
            // 
            // m_lblSecondStandard
            // 
            this.m_lblSecondStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSecondStandard.AvsRegistrationName = null;
            this.m_lblSecondStandard.BackColor = System.Drawing.Color.Transparent;
            this.m_lblSecondStandard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSecondStandard.ForeColor = System.Drawing.Color.Black;
            this.m_lblSecondStandard.Location = new System.Drawing.Point(6, 45);
            this.m_lblSecondStandard.Name = "m_lblSecondStandard";
            this.m_lblSecondStandard.Size = new System.Drawing.Size(95, 16);
            this.m_lblSecondStandard.TabIndex = 45;
            this.m_lblSecondStandard.Text = "[Standard 2]";
            this.m_lblSecondStandard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblFirstStandard
            // 
            this.m_lblFirstStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFirstStandard.AvsRegistrationName = null;
            this.m_lblFirstStandard.BackColor = System.Drawing.Color.Transparent;
            this.m_lblFirstStandard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFirstStandard.ForeColor = System.Drawing.Color.Black;
            this.m_lblFirstStandard.Location = new System.Drawing.Point(6, 25);
            this.m_lblFirstStandard.Name = "m_lblFirstStandard";
            this.m_lblFirstStandard.Size = new System.Drawing.Size(95, 16);
            this.m_lblFirstStandard.TabIndex = 44;
            this.m_lblFirstStandard.Text = "[Standard]";
            this.m_lblFirstStandard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EpmsLayerButtonAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_btnLayer);
            this.Name = "EpmsLayerButtonAppControl";
            this.Size = new System.Drawing.Size(108, 66);
            this.m_btnLayer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbStandard2Warning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbStandard1Warning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblLayerName;
        private Ralsanex.Protocol.Application.UI.HeaderPushdownButton m_btnLayer;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblSecondStandard;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblFirstStandard;
        private System.Windows.Forms.PictureBox m_pbStandard1Warning;
        private System.Windows.Forms.PictureBox m_pbStandard2Warning;
    }
}
