namespace Ralsanex.Protocol.Client.Clock
{
    partial class ClockSyncZoomInBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn alarmColumn = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn clockSyncStatusColumn = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_alarm = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.xAlarmListViewItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_clockSyncStatus = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.xAlarmListViewItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.SuspendLayout();
            // 
            // m_alarm
            // 
            this.m_alarm.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_alarm.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarm.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_alarm.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_alarm.BackColor = System.Drawing.Color.Transparent;
            this.m_alarm.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            alarmColumn.Width = 153;
            this.m_alarm.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            alarmColumn});
            this.m_alarm.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_alarm.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_alarm.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarm.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarm.HistoryHorizontalGridLineVisible = true;
            this.m_alarm.HistoryIndicatorPresent = false;
            this.m_alarm.HistoryIndicatorWidth = 14;
            this.m_alarm.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_alarm.ItemHeight = 20;
            this.m_alarm.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.xAlarmListViewItem3});
            this.m_alarm.Location = new System.Drawing.Point(3, 25);
            this.m_alarm.Name = "m_alarm";
            this.m_alarm.NoAlarmResultColor = System.Drawing.Color.Transparent;
            this.m_alarm.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarm.RoundedCorners = Ralsanex.Kernos.Windows.Controls.Corners.None;
            this.m_alarm.Size = new System.Drawing.Size(154, 22);
            this.m_alarm.TabIndex = 47;
            this.m_alarm.TabStop = false;
            this.m_alarm.Text = "*No Alarm";
            // 
            // xAlarmListViewItem3
            // 
            this.xAlarmListViewItem3.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.xAlarmListViewItem3.Enabled = true;
            this.xAlarmListViewItem3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xAlarmListViewItem3.HistoryIndicatorPresent = false;
            this.xAlarmListViewItem3.HistoryOn = false;
            this.xAlarmListViewItem3.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.xAlarmListViewItem3.Image = null;
            this.xAlarmListViewItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewItem3.InheritFont = true;
            this.xAlarmListViewItem3.InheritHistoryIndicatorPresence = true;
            this.xAlarmListViewItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewItem3.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem5});
            this.xAlarmListViewItem3.Text = "No alarm";
            // 
            // xAlarmListViewSubItem5
            // 
            this.xAlarmListViewSubItem5.Enabled = false;
            this.xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xAlarmListViewSubItem5.Image = null;
            this.xAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem5.InheritFont = true;
            this.xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem5.Text = null;
            // 
            // m_clockSyncStatus
            // 
            this.m_clockSyncStatus.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_clockSyncStatus.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockSyncStatus.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_clockSyncStatus.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_clockSyncStatus.BackColor = System.Drawing.Color.Transparent;
            this.m_clockSyncStatus.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            clockSyncStatusColumn.Width = 77;
            this.m_clockSyncStatus.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            clockSyncStatusColumn});
            this.m_clockSyncStatus.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_clockSyncStatus.Font = new System.Drawing.Font("Tahoma", 8F);
            this.m_clockSyncStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockSyncStatus.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_clockSyncStatus.HistoryHorizontalGridLineVisible = true;
            this.m_clockSyncStatus.HistoryIndicatorPresent = false;
            this.m_clockSyncStatus.HistoryIndicatorWidth = 14;
            this.m_clockSyncStatus.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_clockSyncStatus.ItemHeight = 20;
            this.m_clockSyncStatus.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.xAlarmListViewItem1});
            this.m_clockSyncStatus.Location = new System.Drawing.Point(3, 53);
            this.m_clockSyncStatus.Name = "m_clockSyncStatus";
            this.m_clockSyncStatus.NoAlarmResultColor = System.Drawing.Color.Transparent;
            this.m_clockSyncStatus.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_clockSyncStatus.RoundedCorners = Ralsanex.Kernos.Windows.Controls.Corners.None;
            this.m_clockSyncStatus.Size = new System.Drawing.Size(77, 22);
            this.m_clockSyncStatus.TabIndex = 51;
            this.m_clockSyncStatus.TabStop = false;
            this.m_clockSyncStatus.Text = "*Clock Out";
            // 
            // xAlarmListViewItem1
            // 
            this.xAlarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.xAlarmListViewItem1.Enabled = true;
            this.xAlarmListViewItem1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xAlarmListViewItem1.HistoryIndicatorPresent = false;
            this.xAlarmListViewItem1.HistoryOn = false;
            this.xAlarmListViewItem1.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.xAlarmListViewItem1.Image = null;
            this.xAlarmListViewItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewItem1.InheritFont = true;
            this.xAlarmListViewItem1.InheritHistoryIndicatorPresence = true;
            this.xAlarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewItem1.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1});
            this.xAlarmListViewItem1.Text = "Clock Out";
            // 
            // xAlarmListViewSubItem1
            // 
            this.xAlarmListViewSubItem1.Enabled = false;
            this.xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xAlarmListViewSubItem1.Image = null;
            this.xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem1.InheritFont = true;
            this.xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem1.Text = null;
            // 
            // ClockSyncZoomInBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_clockSyncStatus);
            this.Controls.Add(this.m_alarm);
            this.Name = "ClockSyncZoomInBox";
            this.Size = new System.Drawing.Size(160, 130);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarm;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem xAlarmListViewItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_clockSyncStatus;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem xAlarmListViewItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1;
    }
}
