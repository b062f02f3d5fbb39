namespace Ralsanex.Protocol.Client.SonetSdh
{
	partial class HopTcmErrorsCondensedAppControl
	{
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
			if( disposing && (components != null) )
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
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			this.m_lstErrorTcmHo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
			this.m_hoTcmViolErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			this.m_hoTcmIecErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			this.m_hoTcmOeiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			this.m_hoTcmReiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			this.SuspendLayout();
			// 
			// m_lstErrorTcmHo
			// 
			this.m_lstErrorTcmHo.AlarmOffColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 166 ) ) ) ), ( ( int )( ( ( byte )( 224 ) ) ) ), ( ( int )( ( ( byte )( 166 ) ) ) ) );
			this.m_lstErrorTcmHo.AlarmOffForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ) );
			this.m_lstErrorTcmHo.AlarmOnColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 214 ) ) ) ), ( ( int )( ( ( byte )( 19 ) ) ) ), ( ( int )( ( ( byte )( 7 ) ) ) ) );
			this.m_lstErrorTcmHo.AlarmOnForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ) );
			this.m_lstErrorTcmHo.BackColor = System.Drawing.Color.Transparent;
			this.m_lstErrorTcmHo.BorderColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 139 ) ) ) ), ( ( int )( ( ( byte )( 179 ) ) ) ), ( ( int )( ( ( byte )( 218 ) ) ) ) );
			xAlarmListViewColumn1.Width = 100;
			this.m_lstErrorTcmHo.Columns.AddRange( new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1} );
			this.m_lstErrorTcmHo.DisabledTextColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 178 ) ) ) ), ( ( int )( ( ( byte )( 178 ) ) ) ), ( ( int )( ( ( byte )( 178 ) ) ) ) );
			this.m_lstErrorTcmHo.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.m_lstErrorTcmHo.GridLinesColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ) );
			this.m_lstErrorTcmHo.HistoryHorizontalGridLineVisible = true;
			this.m_lstErrorTcmHo.HistoryIndicatorPresent = true;
			this.m_lstErrorTcmHo.HistoryIndicatorWidth = 14;
			this.m_lstErrorTcmHo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
			this.m_lstErrorTcmHo.HistoryOnColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 216 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ) );
			this.m_lstErrorTcmHo.ItemHeight = 20;
			this.m_lstErrorTcmHo.Items.AddRange( new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_hoTcmViolErrorItem,
            this.m_hoTcmIecErrorItem,
            this.m_hoTcmOeiErrorItem,
            this.m_hoTcmReiErrorItem} );
			this.m_lstErrorTcmHo.Location = new System.Drawing.Point( 0, 0 );
			this.m_lstErrorTcmHo.Name = "m_lstErrorTcmHo";
			this.m_lstErrorTcmHo.NoAlarmResultColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 182 ) ) ) ), ( ( int )( ( ( byte )( 193 ) ) ) ), ( ( int )( ( ( byte )( 214 ) ) ) ) );
			this.m_lstErrorTcmHo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ) );
			this.m_lstErrorTcmHo.Size = new System.Drawing.Size( 86, 81 );
			this.m_lstErrorTcmHo.TabIndex = 16;
			this.m_lstErrorTcmHo.TabStop = false;
			this.m_lstErrorTcmHo.Text = "xAlarmListView1";
			// 
			// m_hoTcmViolErrorItem
			// 
			this.m_hoTcmViolErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_hoTcmViolErrorItem.Enabled = true;
			this.m_hoTcmViolErrorItem.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.m_hoTcmViolErrorItem.HistoryIndicatorPresent = true;
			this.m_hoTcmViolErrorItem.HistoryOn = false;
			this.m_hoTcmViolErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
			this.m_hoTcmViolErrorItem.Image = null;
			this.m_hoTcmViolErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_hoTcmViolErrorItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
			this.m_hoTcmViolErrorItem.InheritFont = true;
			this.m_hoTcmViolErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_hoTcmViolErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			this.m_hoTcmViolErrorItem.Text = "TC-VIOL-P";
			// 
			// m_hoTcmIecErrorItem
			// 
			this.m_hoTcmIecErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_hoTcmIecErrorItem.Enabled = true;
			this.m_hoTcmIecErrorItem.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.m_hoTcmIecErrorItem.HistoryIndicatorPresent = true;
			this.m_hoTcmIecErrorItem.HistoryOn = false;
			this.m_hoTcmIecErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
			this.m_hoTcmIecErrorItem.Image = null;
			this.m_hoTcmIecErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_hoTcmIecErrorItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
			this.m_hoTcmIecErrorItem.InheritFont = true;
			this.m_hoTcmIecErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_hoTcmIecErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			this.m_hoTcmIecErrorItem.Text = "TC-IEC-P";
			// 
			// m_hoTcmOeiErrorItem
			// 
			this.m_hoTcmOeiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_hoTcmOeiErrorItem.Enabled = true;
			this.m_hoTcmOeiErrorItem.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.m_hoTcmOeiErrorItem.HistoryIndicatorPresent = true;
			this.m_hoTcmOeiErrorItem.HistoryOn = false;
			this.m_hoTcmOeiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
			this.m_hoTcmOeiErrorItem.Image = null;
			this.m_hoTcmOeiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_hoTcmOeiErrorItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
			this.m_hoTcmOeiErrorItem.InheritFont = true;
			this.m_hoTcmOeiErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_hoTcmOeiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			this.m_hoTcmOeiErrorItem.Text = "TC-OEI-P";
			// 
			// m_hoTcmReiErrorItem
			// 
			this.m_hoTcmReiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_hoTcmReiErrorItem.Enabled = true;
			this.m_hoTcmReiErrorItem.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.m_hoTcmReiErrorItem.HistoryIndicatorPresent = true;
			this.m_hoTcmReiErrorItem.HistoryOn = false;
			this.m_hoTcmReiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
			this.m_hoTcmReiErrorItem.Image = null;
			this.m_hoTcmReiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_hoTcmReiErrorItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
			this.m_hoTcmReiErrorItem.InheritFont = true;
			this.m_hoTcmReiErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_hoTcmReiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			this.m_hoTcmReiErrorItem.Text = "TC-REI-P";
			// 
			// HopTcmErrorsCondensedAppControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ) );
			this.Controls.Add( this.m_lstErrorTcmHo );
			this.Name = "HopTcmErrorsCondensedAppControl";
			this.Size = new System.Drawing.Size( 86, 81 );
			this.ResumeLayout( false );

		}

		#endregion

		private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorTcmHo;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoTcmViolErrorItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoTcmIecErrorItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoTcmOeiErrorItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoTcmReiErrorItem;
	}
}
