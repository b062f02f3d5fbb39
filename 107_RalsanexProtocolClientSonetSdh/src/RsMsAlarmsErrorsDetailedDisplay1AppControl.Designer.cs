using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	partial class RsMsAlarmsErrorsDetailedDisplay1AppControl
	{
		private System.ComponentModel.IContainer components;

		private XGroupBox m_gbxRsMs;
		private RsMsAlarmsDetailedDisplay1AppControl m_alarmsDetailedDisplay1AppControl;
		private RsMsErrorsDetailedAppControl m_errorsDetailedAppControl;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.m_gbxRsMs = new XGroupBox();
			this.m_alarmsDetailedDisplay1AppControl = new RsMsAlarmsDetailedDisplay1AppControl();
			this.m_errorsDetailedAppControl = new RsMsErrorsDetailedAppControl();
			this.m_gbxRsMs.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gbxRsMs
			// 
			this.m_gbxRsMs.AvsRegistrationName = "m_gbxRsMs";
			this.m_gbxRsMs.Controls.Add(this.m_alarmsDetailedDisplay1AppControl);
			this.m_gbxRsMs.Controls.Add(this.m_errorsDetailedAppControl);
			this.m_gbxRsMs.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.m_gbxRsMs.Location = new Point(0, 0);
			this.m_gbxRsMs.Name = "m_gbxRsMs";
			this.m_gbxRsMs.Size = new Size(320, 243);
			this.m_gbxRsMs.TabIndex = 59;
			this.m_gbxRsMs.TabStop = false;
			this.m_gbxRsMs.Text = "Section/Line";
			// 
			// m_alarmsDetailedDisplay1AppControl
			// 
			this.m_alarmsDetailedDisplay1AppControl.BackColor = Color.FromArgb(242, 242, 242);
			this.m_alarmsDetailedDisplay1AppControl.Location = new Point(4, 13);
			this.m_alarmsDetailedDisplay1AppControl.Name = "m_alarmsDetailedDisplay1AppControl";
			this.m_alarmsDetailedDisplay1AppControl.Size = new Size(155, 122);
			this.m_alarmsDetailedDisplay1AppControl.TabIndex = 2;
			// 
			// m_errorsDetailedAppControl
			// 
			this.m_errorsDetailedAppControl.BackColor = Color.FromArgb(242, 242, 242);
			this.m_errorsDetailedAppControl.Location = new Point(4, 137);
			this.m_errorsDetailedAppControl.Name = "m_errorsDetailedAppControl";
			this.m_errorsDetailedAppControl.Size = new Size(310, 102);
			this.m_errorsDetailedAppControl.TabIndex = 3;
			// 
			// RsMsAlarmsErrorsDetailedDisplay1AppControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.FromArgb(242, 242, 242);
			this.Controls.Add(this.m_gbxRsMs);
			this.Name = "RsMsAlarmsErrorsDetailedDisplay1AppControl";
			this.Size = new Size(320, 243);
			this.m_gbxRsMs.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
