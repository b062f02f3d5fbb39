namespace Ralsanex.Protocol.Client.Telecom
{
	partial class SonetSdhDsnPdhAlarmErrorPage
	{
		private static readonly System.Drawing.Point DSN_PDH_CONTROLS_LOCAION = new System.Drawing.Point( 522, 3 );
		private static readonly System.Drawing.Point DSN_PDH_CONTROLS_LOCAION_WHEN_LO_NOT_ENABLE = new System.Drawing.Point( 498, 3 );

		private static readonly System.Drawing.Point HOP_LOCAION = new System.Drawing.Point( 148, 3 );
		private static readonly System.Drawing.Point HOP_LOCAION_WHEN_LO_NOT_ENABLE = new System.Drawing.Point( 314, 3 );		

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lopAlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.SonetSdh.LopAlarmsErrorsZoomInBoxAppControl();
			this.m_hopAlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.SonetSdh.HopAlarmsErrorsZoomInBoxAppControl();
			this.m_patternSinglePortAlarmsErrorsAppControl = new Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl();
			this.m_ds3AlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsErrorsZoomInBoxAppControl();
			this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.Telecom.InterfaceAndRsMsAlarmsErrorsZoomInBoxAppControl();
			this.m_e1AlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.DsnPdh.E1AlarmsErrorsZoomInBoxAppControl();
			this.m_e3AlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.DsnPdh.E3AlarmsErrorsZoomInBoxAppControl();
			this.m_e4AlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.DsnPdh.E4AlarmsErrorsZoomInBoxAppControl();
			this.m_ds1AlarmsErrorsZoomInBoxAppControl = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsErrorsZoomInBoxAppControl();
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl = new Ralsanex.Protocol.Client.SonetSdh.RsMsAlarmsErrorsDetailedDisplay2AppControl();
			this.m_interfaceAlarmsErrorsDetailedAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl();
			this.SuspendLayout();
			// 
			// m_lopAlarmsErrorsZoomInBoxAppControl
			// 
			this.m_lopAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_lopAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 335, 3 );
			this.m_lopAlarmsErrorsZoomInBoxAppControl.Name = "m_lopAlarmsErrorsZoomInBoxAppControl";
			this.m_lopAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 178, 302 );
			this.m_lopAlarmsErrorsZoomInBoxAppControl.TabIndex = 6;
			// 
			// m_hopAlarmsErrorsZoomInBoxAppControl
			// 
			this.m_hopAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_hopAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 148, 3 );
			this.m_hopAlarmsErrorsZoomInBoxAppControl.Name = "m_hopAlarmsErrorsZoomInBoxAppControl";
			this.m_hopAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 178, 302 );
			this.m_hopAlarmsErrorsZoomInBoxAppControl.TabIndex = 5;
			// 
			// m_patternSinglePortAlarmsErrorsAppControl
			// 
			this.m_patternSinglePortAlarmsErrorsAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_patternSinglePortAlarmsErrorsAppControl.Location = new System.Drawing.Point( 314, 304 );
			this.m_patternSinglePortAlarmsErrorsAppControl.Name = "m_patternSinglePortAlarmsErrorsAppControl";
			this.m_patternSinglePortAlarmsErrorsAppControl.Size = new System.Drawing.Size( 305, 110 );
			this.m_patternSinglePortAlarmsErrorsAppControl.TabIndex = 7;
			// 
			// m_ds3AlarmsErrorsZoomInBoxAppControl
			// 
			this.m_ds3AlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_ds3AlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 522, 3 );
			this.m_ds3AlarmsErrorsZoomInBoxAppControl.Name = "m_ds3AlarmsErrorsZoomInBoxAppControl";
			this.m_ds3AlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 135, 205 );
			this.m_ds3AlarmsErrorsZoomInBoxAppControl.TabIndex = 8;
			// 
			// m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl
			// 
			this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 3, 3 );
			this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl.Name = "m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl";
			this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 135, 358 );
			this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl.TabIndex = 9;
			// 
			// m_e1AlarmsErrorsZoomInBoxAppControl
			// 
			this.m_e1AlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_e1AlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 522, 3 );
			this.m_e1AlarmsErrorsZoomInBoxAppControl.Name = "m_e1AlarmsErrorsZoomInBoxAppControl";
			this.m_e1AlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 135, 230 );
			this.m_e1AlarmsErrorsZoomInBoxAppControl.TabIndex = 10;
			// 
			// m_e3AlarmsErrorsZoomInBoxAppControl
			// 
			this.m_e3AlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_e3AlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 522, 3 );
			this.m_e3AlarmsErrorsZoomInBoxAppControl.Name = "m_e3AlarmsErrorsZoomInBoxAppControl";
			this.m_e3AlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 135, 130 );
			this.m_e3AlarmsErrorsZoomInBoxAppControl.TabIndex = 11;
			// 
			// m_e4AlarmsErrorsZoomInBoxAppControl
			// 
			this.m_e4AlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_e4AlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 522, 3 );
			this.m_e4AlarmsErrorsZoomInBoxAppControl.Name = "m_e4AlarmsErrorsZoomInBoxAppControl";
			this.m_e4AlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 135, 130 );
			this.m_e4AlarmsErrorsZoomInBoxAppControl.TabIndex = 12;
			// 
			// m_ds1AlarmsErrorsZoomInBoxAppControl
			// 
			this.m_ds1AlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_ds1AlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point( 522, 3 );
			this.m_ds1AlarmsErrorsZoomInBoxAppControl.Name = "m_ds1AlarmsErrorsZoomInBoxAppControl";
			this.m_ds1AlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size( 135, 160 );
			this.m_ds1AlarmsErrorsZoomInBoxAppControl.TabIndex = 13;
			// 
			// m_rsMsAlarmsErrorsDetailedDisplay2AppControl
			// 
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Location = new System.Drawing.Point( 3, 162 );
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Name = "m_rsMsAlarmsErrorsDetailedDisplay2AppControl";
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Size = new System.Drawing.Size( 305, 200 );
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.TabIndex = 54;
			// 
			// m_interfaceAlarmsErrorsDetailedAppControl
			// 
			this.m_interfaceAlarmsErrorsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 242 ) ) ) ), ( (int)( ( (byte)( 242 ) ) ) ), ( (int)( ( (byte)( 242 ) ) ) ) );
			this.m_interfaceAlarmsErrorsDetailedAppControl.Location = new System.Drawing.Point( 3, 0 );
			this.m_interfaceAlarmsErrorsDetailedAppControl.Name = "m_interfaceAlarmsErrorsDetailedAppControl";
			this.m_interfaceAlarmsErrorsDetailedAppControl.Size = new System.Drawing.Size( 305, 163 );
			this.m_interfaceAlarmsErrorsDetailedAppControl.TabIndex = 53;
			// 
			// Layout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 242 ) ) ) ), ( (int)( ( (byte)( 242 ) ) ) ), ( (int)( ( (byte)( 242 ) ) ) ) );
			this.Controls.Add( this.m_ds1AlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_e1AlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_e3AlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_e4AlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_ds3AlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_lopAlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_hopAlarmsErrorsZoomInBoxAppControl );
			this.Controls.Add( this.m_patternSinglePortAlarmsErrorsAppControl );
			this.Controls.Add( this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl );
			this.Controls.Add( this.m_interfaceAlarmsErrorsDetailedAppControl );
			this.Name = "SonetSdhDsnPdhAlarmErrorPage";
			this.Size = new System.Drawing.Size( 675, 415 );
			this.Controls.SetChildIndex( this.m_interfaceAlarmsErrorsDetailedAppControl, 0 );
			this.Controls.SetChildIndex( this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl, 0 );
			this.Controls.SetChildIndex( this.m_patternSinglePortAlarmsErrorsAppControl, 0 );
			this.Controls.SetChildIndex( this.m_hopAlarmsErrorsZoomInBoxAppControl, 0 );
			this.Controls.SetChildIndex( this.m_lopAlarmsErrorsZoomInBoxAppControl, 0 );
			this.Controls.SetChildIndex( this.m_ds3AlarmsErrorsZoomInBoxAppControl, 0 );
			this.Controls.SetChildIndex( this.m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl, 0 );
			this.Controls.SetChildIndex( this.m_e4AlarmsErrorsZoomInBoxAppControl, 0 );
			this.Controls.SetChildIndex( this.m_e3AlarmsErrorsZoomInBoxAppControl, 0 );
			this.Controls.SetChildIndex( this.m_e1AlarmsErrorsZoomInBoxAppControl, 0 );
			this.Controls.SetChildIndex( this.m_ds1AlarmsErrorsZoomInBoxAppControl, 0 );
			this.ResumeLayout( false );

		}

		#endregion

		private Ralsanex.Protocol.Client.SonetSdh.LopAlarmsErrorsZoomInBoxAppControl m_lopAlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.SonetSdh.HopAlarmsErrorsZoomInBoxAppControl m_hopAlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.Pattern.PatternSinglePortAlarmsErrorsAppControl m_patternSinglePortAlarmsErrorsAppControl;
		private Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsErrorsZoomInBoxAppControl m_ds3AlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.Telecom.InterfaceAndRsMsAlarmsErrorsZoomInBoxAppControl m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.DsnPdh.E1AlarmsErrorsZoomInBoxAppControl m_e1AlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.DsnPdh.E3AlarmsErrorsZoomInBoxAppControl m_e3AlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.DsnPdh.E4AlarmsErrorsZoomInBoxAppControl m_e4AlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsErrorsZoomInBoxAppControl m_ds1AlarmsErrorsZoomInBoxAppControl;
		private Ralsanex.Protocol.Client.SonetSdh.RsMsAlarmsErrorsDetailedDisplay2AppControl m_rsMsAlarmsErrorsDetailedDisplay2AppControl;
		private Ralsanex.Protocol.Client.Connectors.InterfaceAlarmsErrorsDetailedAppControl m_interfaceAlarmsErrorsDetailedAppControl;
	}
}
