/*
 * Shows four alarm rows (AIS, RDI, Idle, OOF) in two side-by-side alarm list views under an
 * "Alarms" heading and two "Seconds" labels. The constructor builds the controls and then swaps
 * the designer's fixed captions for localized strings. When the framework calls
 * OnWrapControlsInViewItems, each row is wrapped in an appendage view item from the given factory
 * and exposed through the IDS3AlarmsView properties. OnUnwrapControlsFromViewItems sets those
 * properties back to null.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DS3AlarmsDetailedDisplay2AppControl : ApplicationControl, IDS3AlarmsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The four rows are created in InitializeComponent. The left list holds AIS and OOF, and
        /// the right list holds Idle and RDI, which is not the order the fields are declared in.
        /// </summary>
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_rdiAlarmItem;
        private XAlarmListViewItem m_idleAlarmItem;
        private XAlarmListViewItem m_oofAlarmItem;
        private XAlarmListView m_lstAlarm1Ds3;
        private XAlarmListView m_lstAlarm2Ds3;
        private XTransparentLabel m_lblAlarmsSeconds1;
        private XTransparentLabel m_lblAlarmsSeconds2;
        private XTransparentLabel m_lblAlarms;

        public DS3AlarmsDetailedDisplay2AppControl()
        {
            // InitializeComponent must run first, because LoadStrings writes to controls it
            // creates; swapping the two calls would dereference null fields.
            InitializeComponent();
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each row gets its own wrapper. The four properties below stay null until this runs,
            // so callers must not read them earlier.
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_rdiAlarmItem);
            IdleAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_idleAlarmItem);
            OofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_oofAlarmItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // After unwrapping, the properties read as null again, matching their state before the
            // first wrap.
            AisAlarmViewItem = null;
            RdiAlarmViewItem = null;
            IdleAlarmViewItem = null;
            OofAlarmViewItem = null;
        }

        private void LoadStrings()
        {
            m_lblAlarms.Text = LanguageResources.Alarms;
            // Both seconds labels share one resource string, so they always show the same text.
            m_lblAlarmsSeconds1.Text = LanguageResources.Seconds;
            m_lblAlarmsSeconds2.Text = LanguageResources.Seconds;
            m_aisAlarmItem.Text = LanguageResources.AlarmAis;
            m_rdiAlarmItem.Text = LanguageResources.Ds3AlarmRdi;
            m_idleAlarmItem.Text = LanguageResources.Ds3AlarmIdle;
            m_oofAlarmItem.Text = LanguageResources.AlarmOof;
        }

        public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem RdiAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem IdleAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem OofAlarmViewItem { get; private set; }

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

        /// <summary>
        /// Sets only the width. The left list uses 65 and 70, and the right list uses 56 and 68.
        /// </summary>
        private static XAlarmListViewColumn CreateColumn(int width)
        {
            XAlarmListViewColumn column = new XAlarmListViewColumn();
            column.Width = width;
            return column;
        }

        private static XAlarmListViewSubItem CreateSubItem()
        {
            // A new sub-item is built on each call, so no row shares a sub-item instance with
            // another. Each one starts disabled with no text.
            XAlarmListViewSubItem subItem = new XAlarmListViewSubItem();
            subItem.Enabled = false;
            subItem.Font = new System.Drawing.Font("Tahoma", 9F);
            subItem.Image = null;
            subItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            subItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            subItem.InheritFont = true;
            subItem.StringAlignment = System.Drawing.StringAlignment.Near;
            subItem.Text = null;
            return subItem;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lstAlarm1Ds3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_rdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lstAlarm2Ds3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_idleAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_oofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lblAlarmsSeconds1 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarmsSeconds2 = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarm1Ds3
            // 
            this.m_lstAlarm1Ds3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarm1Ds3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarm1Ds3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarm1Ds3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarm1Ds3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarm1Ds3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_lstAlarm1Ds3.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            CreateColumn(65),
            CreateColumn(70)});
            this.m_lstAlarm1Ds3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarm1Ds3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarm1Ds3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarm1Ds3.HistoryIndicatorPresent = true;
            this.m_lstAlarm1Ds3.HistoryIndicatorWidth = 14;
            this.m_lstAlarm1Ds3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarm1Ds3.ItemHeight = 20;
            this.m_lstAlarm1Ds3.AutoSize = false;
            this.m_lstAlarm1Ds3.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            // 
            // m_aisAlarmItem
            // 
            this.m_aisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_aisAlarmItem.Enabled = true;
            this.m_aisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_aisAlarmItem.HistoryIndicatorPresent = true;
            this.m_aisAlarmItem.HistoryOn = false;
            this.m_aisAlarmItem.Image = null;
            this.m_aisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_aisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_aisAlarmItem.InheritFont = true;
            this.m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_aisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_aisAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            CreateSubItem(),
            CreateSubItem(),
            CreateSubItem()});
            this.m_aisAlarmItem.Text = "AIS";
            // 
            // m_rdiAlarmItem
            // 
            this.m_rdiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_rdiAlarmItem.Enabled = true;
            this.m_rdiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_rdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_rdiAlarmItem.HistoryOn = false;
            this.m_rdiAlarmItem.Image = null;
            this.m_rdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_rdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_rdiAlarmItem.InheritFont = true;
            this.m_rdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_rdiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_rdiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            CreateSubItem(),
            CreateSubItem(),
            CreateSubItem()});
            this.m_rdiAlarmItem.Text = "RDI";
            // 
            // m_lstAlarm1Ds3
            // 
            this.m_lstAlarm1Ds3.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_aisAlarmItem,
            this.m_oofAlarmItem});
            this.m_lstAlarm1Ds3.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarm1Ds3.Name = "m_lstAlarm1Ds3";
            this.m_lstAlarm1Ds3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarm1Ds3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarm1Ds3.Size = new System.Drawing.Size(147, 42);
            this.m_lstAlarm1Ds3.TabIndex = 312;
            this.m_lstAlarm1Ds3.TabStop = false;
            this.m_lstAlarm1Ds3.Text = "m_lstAlarm1Ds3";
            // 
            // m_lstAlarm2Ds3
            // 
            this.m_lstAlarm2Ds3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarm2Ds3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarm2Ds3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarm2Ds3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarm2Ds3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarm2Ds3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_lstAlarm2Ds3.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            CreateColumn(56),
            CreateColumn(68)});
            this.m_lstAlarm2Ds3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarm2Ds3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarm2Ds3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarm2Ds3.HistoryIndicatorPresent = true;
            this.m_lstAlarm2Ds3.HistoryIndicatorWidth = 14;
            this.m_lstAlarm2Ds3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarm2Ds3.ItemHeight = 20;
            this.m_lstAlarm2Ds3.AutoSize = false;
            this.m_lstAlarm2Ds3.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            // 
            // m_idleAlarmItem
            // 
            this.m_idleAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_idleAlarmItem.Enabled = true;
            this.m_idleAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_idleAlarmItem.HistoryIndicatorPresent = true;
            this.m_idleAlarmItem.HistoryOn = false;
            this.m_idleAlarmItem.Image = null;
            this.m_idleAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_idleAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_idleAlarmItem.InheritFont = true;
            this.m_idleAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_idleAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_idleAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            CreateSubItem(),
            CreateSubItem(),
            CreateSubItem()});
            this.m_idleAlarmItem.Text = "Idle";
            // 
            // m_oofAlarmItem
            // 
            this.m_oofAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_oofAlarmItem.Enabled = true;
            this.m_oofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_oofAlarmItem.HistoryIndicatorPresent = true;
            this.m_oofAlarmItem.HistoryOn = false;
            this.m_oofAlarmItem.Image = null;
            this.m_oofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_oofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_oofAlarmItem.InheritFont = true;
            this.m_oofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_oofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_oofAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            CreateSubItem(),
            CreateSubItem(),
            CreateSubItem()});
            this.m_oofAlarmItem.Text = "OOF";
            // 
            // m_lstAlarm2Ds3
            // 
            this.m_lstAlarm2Ds3.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_idleAlarmItem,
            this.m_rdiAlarmItem});
            this.m_lstAlarm2Ds3.Location = new System.Drawing.Point(148, 20);
            this.m_lstAlarm2Ds3.Name = "m_lstAlarm2Ds3";
            this.m_lstAlarm2Ds3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarm2Ds3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarm2Ds3.Size = new System.Drawing.Size(147, 42);
            this.m_lstAlarm2Ds3.TabIndex = 312;
            this.m_lstAlarm2Ds3.TabStop = false;
            this.m_lstAlarm2Ds3.Text = "m_lstAlarm2Ds3";
            // 
            // m_lblAlarmsSeconds1
            // 
            this.m_lblAlarmsSeconds1.AutoSize = true;
            this.m_lblAlarmsSeconds1.AvsRegistrationName = "m_lblAlarmsSeconds1";
            this.m_lblAlarmsSeconds1.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAlarmsSeconds1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds1.Location = new System.Drawing.Point(84, 1);
            this.m_lblAlarmsSeconds1.Name = "m_lblAlarmsSeconds1";
            this.m_lblAlarmsSeconds1.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds1.TabIndex = 319;
            this.m_lblAlarmsSeconds1.Text = "Seconds";
            // 
            // m_lblAlarmsSeconds2
            // 
            this.m_lblAlarmsSeconds2.AutoSize = true;
            this.m_lblAlarmsSeconds2.AvsRegistrationName = "m_lblAlarmsSeconds2";
            this.m_lblAlarmsSeconds2.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAlarmsSeconds2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblAlarmsSeconds2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarmsSeconds2.Location = new System.Drawing.Point(230, 1);
            this.m_lblAlarmsSeconds2.Name = "m_lblAlarmsSeconds2";
            this.m_lblAlarmsSeconds2.Size = new System.Drawing.Size(53, 14);
            this.m_lblAlarmsSeconds2.TabIndex = 319;
            this.m_lblAlarmsSeconds2.Text = "Seconds";
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.Transparent;
            this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAlarms.Location = new System.Drawing.Point(1, 1);
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size(48, 14);
            this.m_lblAlarms.TabIndex = 313;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // DS3AlarmsDetailedDisplay2AppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Name = "DS3AlarmsDetailedDisplay2AppControl";
            this.Size = new System.Drawing.Size(295, 62);
            this.Controls.Add(this.m_lblAlarms);
            this.Controls.Add(this.m_lblAlarmsSeconds1);
            this.Controls.Add(this.m_lblAlarmsSeconds2);
            this.Controls.Add(this.m_lstAlarm1Ds3);
            this.Controls.Add(this.m_lstAlarm2Ds3);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
