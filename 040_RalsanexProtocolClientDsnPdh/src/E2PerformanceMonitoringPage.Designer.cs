namespace Ralsanex.Protocol.Client.DsnPdh
{
	partial class E2PerformanceMonitoringPage
	{
		private System.ComponentModel.IContainer components;

		public E2PerformanceMonitoringPage()
		{
			InitializeComponent();

			// Add application controls
			this.RegisterApplicationControl( m_g826IsmStandard );
			this.RegisterApplicationControl( m_m2100IsmStandard );
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		#region Custom Variables

		#endregion Custom Variables


		#region Smart Native



		private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage m_m2100IsmStandard;
		private Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage m_g826IsmStandard;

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
				this.m_m2100IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
			  m_g826IsmStandard = new Ralsanex.Protocol.Client.PerformanceMonitoring.SinglePortEpmsAppControlPage();
			  this.SuspendLayout();
			  // 
			  // m_m2100IsmStandard
			  // 
			  m_m2100IsmStandard.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))) );
			  m_m2100IsmStandard.Location = new System.Drawing.Point( 271, 2 );
			  m_m2100IsmStandard.Name = "m_m2100IsmStandard";
			  m_m2100IsmStandard.Size = new System.Drawing.Size( 265, 94 );
			  m_m2100IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism;
			  m_m2100IsmStandard.TabIndex = 3;
			  m_m2100IsmStandard.TabStop = false;
			  // 
			  // m_g826IsmStandard
			  // 
			  this.m_g826IsmStandard.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))) );
			  this.m_g826IsmStandard.Location = new System.Drawing.Point( 6, 2 );
			  this.m_g826IsmStandard.Name = "m_g826IsmStandard";
			  this.m_g826IsmStandard.Size = new System.Drawing.Size( 265, 85 );
			  this.m_g826IsmStandard.Standard = Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism;
			  this.m_g826IsmStandard.TabIndex = 2;
			  this.m_g826IsmStandard.TabStop = false;
			  // 
			  // E2PerformanceMonitoringPage
			  // 
			  this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			  this.BackColor = System.Drawing.Color.FromArgb( ((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))) );
			  this.Controls.Add( m_m2100IsmStandard );
			  this.Controls.Add( this.m_g826IsmStandard );
			  this.Name = "E2PerformanceMonitoringPage";
			  this.Size = new System.Drawing.Size( 736, 424 );
			  this.ResumeLayout( false );

		}


		#endregion Smart Native

		#endregion
	}
}
