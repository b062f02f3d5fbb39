namespace Ralsanex.Protocol.Client.SonetSdh
{
  partial class LopPerformanceMonitoringPage
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_g828IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
      this.m_m2101IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
      this.SuspendLayout();
      // 
      // m_g828IsmStandard
      // 
      this.m_g828IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_g828IsmStandard.Location = new System.Drawing.Point(6, 2);
      this.m_g828IsmStandard.Name = "m_g828IsmStandard";
      this.m_g828IsmStandard.Size = new System.Drawing.Size(259, 229);
      this.m_g828IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G828Ism;
      this.m_g828IsmStandard.TabIndex = 2;
      this.m_g828IsmStandard.TabStop = false;
      // 
      // m_m2101IsmStandard
      // 
      this.m_m2101IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_m2101IsmStandard.Location = new System.Drawing.Point(271, 2);
      this.m_m2101IsmStandard.Name = "m_m2101IsmStandard";
      this.m_m2101IsmStandard.Size = new System.Drawing.Size(278, 126);
      this.m_m2101IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2101Ism;
      this.m_m2101IsmStandard.TabIndex = 3;
      this.m_m2101IsmStandard.TabStop = false;
      // 
      // LopPerformanceMonitoringPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.Controls.Add(this.m_m2101IsmStandard);
      this.Controls.Add(this.m_g828IsmStandard);
      this.Name = "LopPerformanceMonitoringPage";
      this.Size = new System.Drawing.Size(675, 424);
      this.ResumeLayout(false);

    }

    #endregion

    private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage m_g828IsmStandard;
    private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage m_m2101IsmStandard;

  }
}
