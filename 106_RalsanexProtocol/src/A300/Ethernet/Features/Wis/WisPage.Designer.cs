namespace Ralsanex.Protocol.A300.Ethernet.Features.Wis
{
    partial class WisPage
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_contErrorCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_errorListView = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            m_contAlarmSecond = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_chkEnableDisable = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            m_alarmListView = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            m_lblAlarms = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblErrors = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.SuspendLayout();
            // 
            // m_contErrorCount
            // 
            this.m_contErrorCount.AvsRegistrationName = null;
            this.m_contErrorCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_contErrorCount.ControlIDString = "ErrorCount";
            this.m_contErrorCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_contErrorCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_contErrorCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_contErrorCount.Location = new System.Drawing.Point(439, 20);
            this.m_contErrorCount.Name = "m_contErrorCount";
            this.m_contErrorCount.Size = new System.Drawing.Size(140, 22);
            this.m_contErrorCount.TabIndex = 202;
            this.m_contErrorCount.Text = "Count";
            this.m_contErrorCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_errorListView
            // 
            this.m_errorListView.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_errorListView.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_errorListView.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_errorListView.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_errorListView.BackColor = System.Drawing.Color.Transparent;
            this.m_errorListView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            xAlarmListViewColumn1.Width = 100;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            xAlarmListViewColumn2.Width = 75;
            this.m_errorListView.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            this.m_errorListView.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_errorListView.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_errorListView.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_errorListView.HistoryIndicatorPresent = true;
            this.m_errorListView.HistoryIndicatorWidth = 16;
            this.m_errorListView.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_errorListView.ItemHeight = 22;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem1 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem1.Enabled = true;
            alarmListViewItem1.HistoryIndicatorPresent = true;
            alarmListViewItem1.HistoryOn = true;
            alarmListViewItem1.InheritFont = true;
            alarmListViewItem1.InheritHistoryIndicatorPresence = true;
            alarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem1.Text = null;
            alarmListViewItem1.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1});
            alarmListViewItem1.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem2 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem2.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem2.Enabled = true;
            alarmListViewItem2.HistoryIndicatorPresent = true;
            alarmListViewItem2.HistoryOn = true;
            alarmListViewItem2.InheritFont = true;
            alarmListViewItem2.InheritHistoryIndicatorPresence = true;
            alarmListViewItem2.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem2.Text = null;
            alarmListViewItem2.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem2});
            alarmListViewItem2.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem3 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem3.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem3.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem3.Enabled = true;
            alarmListViewItem3.HistoryIndicatorPresent = true;
            alarmListViewItem3.HistoryOn = true;
            alarmListViewItem3.InheritFont = true;
            alarmListViewItem3.InheritHistoryIndicatorPresence = true;
            alarmListViewItem3.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem3.Text = null;
            alarmListViewItem3.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem3});
            alarmListViewItem3.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem4 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem4.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem4.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem4.Enabled = true;
            alarmListViewItem4.HistoryIndicatorPresent = true;
            alarmListViewItem4.HistoryOn = true;
            alarmListViewItem4.InheritFont = true;
            alarmListViewItem4.InheritHistoryIndicatorPresence = true;
            alarmListViewItem4.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem4.Text = null;
            alarmListViewItem4.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4});
            alarmListViewItem4.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem5 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem5.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem5.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem5.Enabled = true;
            alarmListViewItem5.HistoryIndicatorPresent = true;
            alarmListViewItem5.HistoryOn = true;
            alarmListViewItem5.InheritFont = true;
            alarmListViewItem5.InheritHistoryIndicatorPresence = true;
            alarmListViewItem5.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem5.Text = null;
            alarmListViewItem5.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem5});
            alarmListViewItem5.Text = null;
            this.m_errorListView.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem1,
            alarmListViewItem2,
            alarmListViewItem3,
            alarmListViewItem4,
            alarmListViewItem5});
            this.m_errorListView.Location = new System.Drawing.Point(306, 46);
            this.m_errorListView.Name = "m_errorListView";
            this.m_errorListView.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_errorListView.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_errorListView.Size = new System.Drawing.Size(273, 114);
            this.m_errorListView.TabIndex = 201;
            this.m_errorListView.Text = "xAlarmListView2";
            // 
            // m_contAlarmSecond
            // 
            this.m_contAlarmSecond.AvsRegistrationName = null;
            this.m_contAlarmSecond.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_contAlarmSecond.ControlIDString = "AlarmSecond";
            this.m_contAlarmSecond.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_contAlarmSecond.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_contAlarmSecond.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_contAlarmSecond.Location = new System.Drawing.Point(138, 20);
            this.m_contAlarmSecond.Name = "m_contAlarmSecond";
            this.m_contAlarmSecond.Size = new System.Drawing.Size(132, 22);
            this.m_contAlarmSecond.TabIndex = 205;
            this.m_contAlarmSecond.Text = "Seconds";
            this.m_contAlarmSecond.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_chkEnableDisable
            // 
            this.m_chkEnableDisable.AvsRegistrationName = null;
            this.m_chkEnableDisable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkEnableDisable.ControlIDString = "CheckBoxEnableDisable";
            this.m_chkEnableDisable.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkEnableDisable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkEnableDisable.Label = null;
            this.m_chkEnableDisable.Location = new System.Drawing.Point(8, 330);
            this.m_chkEnableDisable.Name = "m_chkEnableDisable";
            this.m_chkEnableDisable.PaintSelection = false;
            this.m_chkEnableDisable.Size = new System.Drawing.Size(160, 21);
            this.m_chkEnableDisable.TabIndex = 204;
            this.m_chkEnableDisable.Text = "PLM-P/UNEQ-P";
            this.m_chkEnableDisable.UseVisualStyleBackColor = true;
            this.m_chkEnableDisable.Click += new System.EventHandler(this.m_chkEnableDisable_Click);
            // 
            // m_alarmListView
            // 
            this.m_alarmListView.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_alarmListView.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_alarmListView.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_alarmListView.AlarmOnForeColor = System.Drawing.Color.White;
            this.m_alarmListView.BackColor = System.Drawing.Color.Transparent;
            this.m_alarmListView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            xAlarmListViewColumn3.Width = 100;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            xAlarmListViewColumn4.Width = 75;
            this.m_alarmListView.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_alarmListView.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_alarmListView.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_alarmListView.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_alarmListView.HistoryIndicatorPresent = true;
            this.m_alarmListView.HistoryIndicatorWidth = 16;
            this.m_alarmListView.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_alarmListView.ItemHeight = 22;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem6 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem6.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem6.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem6.Enabled = true;
            alarmListViewItem6.HistoryIndicatorPresent = true;
            alarmListViewItem6.HistoryOn = true;
            alarmListViewItem6.InheritFont = true;
            alarmListViewItem6.InheritHistoryIndicatorPresence = true;
            alarmListViewItem6.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem6.Text = null;
            alarmListViewItem6.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem6});
            alarmListViewItem6.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem7 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem7.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem7.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem7.Enabled = true;
            alarmListViewItem7.HistoryIndicatorPresent = true;
            alarmListViewItem7.HistoryOn = true;
            alarmListViewItem7.InheritFont = true;
            alarmListViewItem7.InheritHistoryIndicatorPresence = true;
            alarmListViewItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem7.Text = null;
            alarmListViewItem7.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7});
            alarmListViewItem7.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem8 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem8.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem8.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem8.Enabled = true;
            alarmListViewItem8.HistoryIndicatorPresent = true;
            alarmListViewItem8.HistoryOn = true;
            alarmListViewItem8.InheritFont = true;
            alarmListViewItem8.InheritHistoryIndicatorPresence = true;
            alarmListViewItem8.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem8.Text = null;
            alarmListViewItem8.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem8});
            alarmListViewItem8.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem9 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem9.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem9.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem9.Enabled = true;
            alarmListViewItem9.HistoryIndicatorPresent = true;
            alarmListViewItem9.HistoryOn = true;
            alarmListViewItem9.InheritFont = true;
            alarmListViewItem9.InheritHistoryIndicatorPresence = true;
            alarmListViewItem9.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem9.Text = null;
            alarmListViewItem9.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem9});
            alarmListViewItem9.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem10 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem10.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem10.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem10.Enabled = true;
            alarmListViewItem10.HistoryIndicatorPresent = true;
            alarmListViewItem10.HistoryOn = true;
            alarmListViewItem10.InheritFont = true;
            alarmListViewItem10.InheritHistoryIndicatorPresence = true;
            alarmListViewItem10.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem10.Text = null;
            alarmListViewItem10.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem10});
            alarmListViewItem10.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem11 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem11.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem11.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem11.Enabled = true;
            alarmListViewItem11.HistoryIndicatorPresent = true;
            alarmListViewItem11.HistoryOn = true;
            alarmListViewItem11.InheritFont = true;
            alarmListViewItem11.InheritHistoryIndicatorPresence = true;
            alarmListViewItem11.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem11.Text = null;
            alarmListViewItem11.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem11});
            alarmListViewItem11.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem12 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem12.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem12.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem12.Enabled = true;
            alarmListViewItem12.HistoryIndicatorPresent = true;
            alarmListViewItem12.HistoryOn = true;
            alarmListViewItem12.InheritFont = true;
            alarmListViewItem12.InheritHistoryIndicatorPresence = true;
            alarmListViewItem12.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem12.Enabled = false;
            xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem12.InheritFont = true;
            xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem12.Text = null;
            alarmListViewItem12.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem12});
            alarmListViewItem12.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem13 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem13.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem13.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem13.Enabled = true;
            alarmListViewItem13.HistoryIndicatorPresent = true;
            alarmListViewItem13.HistoryOn = true;
            alarmListViewItem13.InheritFont = true;
            alarmListViewItem13.InheritHistoryIndicatorPresence = true;
            alarmListViewItem13.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem13 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem13.Enabled = false;
            xAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem13.InheritFont = true;
            xAlarmListViewSubItem13.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem13.Text = null;
            alarmListViewItem13.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem13});
            alarmListViewItem13.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem14 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem14.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem14.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem14.Enabled = true;
            alarmListViewItem14.HistoryIndicatorPresent = true;
            alarmListViewItem14.HistoryOn = true;
            alarmListViewItem14.InheritFont = true;
            alarmListViewItem14.InheritHistoryIndicatorPresence = true;
            alarmListViewItem14.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem14 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem14.Enabled = false;
            xAlarmListViewSubItem14.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem14.InheritFont = true;
            xAlarmListViewSubItem14.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem14.Text = null;
            alarmListViewItem14.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem14});
            alarmListViewItem14.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem15 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem15.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem15.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem15.Enabled = true;
            alarmListViewItem15.HistoryIndicatorPresent = true;
            alarmListViewItem15.HistoryOn = true;
            alarmListViewItem15.InheritFont = true;
            alarmListViewItem15.InheritHistoryIndicatorPresence = true;
            alarmListViewItem15.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem15 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem15.Enabled = false;
            xAlarmListViewSubItem15.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem15.InheritFont = true;
            xAlarmListViewSubItem15.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem15.Text = null;
            alarmListViewItem15.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem15});
            alarmListViewItem15.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem16 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem16.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem16.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem16.Enabled = true;
            alarmListViewItem16.HistoryIndicatorPresent = true;
            alarmListViewItem16.HistoryOn = true;
            alarmListViewItem16.InheritFont = true;
            alarmListViewItem16.InheritHistoryIndicatorPresence = true;
            alarmListViewItem16.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem16 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem16.Enabled = false;
            xAlarmListViewSubItem16.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem16.InheritFont = true;
            xAlarmListViewSubItem16.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem16.Text = null;
            alarmListViewItem16.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem16});
            alarmListViewItem16.Text = null;
            Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem17 = new Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            alarmListViewItem17.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem17.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            alarmListViewItem17.Enabled = true;
            alarmListViewItem17.HistoryIndicatorPresent = true;
            alarmListViewItem17.HistoryOn = true;
            alarmListViewItem17.InheritFont = true;
            alarmListViewItem17.InheritHistoryIndicatorPresence = true;
            alarmListViewItem17.StringAlignment = System.Drawing.StringAlignment.Near;
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem17 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            xAlarmListViewSubItem17.Enabled = false;
            xAlarmListViewSubItem17.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem17.InheritFont = true;
            xAlarmListViewSubItem17.StringAlignment = System.Drawing.StringAlignment.Center;
            xAlarmListViewSubItem17.Text = null;
            alarmListViewItem17.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem17});
            alarmListViewItem17.Text = null;
            this.m_alarmListView.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem6,
            alarmListViewItem7,
            alarmListViewItem8,
            alarmListViewItem9,
            alarmListViewItem10,
            alarmListViewItem11,
            alarmListViewItem12,
            alarmListViewItem13,
            alarmListViewItem14,
            alarmListViewItem15,
            alarmListViewItem16,
            alarmListViewItem17});
            this.m_alarmListView.Location = new System.Drawing.Point(8, 46);
            this.m_alarmListView.Name = "m_alarmListView";
            this.m_alarmListView.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_alarmListView.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_alarmListView.Size = new System.Drawing.Size(262, 268);
            this.m_alarmListView.TabIndex = 200;
            this.m_alarmListView.Text = "xAlarmListView2";
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AvsRegistrationName = null;
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAlarms.ControlIDString = "AlarmsLabel";
            this.m_lblAlarms.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(27, 21);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(94, 22);
            this.m_lblAlarms.TabIndex = 206;
            this.m_lblAlarms.Text = "Alarms";
            this.m_lblAlarms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AvsRegistrationName = null;
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrors.ControlIDString = "ErrorsLabel";
            this.m_lblErrors.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrors.Location = new System.Drawing.Point(324, 21);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(99, 22);
            this.m_lblErrors.TabIndex = 207;
            this.m_lblErrors.Text = "Errors";
            this.m_lblErrors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WisPage
            // 
            this.Controls.Add(this.m_lblErrors);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_contAlarmSecond);
            this.Controls.Add(this.m_contErrorCount);
            this.Controls.Add(this.m_chkEnableDisable);
            this.Controls.Add(this.m_errorListView);
            this.Controls.Add(this.m_alarmListView);
            this.Name = "WisPage";
            this.Size = new System.Drawing.Size(616, 365);
            this.ResumeLayout(false);
        }

        #endregion

        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_contErrorCount;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_errorListView;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_contAlarmSecond;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkEnableDisable;
        private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmListView;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblAlarms;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblErrors;

    }
}
