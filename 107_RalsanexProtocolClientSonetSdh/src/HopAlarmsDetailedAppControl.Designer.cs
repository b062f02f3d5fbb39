namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class HopAlarmsDetailedAppControl
    {
        #region Component Designer generated code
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lstHopAlarm = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_aisAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_lopAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_h4lomAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_timAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_plmAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_uneqAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_pdiAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_rdiAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_erdiPsdAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_erdiPcdAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_erdiPpdAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.SuspendLayout();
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
            // m_lstHopAlarm
            // 
            this.m_lstHopAlarm.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstHopAlarm.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstHopAlarm.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstHopAlarm.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstHopAlarm.BackColor = System.Drawing.Color.Transparent;
            this.m_lstHopAlarm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 76;
            xAlarmListViewColumn2.Width = 70;
            this.m_lstHopAlarm.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_lstHopAlarm.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstHopAlarm.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstHopAlarm.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstHopAlarm.HistoryHorizontalGridLineVisible = true;
            this.m_lstHopAlarm.HistoryIndicatorPresent = true;
            this.m_lstHopAlarm.HistoryIndicatorWidth = 14;
            this.m_lstHopAlarm.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.OnOff;
            this.m_lstHopAlarm.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstHopAlarm.ItemHeight = 20;
            this.m_lstHopAlarm.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_aisAlarmViewItem,
            this.m_lopAlarmViewItem,
            this.m_uneqAlarmViewItem,
            this.m_h4lomAlarmViewItem,
            this.m_timAlarmViewItem,
            this.m_plmAlarmViewItem,
            this.m_pdiAlarmViewItem,
            this.m_rdiAlarmViewItem,
            this.m_erdiPcdAlarmViewItem,
            this.m_erdiPpdAlarmViewItem,
            this.m_erdiPsdAlarmViewItem});
            this.m_lstHopAlarm.Location = new System.Drawing.Point(0, 20);
            this.m_lstHopAlarm.Name = "m_lstHopAlarm";
            this.m_lstHopAlarm.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstHopAlarm.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstHopAlarm.Size = new System.Drawing.Size(160, 221);
            this.m_lstHopAlarm.TabIndex = 3;
            this.m_lstHopAlarm.TabStop = false;
            this.m_lstHopAlarm.Text = "xAlarmListView1";
            // 
            // m_aisAlarmViewItem
            // 
            this.m_aisAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_aisAlarmViewItem.Enabled = true;
            this.m_aisAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_aisAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_aisAlarmViewItem.HistoryOn = false;
            this.m_aisAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_aisAlarmViewItem.Image = null;
            this.m_aisAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_aisAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_aisAlarmViewItem.InheritFont = true;
            this.m_aisAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_aisAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_aisAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1});
            this.m_aisAlarmViewItem.Text = "AIS-P";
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
            this.xAlarmListViewSubItem1.Text = "0";
            // 
            // m_lopAlarmViewItem
            // 
            this.m_lopAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_lopAlarmViewItem.Enabled = true;
            this.m_lopAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lopAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_lopAlarmViewItem.HistoryOn = false;
            this.m_lopAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_lopAlarmViewItem.Image = null;
            this.m_lopAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_lopAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lopAlarmViewItem.InheritFont = true;
            this.m_lopAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_lopAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_lopAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem2});
            this.m_lopAlarmViewItem.Text = "LOP-P";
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
            this.xAlarmListViewSubItem2.Text = "0";
            // 
            // m_h4lomAlarmViewItem
            // 
            this.m_h4lomAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_h4lomAlarmViewItem.Enabled = true;
            this.m_h4lomAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_h4lomAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_h4lomAlarmViewItem.HistoryOn = false;
            this.m_h4lomAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_h4lomAlarmViewItem.Image = null;
            this.m_h4lomAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_h4lomAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_h4lomAlarmViewItem.InheritFont = true;
            this.m_h4lomAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_h4lomAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_h4lomAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem3});
            this.m_h4lomAlarmViewItem.Text = "H4-LOM";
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
            this.xAlarmListViewSubItem3.Text = "0";
            // 
            // m_timAlarmViewItem
            // 
            this.m_timAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_timAlarmViewItem.Enabled = true;
            this.m_timAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_timAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_timAlarmViewItem.HistoryOn = false;
            this.m_timAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_timAlarmViewItem.Image = null;
            this.m_timAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_timAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_timAlarmViewItem.InheritFont = true;
            this.m_timAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_timAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_timAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem4});
            this.m_timAlarmViewItem.Text = "TIM-P";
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
            this.xAlarmListViewSubItem4.Text = "0";
            // 
            // m_plmAlarmViewItem
            // 
            this.m_plmAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_plmAlarmViewItem.Enabled = true;
            this.m_plmAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_plmAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_plmAlarmViewItem.HistoryOn = false;
            this.m_plmAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_plmAlarmViewItem.Image = null;
            this.m_plmAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_plmAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_plmAlarmViewItem.InheritFont = true;
            this.m_plmAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_plmAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_plmAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem5});
            this.m_plmAlarmViewItem.Text = "PLM-P";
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
            this.xAlarmListViewSubItem5.Text = "0";
            // 
            // m_uneqAlarmViewItem
            // 
            this.m_uneqAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_uneqAlarmViewItem.Enabled = true;
            this.m_uneqAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_uneqAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_uneqAlarmViewItem.HistoryOn = false;
            this.m_uneqAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_uneqAlarmViewItem.Image = null;
            this.m_uneqAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_uneqAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_uneqAlarmViewItem.InheritFont = true;
            this.m_uneqAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_uneqAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_uneqAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem6});
            this.m_uneqAlarmViewItem.Text = "UNEQ-P";
            // 
            // xAlarmListViewSubItem6
            // 
            this.xAlarmListViewSubItem6.Enabled = false;
            this.xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem6.Image = null;
            this.xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem6.InheritFont = true;
            this.xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem6.Text = "0";
            // 
            // m_pdiAlarmViewItem
            // 
            this.m_pdiAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_pdiAlarmViewItem.Enabled = true;
            this.m_pdiAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_pdiAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_pdiAlarmViewItem.HistoryOn = false;
            this.m_pdiAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_pdiAlarmViewItem.Image = null;
            this.m_pdiAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_pdiAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_pdiAlarmViewItem.InheritFont = true;
            this.m_pdiAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_pdiAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_pdiAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem7});
            this.m_pdiAlarmViewItem.Text = "PDI-P";
            // 
            // xAlarmListViewSubItem7
            // 
            this.xAlarmListViewSubItem7.Enabled = false;
            this.xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem7.Image = null;
            this.xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem7.InheritFont = true;
            this.xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem7.Text = "0";
            // 
            // m_rdiAlarmViewItem
            // 
            this.m_rdiAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_rdiAlarmViewItem.Enabled = true;
            this.m_rdiAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdiAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_rdiAlarmViewItem.HistoryOn = false;
            this.m_rdiAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_rdiAlarmViewItem.Image = null;
            this.m_rdiAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_rdiAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_rdiAlarmViewItem.InheritFont = true;
            this.m_rdiAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_rdiAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_rdiAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem8});
            this.m_rdiAlarmViewItem.Text = "RDI-P";
            // 
            // xAlarmListViewSubItem8
            // 
            this.xAlarmListViewSubItem8.Enabled = false;
            this.xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem8.Image = null;
            this.xAlarmListViewSubItem8.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem8.InheritFont = true;
            this.xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem8.Text = "0";
            // 
            // m_erdiPsdAlarmViewItem
            // 
            this.m_erdiPsdAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_erdiPsdAlarmViewItem.Enabled = true;
            this.m_erdiPsdAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_erdiPsdAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_erdiPsdAlarmViewItem.HistoryOn = false;
            this.m_erdiPsdAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_erdiPsdAlarmViewItem.Image = null;
            this.m_erdiPsdAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_erdiPsdAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_erdiPsdAlarmViewItem.InheritFont = true;
            this.m_erdiPsdAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_erdiPsdAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_erdiPsdAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem9});
            this.m_erdiPsdAlarmViewItem.Text = "ERDI-PSD";
            // 
            // xAlarmListViewSubItem9
            // 
            this.xAlarmListViewSubItem9.Enabled = false;
            this.xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem9.Image = null;
            this.xAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem9.InheritFont = true;
            this.xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem9.Text = "0";
            // 
            // m_erdiPcdAlarmViewItem
            // 
            this.m_erdiPcdAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_erdiPcdAlarmViewItem.Enabled = true;
            this.m_erdiPcdAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_erdiPcdAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_erdiPcdAlarmViewItem.HistoryOn = false;
            this.m_erdiPcdAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_erdiPcdAlarmViewItem.Image = null;
            this.m_erdiPcdAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_erdiPcdAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_erdiPcdAlarmViewItem.InheritFont = true;
            this.m_erdiPcdAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_erdiPcdAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_erdiPcdAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem10});
            this.m_erdiPcdAlarmViewItem.Text = "ERDI-PCD";
            // 
            // xAlarmListViewSubItem10
            // 
            this.xAlarmListViewSubItem10.Enabled = false;
            this.xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem10.Image = null;
            this.xAlarmListViewSubItem10.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem10.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem10.InheritFont = true;
            this.xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem10.Text = "0";
            // 
            // m_erdiPpdAlarmViewItem
            // 
            this.m_erdiPpdAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_erdiPpdAlarmViewItem.Enabled = true;
            this.m_erdiPpdAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_erdiPpdAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_erdiPpdAlarmViewItem.HistoryOn = false;
            this.m_erdiPpdAlarmViewItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_erdiPpdAlarmViewItem.Image = null;
            this.m_erdiPpdAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_erdiPpdAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_erdiPpdAlarmViewItem.InheritFont = true;
            this.m_erdiPpdAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_erdiPpdAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_erdiPpdAlarmViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem11});
            this.m_erdiPpdAlarmViewItem.Text = "ERDI-PPD";
            // 
            // xAlarmListViewSubItem11
            // 
            this.xAlarmListViewSubItem11.Enabled = false;
            this.xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem11.Image = null;
            this.xAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem11.InheritFont = true;
            this.xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem11.Text = "0";
            // 
            // HopAlarmsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstHopAlarm);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Name = "HopAlarmsDetailedAppControl";
            this.Size = new System.Drawing.Size(160, 242);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarms;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarmsSeconds;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstHopAlarm;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_aisAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_lopAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_h4lomAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_timAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_plmAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_uneqAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_pdiAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_rdiAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_erdiPsdAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_erdiPcdAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_erdiPpdAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11;
    }
}
