/*
 * Report counterpart of the performance page: it places the G828 ISM and M2101 ISM report controls
 * in the detail band, with G828 above M2101, and exposes them through the same view interface the
 * presenter uses.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
	using System;
	using System.ComponentModel;

	using Ralsanex.Kernos.Framework.Core;

	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.ModelViewPresenter;
	using Ralsanex.Protocol.Application.Report;
	using Ralsanex.Protocol.Application.Core;
	using Ralsanex.Protocol.Application.FrameworkTypes;
	using Ralsanex.Protocol.Client.PerformanceMonitoring;

	public class HopPerformanceMonitoringReportSection : ApplicationReportSection, IHopPerformanceMonitoringView
	{
		private IContainer components;
		private SinglePortEpmsAppControlReportControl m_g828IsmStandard;
		private SinglePortEpmsAppControlReportControl m_m2101IsmStandard;
		
		public HopPerformanceMonitoringReportSection()
		{
			InitializeComponent();
			LoadStrings();

			// Registration follows InitializeComponent, which creates the controls being
			// registered.
			RegisterApplicationReportControl(m_g828IsmStandard);
			RegisterApplicationReportControl(m_m2101IsmStandard);
		}

		private void LoadStrings()
		{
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
			m_m2101IsmStandard = new SinglePortEpmsAppControlReportControl();
			m_g828IsmStandard = new SinglePortEpmsAppControlReportControl();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			m_detailBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { m_g828IsmStandard,
            m_m2101IsmStandard});
			m_detailBand.HeightF = 469.0416F;
			// 
			// m_m2101IsmStandard
			// 
			m_m2101IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10F, 337.2083F);
			m_m2101IsmStandard.Name = "m_m2101IsmStandard";
			m_m2101IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0,
            0, 100F);
			m_m2101IsmStandard.SizeF = new System.Drawing.SizeF(345F, 131.4166F);
			m_m2101IsmStandard.Standard = EpmsStandard.M2101Ism;
			m_m2101IsmStandard.StylePriority.UseTextAlignment = false;
			m_m2101IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// m_g828IsmStandard
			// 
			m_g828IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
			m_g828IsmStandard.Name = "m_g828IsmStandard";
			m_g828IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0,
            0, 100F);
			m_g828IsmStandard.SizeF = new System.Drawing.SizeF(345F, 314.75F);
			m_g828IsmStandard.Standard = EpmsStandard.G828Ism;
			m_g828IsmStandard.StylePriority.UseTextAlignment = false;
			m_g828IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// HopPerformanceMonitoringReportSection
			// 
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { m_detailBand});
			this.Version = "10.2";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion
	}
}
