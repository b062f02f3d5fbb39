namespace Ralsanex.Protocol.Client.DsnPdh
{
	partial class E3PerformanceMonitoringReportSection
	{
		private System.ComponentModel.IContainer components;

		public E3PerformanceMonitoringReportSection()
		{
			this.InitializeComponent();

			// Language strings
			this.LoadStrings();

			// Smart native
			this.RegisterApplicationReportControl( m_g826IsmStandard );
			this.RegisterApplicationReportControl( m_m2100IsmStandard );
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)	{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		#region Custom Variables

		#endregion Custom Variables

		private void LoadStrings()
		{
		}



		private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_m2100IsmStandard;
		private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl m_g826IsmStandard;

		public Ralsanex.Protocol.Client.PerformanceMonitoring.ISinglePortEpmsAppControlView G826IsmControl
		{
			get
			{
					return m_g826IsmStandard;
			}
		}

		public Ralsanex.Protocol.Client.PerformanceMonitoring.ISinglePortEpmsAppControlView M2100IsmControl
		{
			get
			{
					return m_m2100IsmStandard;
			}
		}







		private void InitializeComponent()
		{
				this.m_m2100IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
			  this.m_g826IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlReportControl();
			  ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			  // 
			  // m_detailBand
			  // 
			  this.m_detailBand.Controls.AddRange( new DevExpress.XtraReports.UI.XRControl[] {
            this.m_g826IsmStandard,
            this.m_m2100IsmStandard} );
			  this.m_detailBand.HeightF = 262.7916F;
			  // 
			  // m_m2100IsmStandard
			  // 
			  this.m_m2100IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 136.5833F);
			  this.m_m2100IsmStandard.Name = "m_m2100IsmStandard";
				this.m_m2100IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			  this.m_m2100IsmStandard.SizeF = new System.Drawing.SizeF(345F, 117.8749F);
			  this.m_m2100IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism;
			  this.m_m2100IsmStandard.StylePriority.UseTextAlignment = false;
			  this.m_m2100IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			  // 
			  // m_g826IsmStandard
			  // 
			  this.m_g826IsmStandard.LocationFloat = new DevExpress.Utils.PointFloat(10.00001F, 10.00001F);
			  this.m_g826IsmStandard.Name = "m_g826IsmStandard";
				this.m_g826IsmStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			  this.m_g826IsmStandard.SizeF = new System.Drawing.SizeF(345F, 111.625F);
			  this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
			  this.m_g826IsmStandard.StylePriority.UseTextAlignment = false;
			  this.m_g826IsmStandard.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			  // 
			  // E3PerformanceMonitoringReportSection
			  // 
			  this.Bands.AddRange( new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand} );
			  this.Version = "10.2";
			  ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}


		#endregion Smart Native
	}
}
