using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class Ds3DualPortPerformanceMonitoringPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new DualPortEpmsAppControlPage();
            this.m_g826IsmStandard = new DualPortEpmsAppControlPage();
            this.SuspendLayout();
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_m2100IsmStandard.Location = new System.Drawing.Point(6, 198);
            this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            this.m_m2100IsmStandard.Size = new System.Drawing.Size(432, 112);
            this.m_m2100IsmStandard.Standard = EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.TabIndex = 3;
            //
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_g826IsmStandard.Location = new System.Drawing.Point(6, 2);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Size = new System.Drawing.Size(432, 197);
            this.m_g826IsmStandard.Standard = EpmsStandard.G826Ism;
            this.m_g826IsmStandard.TabIndex = 2;
            // 
            // Ds3DualPortPerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_m2100IsmStandard);
            this.Controls.Add(this.m_g826IsmStandard);
            this.Name = "Ds3DualPortPerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(736, 424);
            this.ResumeLayout(false);
        }

        #endregion

        private DualPortEpmsAppControlPage m_g826IsmStandard;
        private DualPortEpmsAppControlPage m_m2100IsmStandard;
    }
}
