namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class LopTcmAlarmsDetailedAppControl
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
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lstAlarmTcmLo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_loTcmUneqAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmLtcAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmIAisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmOdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmTimAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_loTcmRdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.SuspendLayout();
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(0, 180, 206, 231);
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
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
            // m_lstAlarmTcmLo
            // 
            this.m_lstAlarmTcmLo.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstAlarmTcmLo.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstAlarmTcmLo.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstAlarmTcmLo.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstAlarmTcmLo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmTcmLo.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 74;
            xAlarmListViewColumn2.Width = 70;
            this.m_lstAlarmTcmLo.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_lstAlarmTcmLo.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstAlarmTcmLo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmTcmLo.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstAlarmTcmLo.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmTcmLo.HistoryIndicatorPresent = true;
            this.m_lstAlarmTcmLo.HistoryIndicatorWidth = 14;
            this.m_lstAlarmTcmLo.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmTcmLo.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstAlarmTcmLo.ItemHeight = 20;
            this.m_lstAlarmTcmLo.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_loTcmUneqAlarmItem,
            this.m_loTcmLtcAlarmItem,
            this.m_loTcmIAisAlarmItem,
            this.m_loTcmOdiAlarmItem,
            this.m_loTcmTimAlarmItem,
            this.m_loTcmRdiAlarmItem});
            this.m_lstAlarmTcmLo.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmTcmLo.Name = "m_lstAlarmTcmLo";
            this.m_lstAlarmTcmLo.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstAlarmTcmLo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstAlarmTcmLo.Size = new System.Drawing.Size(158, 121);
            this.m_lstAlarmTcmLo.TabIndex = 19;
            this.m_lstAlarmTcmLo.TabStop = false;
            this.m_lstAlarmTcmLo.Text = "xAlarmListView1";
            // 
            // m_loTcmUneqAlarmItem
            // 
            this.m_loTcmUneqAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmUneqAlarmItem.Enabled = true;
            this.m_loTcmUneqAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmUneqAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmUneqAlarmItem.HistoryOn = false;
            this.m_loTcmUneqAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmUneqAlarmItem.Image = null;
            this.m_loTcmUneqAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmUneqAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmUneqAlarmItem.InheritFont = true;
            this.m_loTcmUneqAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmUneqAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmUneqAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1});
            this.m_loTcmUneqAlarmItem.Text = "TC-UNEQ-V";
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
            // m_loTcmLtcAlarmItem
            // 
            this.m_loTcmLtcAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmLtcAlarmItem.Enabled = true;
            this.m_loTcmLtcAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmLtcAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmLtcAlarmItem.HistoryOn = false;
            this.m_loTcmLtcAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmLtcAlarmItem.Image = null;
            this.m_loTcmLtcAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmLtcAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmLtcAlarmItem.InheritFont = true;
            this.m_loTcmLtcAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmLtcAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmLtcAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem2});
            this.m_loTcmLtcAlarmItem.Text = "TC-LTC-V";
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
            // m_loTcmIAisAlarmItem
            // 
            this.m_loTcmIAisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmIAisAlarmItem.Enabled = true;
            this.m_loTcmIAisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmIAisAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmIAisAlarmItem.HistoryOn = false;
            this.m_loTcmIAisAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmIAisAlarmItem.Image = null;
            this.m_loTcmIAisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmIAisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmIAisAlarmItem.InheritFont = true;
            this.m_loTcmIAisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmIAisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmIAisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem3});
            this.m_loTcmIAisAlarmItem.Text = "TC-LAIS-V";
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
            // m_loTcmOdiAlarmItem
            // 
            this.m_loTcmOdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmOdiAlarmItem.Enabled = true;
            this.m_loTcmOdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmOdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmOdiAlarmItem.HistoryOn = false;
            this.m_loTcmOdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmOdiAlarmItem.Image = null;
            this.m_loTcmOdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmOdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmOdiAlarmItem.InheritFont = true;
            this.m_loTcmOdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmOdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmOdiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem4});
            this.m_loTcmOdiAlarmItem.Text = "ODI-V";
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
            // m_loTcmTimAlarmItem
            // 
            this.m_loTcmTimAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmTimAlarmItem.Enabled = true;
            this.m_loTcmTimAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmTimAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmTimAlarmItem.HistoryOn = false;
            this.m_loTcmTimAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmTimAlarmItem.Image = null;
            this.m_loTcmTimAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmTimAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmTimAlarmItem.InheritFont = true;
            this.m_loTcmTimAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmTimAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmTimAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem5});
            this.m_loTcmTimAlarmItem.Text = "TC-TIM-V";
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
            // m_loTcmRdiAlarmItem
            // 
            this.m_loTcmRdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_loTcmRdiAlarmItem.Enabled = true;
            this.m_loTcmRdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_loTcmRdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_loTcmRdiAlarmItem.HistoryOn = false;
            this.m_loTcmRdiAlarmItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_loTcmRdiAlarmItem.Image = null;
            this.m_loTcmRdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_loTcmRdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_loTcmRdiAlarmItem.InheritFont = true;
            this.m_loTcmRdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_loTcmRdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_loTcmRdiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem6});
            this.m_loTcmRdiAlarmItem.Text = "TC-RDI-V";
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
            // LopTcmAlarmsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lstAlarmTcmLo);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Name = "LopTcmAlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size(158, 141);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarms;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblAlarmsSeconds;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmTcmLo;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmUneqAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmLtcAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmIAisAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmOdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmTimAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_loTcmRdiAlarmItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6;
    }
}
