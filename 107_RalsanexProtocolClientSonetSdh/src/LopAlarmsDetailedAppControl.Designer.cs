namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class LopAlarmsDetailedAppControl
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

        private void InitializeComponent()
        {
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lstAlarmLo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_loAisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loLopAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loUneqAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loTimAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loPlmAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loRfiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loRdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loVcdAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loVpdAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_loVsdAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.SuspendLayout();
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(0, 180, 206, 231);
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds.TabIndex = 1;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // m_lstAlarmLo
            // 
            this.m_lstAlarmLo.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstAlarmLo.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstAlarmLo.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstAlarmLo.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstAlarmLo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmLo.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 74;
            xAlarmListViewColumn2.Width = 70;
            this.m_lstAlarmLo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_lstAlarmLo.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstAlarmLo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmLo.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstAlarmLo.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmLo.HistoryIndicatorPresent = true;
            this.m_lstAlarmLo.HistoryIndicatorWidth = 14;
            this.m_lstAlarmLo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.OnOff;
            this.m_lstAlarmLo.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstAlarmLo.ItemHeight = 20;
            this.m_lstAlarmLo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_loAisAlarmItem,
            this.m_loLopAlarmItem,
            this.m_loUneqAlarmItem,
            this.m_loTimAlarmItem,
            this.m_loPlmAlarmItem,
            this.m_loRfiAlarmItem,
            this.m_loRdiAlarmItem,
            this.m_loVcdAlarmItem,
            this.m_loVpdAlarmItem,
            this.m_loVsdAlarmItem});
            this.m_lstAlarmLo.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmLo.Name = "m_lstAlarmLo";
            this.m_lstAlarmLo.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstAlarmLo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstAlarmLo.Size = new System.Drawing.Size(157, 201);
            this.m_lstAlarmLo.TabIndex = 17;
            this.m_lstAlarmLo.TabStop = false;
            this.m_lstAlarmLo.Text = "xAlarmListView1";
            // 
            // m_loAisAlarmItem
            // 
            this.m_loAisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loAisAlarmItem.Enabled = true;
            this.m_loAisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loAisAlarmItem.HistoryIndicatorPresent = true;
            this.m_loAisAlarmItem.HistoryOn = false;
            this.m_loAisAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loAisAlarmItem.Image = null;
            this.m_loAisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loAisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loAisAlarmItem.InheritFont = true;
            this.m_loAisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loAisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loAisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1});
            this.m_loAisAlarmItem.Text = "AIS-V";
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
            // m_loLopAlarmItem
            // 
            this.m_loLopAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loLopAlarmItem.Enabled = true;
            this.m_loLopAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loLopAlarmItem.HistoryIndicatorPresent = true;
            this.m_loLopAlarmItem.HistoryOn = false;
            this.m_loLopAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loLopAlarmItem.Image = null;
            this.m_loLopAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loLopAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loLopAlarmItem.InheritFont = true;
            this.m_loLopAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loLopAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loLopAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem2});
            this.m_loLopAlarmItem.Text = "LOP-V";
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
            // m_loUneqAlarmItem
            // 
            this.m_loUneqAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loUneqAlarmItem.Enabled = true;
            this.m_loUneqAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loUneqAlarmItem.HistoryIndicatorPresent = true;
            this.m_loUneqAlarmItem.HistoryOn = false;
            this.m_loUneqAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loUneqAlarmItem.Image = null;
            this.m_loUneqAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loUneqAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loUneqAlarmItem.InheritFont = true;
            this.m_loUneqAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loUneqAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loUneqAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem3});
            this.m_loUneqAlarmItem.Text = "UNEQ-V";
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
            // m_loTimAlarmItem
            // 
            this.m_loTimAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loTimAlarmItem.Enabled = true;
            this.m_loTimAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTimAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTimAlarmItem.HistoryOn = false;
            this.m_loTimAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loTimAlarmItem.Image = null;
            this.m_loTimAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTimAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTimAlarmItem.InheritFont = true;
            this.m_loTimAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTimAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTimAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem4});
            this.m_loTimAlarmItem.Text = "TIM-V";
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
            // m_loPlmAlarmItem
            // 
            this.m_loPlmAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loPlmAlarmItem.Enabled = true;
            this.m_loPlmAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loPlmAlarmItem.HistoryIndicatorPresent = true;
            this.m_loPlmAlarmItem.HistoryOn = false;
            this.m_loPlmAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loPlmAlarmItem.Image = null;
            this.m_loPlmAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loPlmAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loPlmAlarmItem.InheritFont = true;
            this.m_loPlmAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loPlmAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loPlmAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem5});
            this.m_loPlmAlarmItem.Text = "PLM-V";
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
            // m_loRfiAlarmItem
            // 
            this.m_loRfiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loRfiAlarmItem.Enabled = true;
            this.m_loRfiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loRfiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loRfiAlarmItem.HistoryOn = false;
            this.m_loRfiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loRfiAlarmItem.Image = null;
            this.m_loRfiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loRfiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loRfiAlarmItem.InheritFont = true;
            this.m_loRfiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loRfiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loRfiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem6});
            this.m_loRfiAlarmItem.Text = "RFI-V";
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
            // m_loRdiAlarmItem
            // 
            this.m_loRdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loRdiAlarmItem.Enabled = true;
            this.m_loRdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loRdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loRdiAlarmItem.HistoryOn = false;
            this.m_loRdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loRdiAlarmItem.Image = null;
            this.m_loRdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loRdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loRdiAlarmItem.InheritFont = true;
            this.m_loRdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loRdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loRdiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem7});
            this.m_loRdiAlarmItem.Text = "RDI-V";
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
            // m_loVcdAlarmItem
            // 
            this.m_loVcdAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loVcdAlarmItem.Enabled = true;
            this.m_loVcdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loVcdAlarmItem.HistoryIndicatorPresent = true;
            this.m_loVcdAlarmItem.HistoryOn = false;
            this.m_loVcdAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loVcdAlarmItem.Image = null;
            this.m_loVcdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loVcdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loVcdAlarmItem.InheritFont = true;
            this.m_loVcdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loVcdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loVcdAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem8});
            this.m_loVcdAlarmItem.Text = "ERDI-VCD";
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
            // m_loVpdAlarmItem
            // 
            this.m_loVpdAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loVpdAlarmItem.Enabled = true;
            this.m_loVpdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loVpdAlarmItem.HistoryIndicatorPresent = true;
            this.m_loVpdAlarmItem.HistoryOn = false;
            this.m_loVpdAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loVpdAlarmItem.Image = null;
            this.m_loVpdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loVpdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loVpdAlarmItem.InheritFont = true;
            this.m_loVpdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loVpdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loVpdAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem9});
            this.m_loVpdAlarmItem.Text = "ERDI-VPD";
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
            // m_loVsdAlarmItem
            // 
            this.m_loVsdAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_loVsdAlarmItem.Enabled = true;
            this.m_loVsdAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loVsdAlarmItem.HistoryIndicatorPresent = true;
            this.m_loVsdAlarmItem.HistoryOn = false;
            this.m_loVsdAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOff;
            this.m_loVsdAlarmItem.Image = null;
            this.m_loVsdAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loVsdAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loVsdAlarmItem.InheritFont = true;
            this.m_loVsdAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loVsdAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loVsdAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem10});
            this.m_loVsdAlarmItem.Text = "ERDI-VSD";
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
            // LopAlarmsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lstAlarmLo);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Name = "LopAlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(157, 221);
            this.ResumeLayout(false);
        }

        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarms;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarmsSeconds;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmLo;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loAisAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loLopAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loUneqAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTimAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loPlmAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loRfiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loRdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loVcdAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loVpdAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loVsdAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10;
    }
}
