namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E3E2AlarmsErrorsZoomInBoxAppControl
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
            this.m_e3LofAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_e3AisAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_e3RaiAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_e3FasErrorViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_e2LofAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_e2AisAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_e2RaiAlarmViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            this.m_e2FasErrorViewItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_zbE3E2 = new Ralsanex.Protocol.Application.UI.ZoomInBox();
            this.m_lblE3 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lstE3Alarm = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lstE3Error = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lstE2Alarm = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lstE2Error = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblE2 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_zbE3E2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_zbE3E2
            // 
            this.m_zbE3E2.Action = null;
            this.m_zbE3E2.Controls.Add(this.m_lstE2Alarm);
            this.m_zbE3E2.Controls.Add(this.m_lstE2Error);
            this.m_zbE3E2.Controls.Add(this.m_lblE2);
            this.m_zbE3E2.Controls.Add(this.m_lstE3Alarm);
            this.m_zbE3E2.Controls.Add(this.m_lstE3Error);
            this.m_zbE3E2.Controls.Add(this.m_lblE3);
            this.m_zbE3E2.ForeColor = System.Drawing.Color.White;
            this.m_zbE3E2.Location = new System.Drawing.Point(0,0);
            this.m_zbE3E2.Margin = new System.Windows.Forms.Padding(0);
            this.m_zbE3E2.Name = "m_zbE3E2";
            this.m_zbE3E2.PaintSelection = false;
            this.m_zbE3E2.AutoSize = false;
            this.m_zbE3E2.Size = new System.Drawing.Size(205,149);
            this.m_zbE3E2.TabIndex = 48;
            // 
            // m_lblE3
            // 
            this.m_lblE3.AutoSize = true;
            this.m_lblE3.AvsRegistrationName = "m_lblE3";
            this.m_lblE3.BackColor = System.Drawing.Color.FromArgb(0, 180, 206, 231);
            this.m_lblE3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblE3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblE3.Location = new System.Drawing.Point(9, 30);
            this.m_lblE3.Name = "m_lblE3";
            this.m_lblE3.Size = new System.Drawing.Size(22, 14);
            this.m_lblE3.TabIndex = 16;
            this.m_lblE3.Text = "E3";
            // 
            // m_lstE3Alarm
            // 
            this.m_lstE3Alarm.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstE3Alarm.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE3Alarm.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstE3Alarm.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstE3Alarm.BackColor = System.Drawing.Color.Transparent;
            this.m_lstE3Alarm.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 70;
            this.m_lstE3Alarm.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_lstE3Alarm.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstE3Alarm.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstE3Alarm.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstE3Alarm.HistoryIndicatorPresent = true;
            this.m_lstE3Alarm.HistoryIndicatorWidth = 14;
            this.m_lstE3Alarm.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstE3Alarm.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstE3Alarm.ItemHeight = 20;
            this.m_lstE3Alarm.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_e3AisAlarmViewItem,
            this.m_e3LofAlarmViewItem,
            this.m_e3RaiAlarmViewItem});
            this.m_lstE3Alarm.Location = new System.Drawing.Point(9, 47);
            this.m_lstE3Alarm.Name = "m_lstE3Alarm";
            this.m_lstE3Alarm.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstE3Alarm.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE3Alarm.Size = new System.Drawing.Size(85, 63);
            this.m_lstE3Alarm.AutoSize = false;
            this.m_lstE3Alarm.TabIndex = 317;
            this.m_lstE3Alarm.TabStop = false;
            this.m_lstE3Alarm.Text = "m_lstE3Alarm";
            // 
            // m_e3LofAlarmViewItem
            // 
            this.m_e3LofAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e3LofAlarmViewItem.Enabled = true;
            this.m_e3LofAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e3LofAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_e3LofAlarmViewItem.HistoryOn = false;
            this.m_e3LofAlarmViewItem.Image = null;
            this.m_e3LofAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_e3LofAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e3LofAlarmViewItem.InheritFont = true;
            this.m_e3LofAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e3LofAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_e3LofAlarmViewItem.Text = "LOF";
            // 
            // m_e3AisAlarmViewItem
            // 
            this.m_e3AisAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e3AisAlarmViewItem.Enabled = true;
            this.m_e3AisAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e3AisAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_e3AisAlarmViewItem.HistoryOn = false;
            this.m_e3AisAlarmViewItem.Image = null;
            this.m_e3AisAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_e3AisAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e3AisAlarmViewItem.InheritFont = true;
            this.m_e3AisAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e3AisAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_e3AisAlarmViewItem.Text = "AIS";
            // 
            // m_e3RaiAlarmViewItem
            // 
            this.m_e3RaiAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e3RaiAlarmViewItem.Enabled = true;
            this.m_e3RaiAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e3RaiAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_e3RaiAlarmViewItem.HistoryOn = false;
            this.m_e3RaiAlarmViewItem.Image = null;
            this.m_e3RaiAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_e3RaiAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e3RaiAlarmViewItem.InheritFont = true;
            this.m_e3RaiAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e3RaiAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_e3RaiAlarmViewItem.Text = "RAI";
            // 
            // m_lstE3Error
            // 
            this.m_lstE3Error.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstE3Error.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE3Error.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstE3Error.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstE3Error.BackColor = System.Drawing.Color.Transparent;
            this.m_lstE3Error.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn2.Width = 70;
            this.m_lstE3Error.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn2});
            this.m_lstE3Error.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstE3Error.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstE3Error.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstE3Error.HistoryIndicatorPresent = true;
            this.m_lstE3Error.HistoryIndicatorWidth = 14;
            this.m_lstE3Error.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstE3Error.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstE3Error.ItemHeight = 20;
            this.m_lstE3Error.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_e3FasErrorViewItem});
            this.m_lstE3Error.Location = new System.Drawing.Point(9, 120);
            this.m_lstE3Error.Name = "m_lstE3Error";
            this.m_lstE3Error.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstE3Error.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE3Error.Size = new System.Drawing.Size(85, 23);
            this.m_lstE3Error.AutoSize = false;
            this.m_lstE3Error.TabIndex = 318;
            this.m_lstE3Error.TabStop = false;
            this.m_lstE3Error.Text = "m_lstE3Error";
            // 
            // m_e3FasErrorViewItem
            // 
            this.m_e3FasErrorViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e3FasErrorViewItem.Enabled = true;
            this.m_e3FasErrorViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e3FasErrorViewItem.HistoryIndicatorPresent = true;
            this.m_e3FasErrorViewItem.HistoryOn = false;
            this.m_e3FasErrorViewItem.Image = null;
            this.m_e3FasErrorViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_e3FasErrorViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e3FasErrorViewItem.InheritFont = true;
            this.m_e3FasErrorViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e3FasErrorViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.Image = null;
            xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Text = null;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.Image = null;
            xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem2.Text = null;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.Image = null;
            xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem3.Text = null;
            this.m_e3FasErrorViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
            this.m_e3FasErrorViewItem.Text = "FAS";
            // 
            // m_lstE2Alarm
            // 
            this.m_lstE2Alarm.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstE2Alarm.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE2Alarm.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstE2Alarm.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstE2Alarm.BackColor = System.Drawing.Color.Transparent;
            this.m_lstE2Alarm.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn3.Width = 70;
            this.m_lstE2Alarm.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn3});
            this.m_lstE2Alarm.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstE2Alarm.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstE2Alarm.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstE2Alarm.HistoryIndicatorPresent = true;
            this.m_lstE2Alarm.HistoryIndicatorWidth = 14;
            this.m_lstE2Alarm.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstE2Alarm.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstE2Alarm.ItemHeight = 20;
            this.m_lstE2Alarm.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_e2AisAlarmViewItem,
            this.m_e2LofAlarmViewItem,
            this.m_e2RaiAlarmViewItem});
            this.m_lstE2Alarm.Location = new System.Drawing.Point(111, 47);
            this.m_lstE2Alarm.Name = "m_lstE2Alarm";
            this.m_lstE2Alarm.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstE2Alarm.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE2Alarm.Size = new System.Drawing.Size(85, 63);
            this.m_lstE2Alarm.AutoSize = false;
            this.m_lstE2Alarm.TabIndex = 320;
            this.m_lstE2Alarm.TabStop = false;
            this.m_lstE2Alarm.Text = "m_lstE2Alarm";
            // 
            // m_e2LofAlarmViewItem
            // 
            this.m_e2LofAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e2LofAlarmViewItem.Enabled = true;
            this.m_e2LofAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e2LofAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_e2LofAlarmViewItem.HistoryOn = false;
            this.m_e2LofAlarmViewItem.Image = null;
            this.m_e2LofAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_e2LofAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e2LofAlarmViewItem.InheritFont = true;
            this.m_e2LofAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e2LofAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_e2LofAlarmViewItem.Text = "LOF";
            // 
            // m_e2AisAlarmViewItem
            // 
            this.m_e2AisAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e2AisAlarmViewItem.Enabled = true;
            this.m_e2AisAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e2AisAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_e2AisAlarmViewItem.HistoryOn = false;
            this.m_e2AisAlarmViewItem.Image = null;
            this.m_e2AisAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_e2AisAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e2AisAlarmViewItem.InheritFont = true;
            this.m_e2AisAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e2AisAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_e2AisAlarmViewItem.Text = "AIS";
            // 
            // m_e2RaiAlarmViewItem
            // 
            this.m_e2RaiAlarmViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e2RaiAlarmViewItem.Enabled = true;
            this.m_e2RaiAlarmViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e2RaiAlarmViewItem.HistoryIndicatorPresent = true;
            this.m_e2RaiAlarmViewItem.HistoryOn = false;
            this.m_e2RaiAlarmViewItem.Image = null;
            this.m_e2RaiAlarmViewItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_e2RaiAlarmViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e2RaiAlarmViewItem.InheritFont = true;
            this.m_e2RaiAlarmViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e2RaiAlarmViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_e2RaiAlarmViewItem.Text = "RAI";
            // 
            // m_lstE2Error
            // 
            this.m_lstE2Error.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_lstE2Error.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE2Error.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_lstE2Error.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_lstE2Error.BackColor = System.Drawing.Color.Transparent;
            this.m_lstE2Error.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn4.Width = 70;
            this.m_lstE2Error.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn4});
            this.m_lstE2Error.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_lstE2Error.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstE2Error.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstE2Error.HistoryIndicatorPresent = true;
            this.m_lstE2Error.HistoryIndicatorWidth = 14;
            this.m_lstE2Error.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstE2Error.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstE2Error.ItemHeight = 20;
            this.m_lstE2Error.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_e2FasErrorViewItem});
            this.m_lstE2Error.Location = new System.Drawing.Point(111, 120);
            this.m_lstE2Error.Name = "m_lstE2Error";
            this.m_lstE2Error.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_lstE2Error.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstE2Error.Size = new System.Drawing.Size(85, 23);
            this.m_lstE2Error.AutoSize = false;
            this.m_lstE2Error.TabIndex = 321;
            this.m_lstE2Error.TabStop = false;
            this.m_lstE2Error.Text = "m_lstE2Error";
            // 
            // m_e2FasErrorViewItem
            // 
            this.m_e2FasErrorViewItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_e2FasErrorViewItem.Enabled = true;
            this.m_e2FasErrorViewItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_e2FasErrorViewItem.HistoryIndicatorPresent = true;
            this.m_e2FasErrorViewItem.HistoryOn = false;
            this.m_e2FasErrorViewItem.Image = null;
            this.m_e2FasErrorViewItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_e2FasErrorViewItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_e2FasErrorViewItem.InheritFont = true;
            this.m_e2FasErrorViewItem.InheritHistoryIndicatorPresence = true;
            this.m_e2FasErrorViewItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            this.m_e2FasErrorViewItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4,
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
            this.m_e2FasErrorViewItem.Text = "FAS";
            // 
            // m_lblE2
            // 
            this.m_lblE2.AutoSize = true;
            this.m_lblE2.AvsRegistrationName = "m_lblE2";
            this.m_lblE2.BackColor = System.Drawing.Color.FromArgb(0, 180, 206, 231);
            this.m_lblE2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblE2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblE2.Location = new System.Drawing.Point(111, 30);
            this.m_lblE2.Name = "m_lblE2";
            this.m_lblE2.Size = new System.Drawing.Size(22, 14);
            this.m_lblE2.TabIndex = 319;
            this.m_lblE2.Text = "E2";
            // 
            // E3E2AlarmsErrorsZoomInBoxAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_zbE3E2);
            this.Name = "E3E2AlarmsErrorsZoomInBoxAppControl";
            this.Size = new System.Drawing.Size(205, 149);
            this.AutoSize = false;
            this.Visible = true;
            this.m_zbE3E2.ResumeLayout(false);
            this.m_zbE3E2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e3LofAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e3AisAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e3RaiAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e3FasErrorViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e2LofAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e2AisAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e2RaiAlarmViewItem;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_e2FasErrorViewItem;
        private Ralsanex.Protocol.Application.UI.ZoomInBox m_zbE3E2;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblE3;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstE3Alarm;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstE3Error;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstE2Alarm;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstE2Error;
        private Ralsanex.Protocol.Application.UI.XTransparentLabel m_lblE2;
    }
}
