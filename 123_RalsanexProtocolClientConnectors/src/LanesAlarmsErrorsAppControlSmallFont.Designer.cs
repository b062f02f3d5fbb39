using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Connectors
{
    partial class LanesAlarmsErrorsAppControlSmallFont
    {
        ///<summary>
        /// Required designer variable.
        ///</summary>
        #region Codegen

        private System.ComponentModel.IContainer components = null;
        private XAlarmListViewSubItem m_almSubItemLOCsecond;
        private XAlarmListView m_lstAlarmInterface;
        private XAlarmListViewItem m_almlos;
        private XAlarmListViewSubItem m_almSubItemLOS;
        private XAlarmListViewItem m_almFrequency;
        private XAlarmListViewSubItem m_almSubItemFrequency;
        private XAlarmListViewItem m_almloc;
        private XTransparentLabel m_lblAlarmsSeconds;
        private XTransparentLabel m_lblAlarms;

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn2 = new XAlarmListViewColumn();
            m_almSubItemLOCsecond = new XAlarmListViewSubItem();
            m_lstAlarmInterface = new XAlarmListView();
            m_almlos = new XAlarmListViewItem();
            m_almSubItemLOS = new XAlarmListViewSubItem();
            m_almloc = new XAlarmListViewItem();
            m_almFrequency = new XAlarmListViewItem();
            m_almSubItemFrequency = new XAlarmListViewSubItem();
            m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            SuspendLayout();
            // 
            // m_almSubItemLOCsecond
            // 
            m_almSubItemLOCsecond.Enabled = false;
            m_almSubItemLOCsecond.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_almSubItemLOCsecond.Image = null;
            m_almSubItemLOCsecond.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_almSubItemLOCsecond.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_almSubItemLOCsecond.InheritFont = true;
            m_almSubItemLOCsecond.StringAlignment = System.Drawing.StringAlignment.Near;
            m_almSubItemLOCsecond.Text = null;
            // 
            // m_lstAlarmInterface
            // 
            m_lstAlarmInterface.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            m_lstAlarmInterface.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_lstAlarmInterface.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            m_lstAlarmInterface.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            m_lstAlarmInterface.BackColor = System.Drawing.Color.Transparent;
            m_lstAlarmInterface.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 55;
            m_lstAlarmInterface.Columns.AddRange(new XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2});
            m_lstAlarmInterface.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            m_lstAlarmInterface.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_lstAlarmInterface.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            m_lstAlarmInterface.HistoryHorizontalGridLineVisible = true;
            m_lstAlarmInterface.HistoryIndicatorPresent = true;
            m_lstAlarmInterface.HistoryIndicatorWidth = 14;
            m_lstAlarmInterface.HistoryMode = HistoryMode.OnOff;
            m_lstAlarmInterface.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            m_lstAlarmInterface.ItemHeight = 17;
            m_lstAlarmInterface.Items.AddRange(new XAlarmListViewItem[] {
            m_almlos,
            m_almloc,
            m_almFrequency});
            m_lstAlarmInterface.Location = new System.Drawing.Point(1, 18);
            m_lstAlarmInterface.Name = "m_lstAlarmInterface";
            m_lstAlarmInterface.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            m_lstAlarmInterface.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_lstAlarmInterface.Size = new System.Drawing.Size(140, 55);
            m_lstAlarmInterface.TabIndex = 323;
            m_lstAlarmInterface.TabStop = false;
            m_lstAlarmInterface.Text = "xAlarmListView1";
            // 
            // m_almlos
            // 
            m_almlos.AlarmState = XAlarmState.AlarmOff;
            m_almlos.Enabled = true;
            m_almlos.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_almlos.HistoryIndicatorPresent = true;
            m_almlos.HistoryOn = false;
            m_almlos.HistoryState = XHistoryState.HistoryOff;
            m_almlos.Image = null;
            m_almlos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            m_almlos.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_almlos.InheritFont = true;
            m_almlos.InheritHistoryIndicatorPresence = true;
            m_almlos.StringAlignment = System.Drawing.StringAlignment.Near;
            m_almlos.SubItems.AddRange(new XAlarmListViewSubItem[] {
            m_almSubItemLOS});
            m_almlos.Text = "LOS";
            // 
            // m_almSubItemLOS
            // 
            m_almSubItemLOS.Enabled = false;
            m_almSubItemLOS.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_almSubItemLOS.Image = null;
            m_almSubItemLOS.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_almSubItemLOS.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_almSubItemLOS.InheritFont = true;
            m_almSubItemLOS.StringAlignment = System.Drawing.StringAlignment.Near;
            m_almSubItemLOS.Text = "1234567";
            // 
            // m_almloc
            // 
            m_almloc.AlarmState = XAlarmState.AlarmOff;
            m_almloc.Enabled = true;
            m_almloc.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_almloc.HistoryIndicatorPresent = true;
            m_almloc.HistoryOn = false;
            m_almloc.HistoryState = XHistoryState.HistoryOff;
            m_almloc.Image = null;
            m_almloc.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_almloc.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_almloc.InheritFont = true;
            m_almloc.InheritHistoryIndicatorPresence = true;
            m_almloc.StringAlignment = System.Drawing.StringAlignment.Near;
            m_almloc.SubItems.AddRange(new XAlarmListViewSubItem[] {
            m_almSubItemLOCsecond});
            m_almloc.Text = "LOC";
            // 
            // m_almFrequency
            // 
            m_almFrequency.AlarmState = XAlarmState.AlarmOff;
            m_almFrequency.Enabled = true;
            m_almFrequency.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_almFrequency.HistoryIndicatorPresent = true;
            m_almFrequency.HistoryOn = false;
            m_almFrequency.HistoryState = XHistoryState.HistoryOff;
            m_almFrequency.Image = null;
            m_almFrequency.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            m_almFrequency.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_almFrequency.InheritFont = true;
            m_almFrequency.InheritHistoryIndicatorPresence = true;
            m_almFrequency.StringAlignment = System.Drawing.StringAlignment.Near;
            m_almFrequency.SubItems.AddRange(new XAlarmListViewSubItem[] {
            m_almSubItemFrequency});
            m_almFrequency.Text = "Frequency";
            // 
            // m_almSubItemFrequency
            // 
            m_almSubItemFrequency.Enabled = false;
            m_almSubItemFrequency.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_almSubItemFrequency.Image = null;
            m_almSubItemFrequency.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            m_almSubItemFrequency.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            m_almSubItemFrequency.InheritFont = true;
            m_almSubItemFrequency.StringAlignment = System.Drawing.StringAlignment.Near;
            m_almSubItemFrequency.Text = null;
            // 
            // m_lblAlarmsSeconds
            // 
            m_lblAlarmsSeconds.AutoSize = true;
            m_lblAlarmsSeconds.AvsRegistrationName = "m_lblSeconds";
            m_lblAlarmsSeconds.BackColor = System.Drawing.Color.Transparent;
            m_lblAlarmsSeconds.Font = new System.Drawing.Font("Tahoma", 8.25F);
            m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_lblAlarmsSeconds.Location = new System.Drawing.Point(84, 0);
            m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            m_lblAlarmsSeconds.Size = new System.Drawing.Size(47, 13);
            m_lblAlarmsSeconds.TabIndex = 325;
            m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // m_lblAlarms
            // 
            m_lblAlarms.AutoSize = true;
            m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_lblAlarms.Location = new System.Drawing.Point(18, 0);
            m_lblAlarms.Name = "m_lblAlarms";
            m_lblAlarms.Size = new System.Drawing.Size(47, 13);
            m_lblAlarms.TabIndex = 324;
            m_lblAlarms.Text = "Alarms";
            // 
            // LanesAlarmsErrorsAppControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            Controls.Add(m_lstAlarmInterface);
            Controls.Add(m_lblAlarmsSeconds);
            Controls.Add(m_lblAlarms);
            Name = "LanesAlarmsErrorsAppControl";
            Size = new System.Drawing.Size(142, 74);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }

    /// <summary>
    /// UI for the alarms and errors
    /// </summary>
    public partial class LanesAlarmsErrorsAppControlSmallFont : ApplicationControl, ILanesAlarmsErrorsView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LanesAlarmsErrorsAppControlSmallFont()
        {
            InitializeComponent();

            LoadStrings();
        }

        /// <summary>
        /// Creates the view items
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            AlarmsLbl = applicationUIFactory.CreateTextViewItem(m_lblAlarms);
            AlarmsSecondsLbl = applicationUIFactory.CreateTextViewItem(m_lblAlarmsSeconds);

            LosAlm = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_almlos);
            FrequencyAlm = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_almFrequency);
            LocAlm = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_almloc);
        }

        /// <summary>
        /// Destroys the view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            AlarmsLbl = null;
            AlarmsSecondsLbl = null;

            LosAlm = null;
            FrequencyAlm = null;
            LocAlm = null;
        }

        public ITextViewItem AlarmsLbl { get; private set; }
        public ITextViewItem AlarmsSecondsLbl { get; private set; }

        public IAlarmErrorAppendageViewItem LosAlm { get; private set; }
        public IAlarmErrorAppendageViewItem FrequencyAlm { get; private set; }
        public IAlarmErrorAppendageViewItem LocAlm { get; private set; }

        /// <summary>
        /// Loads strings from .resx
        /// </summary>
        private void LoadStrings()
        {
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
        }
    }
}
