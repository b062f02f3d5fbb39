namespace Ralsanex.Protocol.Client.Pattern
{
	partial class PatternSinglePortAlarmsErrorsAppControl 
    {
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Vom Komponenten-Designer generierter Code

		#region Initialisierungen

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_patternLossAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_bitErrorErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_gbBert = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lstAlarmBert = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lstErrorBert = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblErrorsRate = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblErrorsCount = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblErrors = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblErrorsSeconds = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAlarms = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAlarmsSeconds = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbBert.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbBert
            // 
            this.m_gbBert.AvsRegistrationName = "m_gbBert";
            this.m_gbBert.Controls.Add(this.m_lblAlarms);
            this.m_gbBert.Controls.Add(this.m_lblAlarmsSeconds);
            this.m_gbBert.Controls.Add(this.m_lblErrorsRate);
            this.m_gbBert.Controls.Add(this.m_lblErrorsCount);
            this.m_gbBert.Controls.Add(this.m_lblErrors);
            this.m_gbBert.Controls.Add(this.m_lblErrorsSeconds);
            this.m_gbBert.Controls.Add(this.m_lstAlarmBert);
            this.m_gbBert.Controls.Add(this.m_lstErrorBert);
            this.m_gbBert.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbBert.Location = new System.Drawing.Point(0, 0);
            this.m_gbBert.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbBert.Name = "m_gbBert";
            this.m_gbBert.Size = new System.Drawing.Size(305, 110);
            this.m_gbBert.TabIndex = 263;
            this.m_gbBert.TabStop = false;
            this.m_gbBert.Text = "BERT";
            // 
            // m_lstAlarmBert
            // 
            this.m_lstAlarmBert.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmBert.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmBert.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmBert.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmBert.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmBert.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 76;
            xAlarmListViewColumn2.Width = 70;
            this.m_lstAlarmBert.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_lstAlarmBert.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmBert.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmBert.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmBert.HistoryIndicatorPresent = true;
            this.m_lstAlarmBert.HistoryIndicatorWidth = 14;
            this.m_lstAlarmBert.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmBert.ItemHeight = 20;
            this.m_lstAlarmBert.AutoSize = false;
            this.m_lstAlarmBert.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.Fixed;
            this.m_patternLossAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_patternLossAlarmItem.Enabled = true;
            this.m_patternLossAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternLossAlarmItem.HistoryIndicatorPresent = true;
            this.m_patternLossAlarmItem.HistoryOn = false;
            this.m_patternLossAlarmItem.Image = null;
            this.m_patternLossAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_patternLossAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_patternLossAlarmItem.InheritFont = true;
            this.m_patternLossAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_patternLossAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.Image = null;
            xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem3.Text = null;
            this.m_patternLossAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem3});
            this.m_patternLossAlarmItem.Text = "Pattern Loss";
            this.m_lstAlarmBert.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_patternLossAlarmItem});
            this.m_lstAlarmBert.Location = new System.Drawing.Point(4, 35);
            this.m_lstAlarmBert.Name = "m_lstAlarmBert";
            this.m_lstAlarmBert.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmBert.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmBert.Size = new System.Drawing.Size(160, 22);
            this.m_lstAlarmBert.TabIndex = 312;
            this.m_lstAlarmBert.TabStop = false;
            this.m_lstAlarmBert.Text = "xAlarmListView1";
            // 
            // m_lstErrorBert
            // 
            this.m_lstErrorBert.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorBert.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorBert.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorBert.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorBert.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorBert.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn4.Width = 76;
            xAlarmListViewColumn5.Width = 67;
            xAlarmListViewColumn6.Width = 67;
            xAlarmListViewColumn7.Width = 80;
            this.m_lstErrorBert.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn4,
            xAlarmListViewColumn5,
            xAlarmListViewColumn6,
            xAlarmListViewColumn7});
            this.m_lstErrorBert.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorBert.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorBert.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorBert.HistoryIndicatorPresent = true;
            this.m_lstErrorBert.HistoryIndicatorWidth = 14;
            this.m_lstErrorBert.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorBert.ItemHeight = 20;
            this.m_lstErrorBert.AutoSize = false;
            this.m_lstErrorBert.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.Fixed;
            this.m_bitErrorErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_bitErrorErrorItem.Enabled = true;
            this.m_bitErrorErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_bitErrorErrorItem.HistoryIndicatorPresent = true;
            this.m_bitErrorErrorItem.HistoryOn = false;
            this.m_bitErrorErrorItem.Image = null;
            this.m_bitErrorErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_bitErrorErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_bitErrorErrorItem.InheritFont = true;
            this.m_bitErrorErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_bitErrorErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem4.Image = null;
            xAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem4.Text = null;
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem5.Image = null;
            xAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem5.Text = null;
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem6.Image = null;
            xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem6.Text = null;
            this.m_bitErrorErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4,
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
            this.m_bitErrorErrorItem.Text = "Bit Error";
            this.m_lstErrorBert.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_bitErrorErrorItem});
            this.m_lstErrorBert.Location = new System.Drawing.Point(4, 82);
            this.m_lstErrorBert.Name = "m_lstErrorBert";
            this.m_lstErrorBert.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorBert.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorBert.Size = new System.Drawing.Size(295, 22);
            this.m_lstErrorBert.TabIndex = 314;
            this.m_lstErrorBert.TabStop = false;
            this.m_lstErrorBert.Text = "xAlarmListView2";
            // 
            // m_lblErrorsRate
            // 
            this.m_lblErrorsRate.AvsRegistrationName = "m_lblErrorsRate";
            this.m_lblErrorsRate.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrorsRate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorsRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsRate.Location = new System.Drawing.Point(240, 63);
            this.m_lblErrorsRate.Name = "m_lblErrorsRate";
            this.m_lblErrorsRate.Size = new System.Drawing.Size(43, 12);
            this.m_lblErrorsRate.TabIndex = 318;
            this.m_lblErrorsRate.Text = "Rate";
            // 
            // m_lblErrorsCount
            // 
            this.m_lblErrorsCount.AvsRegistrationName = "m_lblErrorsCount";
            this.m_lblErrorsCount.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrorsCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorsCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsCount.Location = new System.Drawing.Point(170, 63);
            this.m_lblErrorsCount.Name = "m_lblErrorsCount";
            this.m_lblErrorsCount.Size = new System.Drawing.Size(54, 14);
            this.m_lblErrorsCount.TabIndex = 317;
            this.m_lblErrorsCount.Text = "Count";
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrors.Location = new System.Drawing.Point(4, 63);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(53, 14);
            this.m_lblErrors.TabIndex = 315;
            this.m_lblErrors.Text = "Errors";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsSeconds.Location = new System.Drawing.Point(99, 63);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new System.Drawing.Size(55, 14);
            this.m_lblErrorsSeconds.TabIndex = 316;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(4, 17);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(62, 15);
            this.m_lblAlarms.TabIndex = 319;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point(99, 17);
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size(100, 15);
            this.m_lblAlarmsSeconds.TabIndex = 320;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // PatternSinglePortAlarmsErrorsAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbBert);
            this.Name = "PatternSinglePortAlarmsErrorsAppControl";
            this.Size = new System.Drawing.Size(305, 110);
            this.AutoSize = false;
            this.m_gbBert.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		#endregion

		#region Member Variabels
		private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbBert;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmBert;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstErrorBert;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_bitErrorErrorItem;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_patternLossAlarmItem;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblAlarms;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblAlarmsSeconds;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblErrorsRate;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblErrorsCount;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblErrors;
		private Ralsanex.Kernos.Windows.Controls.XLabel m_lblErrorsSeconds;
		#endregion

	}
}
