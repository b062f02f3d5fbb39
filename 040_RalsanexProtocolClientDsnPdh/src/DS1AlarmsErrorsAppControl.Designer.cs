namespace Ralsanex.Protocol.Client.DsnPdh
{
  partial class DS1AlarmsErrorsAppControl
  {
    private System.ComponentModel.IContainer components = null;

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
      this.m_gbDs1 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
      this.m_ds1ErrorsDetailedAppControl = new Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsDetailedAppControl();
      this.m_ds1AlarmsDetailedAppControl = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsDetailedAppControl();
      this.m_gbDs1.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_gbDs1
      // 
      this.m_gbDs1.AvsRegistrationName = "m_gbDs1";
      this.m_gbDs1.Controls.Add(this.m_ds1ErrorsDetailedAppControl);
      this.m_gbDs1.Controls.Add(this.m_ds1AlarmsDetailedAppControl);
      this.m_gbDs1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_gbDs1.Location = new System.Drawing.Point(0, 0);
      this.m_gbDs1.Margin = new System.Windows.Forms.Padding(0);
      this.m_gbDs1.Name = "m_gbDs1";
      this.m_gbDs1.Size = new System.Drawing.Size(305, 164);
      this.m_gbDs1.TabIndex = 262;
      this.m_gbDs1.TabStop = false;
      this.m_gbDs1.Text = "Ds1";
      // 
      // m_ds1ErrorsDetailedAppControl
      // 
      this.m_ds1ErrorsDetailedAppControl.BackColor = System.Drawing.Color.Transparent;
      this.m_ds1ErrorsDetailedAppControl.Location = new System.Drawing.Point(4, 99);
      this.m_ds1ErrorsDetailedAppControl.Name = "m_ds1ErrorsDetailedAppControl";
      this.m_ds1ErrorsDetailedAppControl.Size = new System.Drawing.Size(295, 62);
      this.m_ds1ErrorsDetailedAppControl.TabIndex = 1;
      // 
      // m_ds1AlarmsDetailedAppControl
      // 
      this.m_ds1AlarmsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_ds1AlarmsDetailedAppControl.Location = new System.Drawing.Point(4, 15);
      this.m_ds1AlarmsDetailedAppControl.Name = "m_ds1AlarmsDetailedAppControl";
      this.m_ds1AlarmsDetailedAppControl.Size = new System.Drawing.Size(150, 82);
      this.m_ds1AlarmsDetailedAppControl.TabIndex = 0;
      // 
      // DS1AlarmsErrorsAppControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.Controls.Add(this.m_gbDs1);
      this.Name = "DS1AlarmsErrorsAppControl";
      this.Size = new System.Drawing.Size(305, 164);
      this.m_gbDs1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbDs1;
    private DS1ErrorsDetailedAppControl m_ds1ErrorsDetailedAppControl;
    private DS1AlarmsDetailedAppControl m_ds1AlarmsDetailedAppControl;
  }
}
