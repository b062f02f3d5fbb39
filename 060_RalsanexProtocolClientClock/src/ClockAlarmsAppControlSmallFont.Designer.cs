namespace Ralsanex.Protocol.Client.Clock
{
    partial class ClockAlarmsAppControlSmallFont
    {
        private System.ComponentModel.IContainer components = null;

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
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_lstAlarmClock = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_almClockLOC = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_almClockLOCSeconds = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lblClockAlarms = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblClockSeconds = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarmClock
            // 
            this.m_lstAlarmClock.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmClock.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmClock.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmClock.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmClock.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmClock.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 55;
            this.m_lstAlarmClock.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_lstAlarmClock.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmClock.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_lstAlarmClock.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmClock.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmClock.HistoryIndicatorPresent = true;
            this.m_lstAlarmClock.HistoryIndicatorWidth = 14;
            this.m_lstAlarmClock.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmClock.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmClock.ItemHeight = 17;
            this.m_lstAlarmClock.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_almClockLOC});
            this.m_lstAlarmClock.Location = new System.Drawing.Point(0, 15);
            this.m_lstAlarmClock.Name = "m_lstAlarmClock";
            this.m_lstAlarmClock.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmClock.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmClock.Size = new System.Drawing.Size(140, 21);
            this.m_lstAlarmClock.TabIndex = 52;
            this.m_lstAlarmClock.TabStop = false;
            this.m_lstAlarmClock.Text = "xAlarmListView1";
            // 
            // m_almClockLOC
            // 
            this.m_almClockLOC.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_almClockLOC.Enabled = true;
            this.m_almClockLOC.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_almClockLOC.HistoryIndicatorPresent = true;
            this.m_almClockLOC.HistoryOn = false;
            this.m_almClockLOC.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_almClockLOC.Image = null;
            this.m_almClockLOC.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_almClockLOC.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_almClockLOC.InheritFont = true;
            this.m_almClockLOC.InheritHistoryIndicatorPresence = true;
            this.m_almClockLOC.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_almClockLOC.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.m_almClockLOCSeconds});
            this.m_almClockLOC.Text = "LOC";
            // 
            // m_almClockLOCSeconds
            // 
            this.m_almClockLOCSeconds.Enabled = false;
            this.m_almClockLOCSeconds.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.m_almClockLOCSeconds.Image = null;
            this.m_almClockLOCSeconds.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_almClockLOCSeconds.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_almClockLOCSeconds.InheritFont = true;
            this.m_almClockLOCSeconds.StringAlignment = System.Drawing.StringAlignment.Center;
            this.m_almClockLOCSeconds.Text = null;
            // 
            // m_lblClockAlarms
            // 
            this.m_lblClockAlarms.AvsRegistrationName = "m_lblRsMsAlarms";
            this.m_lblClockAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblClockAlarms.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblClockAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblClockAlarms.Location = new System.Drawing.Point(11, -1);
            this.m_lblClockAlarms.Name = "m_lblClockAlarms";
            this.m_lblClockAlarms.Size = new System.Drawing.Size(50, 14);
            this.m_lblClockAlarms.TabIndex = 53;
            this.m_lblClockAlarms.Text = "Alarms";
            // 
            // m_lblClockSeconds
            // 
            this.m_lblClockSeconds.AvsRegistrationName = "m_lblAlarmRsMsSeconds";
            this.m_lblClockSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblClockSeconds.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblClockSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblClockSeconds.Location = new System.Drawing.Point(87, -2);
            this.m_lblClockSeconds.Name = "m_lblClockSeconds";
            this.m_lblClockSeconds.Size = new System.Drawing.Size(54, 14);
            this.m_lblClockSeconds.TabIndex = 54;
            this.m_lblClockSeconds.Text = "Seconds";
            // 
            // ClockAlarmsAppControlSmallFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmClock);
            this.Controls.Add(this.m_lblClockAlarms);
            this.Controls.Add(this.m_lblClockSeconds);
            this.Name = "ClockAlarmsAppControlSmallFont";
            this.Size = new System.Drawing.Size(139, 36);
            this.ResumeLayout(false);
        }
        #endregion

        private Kernos.Windows.Controls.XAlarmListView m_lstAlarmClock;
        private Kernos.Windows.Controls.XAlarmListViewItem m_almClockLOC;
        private Kernos.Windows.Controls.XAlarmListViewSubItem m_almClockLOCSeconds;
        private Kernos.Windows.Controls.XLabel m_lblClockAlarms;
        private Kernos.Windows.Controls.XLabel m_lblClockSeconds;
    }
}
