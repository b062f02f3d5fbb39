namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class RsMsAlarmsDetailedDisplay1AppControl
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
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_lstAlarmRsMs = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_sefAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_timAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_rdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarmRsMs
            // 
            this.m_lstAlarmRsMs.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmRsMs.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmRsMs.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmRsMs.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmRsMs.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmRsMs.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 70;
            this.m_lstAlarmRsMs.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_lstAlarmRsMs.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmRsMs.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmRsMs.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmRsMs.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmRsMs.HistoryIndicatorPresent = true;
            this.m_lstAlarmRsMs.HistoryIndicatorWidth = 14;
            this.m_lstAlarmRsMs.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.OnOff;
            this.m_lstAlarmRsMs.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmRsMs.ItemHeight = 20;
            this.m_lstAlarmRsMs.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_lofAlarmItem,
            this.m_sefAlarmItem,
            this.m_timAlarmItem,
            this.m_aisAlarmItem,
            this.m_rdiAlarmItem});
            this.m_lstAlarmRsMs.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmRsMs.Name = "m_lstAlarmRsMs";
            this.m_lstAlarmRsMs.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmRsMs.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmRsMs.Size = new System.Drawing.Size(150, 102);
            this.m_lstAlarmRsMs.TabIndex = 3;
            this.m_lstAlarmRsMs.TabStop = false;
            this.m_lstAlarmRsMs.Text = "xAlarmListView1";
            // 
            // m_lofAlarmItem
            // 
            this.m_lofAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_lofAlarmItem.Enabled = true;
            this.m_lofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lofAlarmItem.HistoryIndicatorPresent = true;
            this.m_lofAlarmItem.HistoryOn = false;
            this.m_lofAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_lofAlarmItem.Image = null;
            this.m_lofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_lofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lofAlarmItem.InheritFont = true;
            this.m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_lofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_lofAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1});
            this.m_lofAlarmItem.Text = "LOF-S";
            // 
            // xAlarmListViewSubItem1
            // 
            this.xAlarmListViewSubItem1.Enabled = false;
            this.xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem1.Image = null;
            this.xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem1.InheritFont = true;
            this.xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem1.Text = null;
            // 
            // m_sefAlarmItem
            // 
            this.m_sefAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_sefAlarmItem.Enabled = true;
            this.m_sefAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_sefAlarmItem.HistoryIndicatorPresent = true;
            this.m_sefAlarmItem.HistoryOn = false;
            this.m_sefAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_sefAlarmItem.Image = null;
            this.m_sefAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_sefAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_sefAlarmItem.InheritFont = true;
            this.m_sefAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_sefAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_sefAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem2});
            this.m_sefAlarmItem.Text = "SEF";
            // 
            // xAlarmListViewSubItem2
            // 
            this.xAlarmListViewSubItem2.Enabled = false;
            this.xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem2.Image = null;
            this.xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem2.InheritFont = true;
            this.xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem2.Text = null;
            // 
            // m_timAlarmItem
            // 
            this.m_timAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_timAlarmItem.Enabled = true;
            this.m_timAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_timAlarmItem.HistoryIndicatorPresent = true;
            this.m_timAlarmItem.HistoryOn = false;
            this.m_timAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_timAlarmItem.Image = null;
            this.m_timAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_timAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_timAlarmItem.InheritFont = true;
            this.m_timAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_timAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_timAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem3});
            this.m_timAlarmItem.Text = "TIM-S";
            // 
            // xAlarmListViewSubItem3
            // 
            this.xAlarmListViewSubItem3.Enabled = false;
            this.xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem3.Image = null;
            this.xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem3.InheritFont = true;
            this.xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem3.Text = null;
            // 
            // m_aisAlarmItem
            // 
            this.m_aisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_aisAlarmItem.Enabled = true;
            this.m_aisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_aisAlarmItem.HistoryIndicatorPresent = true;
            this.m_aisAlarmItem.HistoryOn = false;
            this.m_aisAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_aisAlarmItem.Image = null;
            this.m_aisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_aisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_aisAlarmItem.InheritFont = true;
            this.m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_aisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_aisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem4});
            this.m_aisAlarmItem.Text = "AIS-L";
            // 
            // xAlarmListViewSubItem4
            // 
            this.xAlarmListViewSubItem4.Enabled = false;
            this.xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem4.Image = null;
            this.xAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem4.InheritFont = true;
            this.xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem4.Text = null;
            // 
            // m_rdiAlarmItem
            // 
            this.m_rdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_rdiAlarmItem.Enabled = true;
            this.m_rdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_rdiAlarmItem.HistoryOn = false;
            this.m_rdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_rdiAlarmItem.Image = null;
            this.m_rdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_rdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_rdiAlarmItem.InheritFont = true;
            this.m_rdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_rdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_rdiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem5});
            this.m_rdiAlarmItem.Text = "RDI-L";
            // 
            // xAlarmListViewSubItem5
            // 
            this.xAlarmListViewSubItem5.Enabled = false;
            this.xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem5.Image = null;
            this.xAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem5.InheritFont = true;
            this.xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem5.Text = null;
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AutoSize = true;
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds.TabIndex = 1;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(1, 2);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(48, 14);
            this.m_lblAlarms.TabIndex = 2;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // RsMsAlarmsErrorsAppControl
            // 
            this.Controls.Add(this.m_lstAlarmRsMs);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Name = "RsMsAlarmsErrorsAppControl";
            this.Size = new System.Drawing.Size(150, 122);
            this.ResumeLayout(false);
        }

        #endregion
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmRsMs;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_lofAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_sefAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_timAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_aisAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_rdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarms;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarmsSeconds;
    }
}
