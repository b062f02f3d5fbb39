namespace Ralsanex.Protocol.Client.SonetSdh
{
	partial class HopErrorsCondensedAppControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			this.m_lstErrorHo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
			this.m_hoB3ErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			this.m_hoReiErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
			this.SuspendLayout();
			// 
			// m_lstErrorHo
			// 
			this.m_lstErrorHo.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_lstErrorHo.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstErrorHo.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
			this.m_lstErrorHo.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.m_lstErrorHo.BackColor = System.Drawing.Color.Transparent;
			this.m_lstErrorHo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
			xAlarmListViewColumn1.Width = 100;
			this.m_lstErrorHo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
			this.m_lstErrorHo.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
			this.m_lstErrorHo.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lstErrorHo.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lstErrorHo.HistoryHorizontalGridLineVisible = true;
			this.m_lstErrorHo.HistoryIndicatorPresent = true;
			this.m_lstErrorHo.HistoryIndicatorWidth = 14;
			this.m_lstErrorHo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.OnOff;
			this.m_lstErrorHo.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
			this.m_lstErrorHo.ItemHeight = 20;
			this.m_lstErrorHo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_hoB3ErrorItem,
            this.m_hoReiErrorItem});
			this.m_lstErrorHo.Location = new System.Drawing.Point(0, 0);
			this.m_lstErrorHo.Name = "m_lstErrorHo";
			this.m_lstErrorHo.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
			this.m_lstErrorHo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstErrorHo.Size = new System.Drawing.Size(86, 41);
			this.m_lstErrorHo.TabIndex = 13;
			this.m_lstErrorHo.TabStop = false;
			this.m_lstErrorHo.Text = "xAlarmListView1";
			// 
			// m_hoB3ErrorItem
			// 
			this.m_hoB3ErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_hoB3ErrorItem.Enabled = true;
			this.m_hoB3ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_hoB3ErrorItem.HistoryIndicatorPresent = true;
			this.m_hoB3ErrorItem.HistoryOn = false;
			this.m_hoB3ErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
			this.m_hoB3ErrorItem.Image = null;
			this.m_hoB3ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_hoB3ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_hoB3ErrorItem.InheritFont = true;
			this.m_hoB3ErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_hoB3ErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			this.m_hoB3ErrorItem.Text = "B3";
			// 
			// m_hoReiErrorItem
			// 
			this.m_hoReiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
			this.m_hoReiErrorItem.Enabled = true;
			this.m_hoReiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_hoReiErrorItem.HistoryIndicatorPresent = true;
			this.m_hoReiErrorItem.HistoryOn = false;
			this.m_hoReiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
			this.m_hoReiErrorItem.Image = null;
			this.m_hoReiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.m_hoReiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
			this.m_hoReiErrorItem.InheritFont = true;
			this.m_hoReiErrorItem.InheritHistoryIndicatorPresence = true;
			this.m_hoReiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
			this.m_hoReiErrorItem.Text = "REI-P";
			// 
			// HopErrorsCondensedAppControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_lstErrorHo);
			this.Name = "HopErrorsCondensedAppControl";
			this.Size = new System.Drawing.Size(86, 41);
			this.ResumeLayout(false);

		}

		#endregion

		private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorHo;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoB3ErrorItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_hoReiErrorItem;
	}
}
