/*
 * Builds a grey WinForms page holding two EPMS panels, with the G.826/ISM one at the left edge and
 * the M.2100/ISM one beside it, and frees the designer container on disposal.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class Ds3PerformanceMonitoringPage
    {
        /// <summary>
        /// Disposes the resources used by this control and by its childrens.
        /// </summary>
        /// <param name="disposing">If true indicates that managed resources should be disposed otherwise native resources only.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the managed path and only when it exists, and base
            // disposal runs in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component Designer generated code - Do not modify content!!!
        /// </summary>
        private void InitializeComponent()
        {
            this.m_m2100IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
            this.m_g826IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
            this.SuspendLayout();
            // 
            // m_m2100IsmStandard
            // 
            this.m_m2100IsmStandard.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_m2100IsmStandard.Location = new System.Drawing.Point(271, 2);
            this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
            this.m_m2100IsmStandard.Size = new System.Drawing.Size(261, 80);
            this.m_m2100IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism;
            this.m_m2100IsmStandard.TabIndex = 3;
            this.m_m2100IsmStandard.TabStop = false;
            // 
            // m_g826IsmStandard
            // 
            this.m_g826IsmStandard.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_g826IsmStandard.Location = new System.Drawing.Point(6, 2);
            this.m_g826IsmStandard.Name = "m_g826IsmStandard";
            this.m_g826IsmStandard.Size = new System.Drawing.Size(259, 198);
            this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
            this.m_g826IsmStandard.TabIndex = 2;
            this.m_g826IsmStandard.TabStop = false;
            // 
            // Ds3PerformanceMonitoringPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_m2100IsmStandard);
            this.Controls.Add(this.m_g826IsmStandard);
            this.Name = "Ds3PerformanceMonitoringPage";
            this.Size = new System.Drawing.Size(736, 424);
            this.ResumeLayout(false);

        }
        #region Fields

        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage m_g826IsmStandard;
        private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage m_m2100IsmStandard;

        #endregion
    }
}
