/*
 * Windows Forms page that hosts the G828 ISM and M2101 ISM EPMS controls and exposes them through
 * the view interface, so a presenter can bind each control to its model.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
	using System.ComponentModel;
	using Ralsanex.Kernos.Framework.Core;

	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.ModelViewPresenter;
	using Ralsanex.Protocol.Application.UI;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Application.FrameworkTypes;
	using Ralsanex.Protocol.Client.PerformanceMonitoring;

	public class HopPerformanceMonitoringPage : ApplicationPage, IHopPerformanceMonitoringView
	{
		private IContainer components;
		private SinglePortEpmsAppControlPage m_g828IsmStandard;
		private SinglePortEpmsAppControlPage m_m2101IsmStandard;
		
		public HopPerformanceMonitoringPage()
		{
			InitializeComponent();
		
			// Registration needs the controls that InitializeComponent has just created, so this
			// order is fixed.
			RegisterApplicationControl(m_g828IsmStandard);
			RegisterApplicationControl(m_m2101IsmStandard);
		}
		
		public ISinglePortEpmsAppControlView G828IsmControl
		{
		    get { return m_g828IsmStandard;}
		}

		public ISinglePortEpmsAppControlView M2101IsmControl
		{
			get { return m_m2101IsmStandard; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			m_m2101IsmStandard = new SinglePortEpmsAppControlPage();
			m_g828IsmStandard = new SinglePortEpmsAppControlPage();
			this.SuspendLayout();
			// 
			// m_m2101IsmStandard
			// 
			this.m_m2101IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_m2101IsmStandard.Location = new System.Drawing.Point(271, 2);
			this.m_m2101IsmStandard.Name = "m_m2101IsmStandard";
			this.m_m2101IsmStandard.Size = new System.Drawing.Size(264, 109);
			this.m_m2101IsmStandard.Standard = EpmsStandard.M2101Ism;
			this.m_m2101IsmStandard.TabIndex = 3;
			this.m_m2101IsmStandard.TabStop = false;
			// 
			// m_g828IsmStandard
			// 
			this.m_g828IsmStandard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_g828IsmStandard.Location = new System.Drawing.Point(6, 2);
			this.m_g828IsmStandard.Name = "m_g828IsmStandard";
			this.m_g828IsmStandard.Size = new System.Drawing.Size(259, 229);
			this.m_g828IsmStandard.Standard = EpmsStandard.G828Ism;
			this.m_g828IsmStandard.TabIndex = 2;
			this.m_g828IsmStandard.TabStop = false;
			// 
			// HopPerformanceMonitoringPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_m2101IsmStandard);
			this.Controls.Add(this.m_g828IsmStandard);
			this.Name = "HopPerformanceMonitoringPage";
			this.Size = new System.Drawing.Size(736, 424);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
