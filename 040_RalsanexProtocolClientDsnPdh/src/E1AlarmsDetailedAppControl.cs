/*
 * Shows six E1 alarm rows (LOF, AIS, RAI, LOMF, TS16 AIS and RAI MF) in one alarm list view under
 * two header labels. The constructor builds the controls first and then replaces their designer
 * text with localized strings. The hosting framework then calls the wrap override, which asks a UI
 * factory to turn each row into a view item and publishes it through the matching property. The
 * unwrap override clears those properties again, so they hold null before wrapping and after
 * unwrapping.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.DsnPdh.Properties;


namespace Ralsanex.Protocol.Client.DsnPdh {
    /// <summary>
    /// Class for E1 alarms detailed
    /// </summary>
    public class E1AlarmsDetailedAppControl : ApplicationControl, IE1AlarmsView, IApplicationViewContent {
        /// <summary>
        /// Initialize the alarms detailed control
        /// </summary>
        public E1AlarmsDetailedAppControl() {
            // initialize form elements
            InitializeComponent();

            // load strings
            LoadStrings();
        }


        #region IApplicationViewContent Members

        /// <summary>
        /// Each factory call wraps exactly one list-view row, and the result is stored in the
        /// matching property. Until this method runs, all six properties are null, so consumers of
        /// the view interface must not read them earlier.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory) {
            LofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
            LomfAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lomfAlarmItem);
            Ts16AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_ts16AisAlarmItem);
            RaiMfAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiMfAlarmItem);
        }


        /// <summary>
        /// Only the wrapper references are dropped here. The underlying rows stay in the list view
        /// with whatever alarm state they last had, so a later wrap call builds fresh view items
        /// over the same rows.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems() {
            LofAlarmViewItem = null;
            AisAlarmViewItem = null;
            RaiAlarmViewItem = null;
            LomfAlarmViewItem = null;
            Ts16AisAlarmViewItem = null;
            RaiMfAlarmViewItem = null;
        }

        #endregion


        #region IE1AlarmsView Members

        ///<summary>
        /// Simple localization method.
        ///</summary>
        private void LoadStrings()
        {
            // This must run after InitializeComponent, because every field is null until then and
            // assigning Text would throw. The resource strings overwrite the literal designer
            // texts such as "AIS" and "Alarms".
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;
            m_lofAlarmItem.Text = LanguageResources.AlarmLof;
            m_aisAlarmItem.Text = LanguageResources.AlarmAis;
            m_raiAlarmItem.Text = LanguageResources.AlarmRai;
            m_lomfAlarmItem.Text = LanguageResources.E1AlarmLosMf;
            m_ts16AisAlarmItem.Text = LanguageResources.E1AlarmTs16Ais;
            m_raiMfAlarmItem.Text = LanguageResources.E1AlarmRaiMf;
        }


        /// <summary>
        /// Gets the Loss Of Frame alarm error item
        /// </summary>
        public IAlarmErrorAppendageViewItem LofAlarmViewItem {
            // Only the wrap and unwrap overrides assign these properties through their private
            // setters. Outside code can read them but never replace them.
            get;
            private set;
        }


        /// <summary>
        /// Gets the Alarm Indication Signal alarm error item
        /// </summary>
        public IAlarmErrorAppendageViewItem AisAlarmViewItem {
            get;
            private set;
        }


        /// <summary>
        /// Gets the Remote Alarm Indication alarm error item
        /// </summary>
        public IAlarmErrorAppendageViewItem RaiAlarmViewItem {
            get;
            private set;
        }


        /// <summary>
        /// Gets the LOS Multiframe alarm error item
        /// </summary>
        public IAlarmErrorAppendageViewItem LomfAlarmViewItem {
            get;
            private set;
        }


        /// <summary>
        /// Gets the Time Slot 16 Alarm Indication Signal alarm error item
        /// </summary>
        public IAlarmErrorAppendageViewItem Ts16AisAlarmViewItem {
            get;
            private set;
        }


        /// <summary>
        /// Gets the RAI multiframe alarm error item
        /// </summary>
        public IAlarmErrorAppendageViewItem RaiMfAlarmViewItem {
            get;
            private set;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base class runs its own disposal whether or not managed resources are being
            // released, so this call stays outside the condition.
            base.Dispose(disposing);
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_lstAlarmE1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_raiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lomfAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_ts16AisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_raiMfAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstAlarmE1
            // 
            this.m_lstAlarmE1.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmE1.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE1.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmE1.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmE1.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmE1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_lstAlarmE1.Columns.AddRange(new XAlarmListViewColumn[] {
            new XAlarmListViewColumn { Width = 70 },
            new XAlarmListViewColumn { Width = 70 }});
            this.m_lstAlarmE1.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmE1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmE1.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmE1.HistoryIndicatorPresent = true;
            this.m_lstAlarmE1.HistoryIndicatorWidth = 14;
            this.m_lstAlarmE1.HistoryMode = Kernos.Windows.Controls.HistoryMode.DualMode;
            this.m_lstAlarmE1.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE1.ItemHeight = 20;
            this.m_lstAlarmE1.Items.AddRange(new XAlarmListViewItem[] {
            m_aisAlarmItem, m_lofAlarmItem, m_raiAlarmItem, m_ts16AisAlarmItem, m_lomfAlarmItem, m_raiMfAlarmItem});
            this.m_lstAlarmE1.Location = new System.Drawing.Point(0, 20);
            this.m_lstAlarmE1.Name = "m_lstAlarmE1";
            this.m_lstAlarmE1.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmE1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmE1.Size = new System.Drawing.Size(150, 122);
            this.m_lstAlarmE1.TabIndex = 312;
            this.m_lstAlarmE1.TabStop = false;
            this.m_lstAlarmE1.Text = "xAlarmListView1";
            this.m_lstAlarmE1.AutoSize = false;
            // 
            // m_aisAlarmItem
            // 
            this.m_aisAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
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
            this.m_aisAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null}});
            this.m_aisAlarmItem.Text = "AIS";
            // 
            // m_lofAlarmItem
            // 
            this.m_lofAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_lofAlarmItem.Enabled = true;
            this.m_lofAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lofAlarmItem.HistoryIndicatorPresent = true;
            this.m_lofAlarmItem.HistoryOn = false;
            this.m_lofAlarmItem.Image = null;
            this.m_lofAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_lofAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lofAlarmItem.InheritFont = true;
            this.m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_lofAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_lofAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null}});
            this.m_lofAlarmItem.Text = "LOF";
            // 
            // m_raiAlarmItem
            // 
            this.m_raiAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_raiAlarmItem.Enabled = true;
            this.m_raiAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_raiAlarmItem.HistoryIndicatorPresent = true;
            this.m_raiAlarmItem.HistoryOn = false;
            this.m_raiAlarmItem.Image = null;
            this.m_raiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_raiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_raiAlarmItem.InheritFont = true;
            this.m_raiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_raiAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_raiAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null}});
            this.m_raiAlarmItem.Text = "RAI";
            // 
            // m_lomfAlarmItem
            // 
            this.m_lomfAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_lomfAlarmItem.Enabled = true;
            this.m_lomfAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lomfAlarmItem.HistoryIndicatorPresent = true;
            this.m_lomfAlarmItem.HistoryOn = false;
            this.m_lomfAlarmItem.Image = null;
            this.m_lomfAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_lomfAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lomfAlarmItem.InheritFont = true;
            this.m_lomfAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_lomfAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_lomfAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null}});
            this.m_lomfAlarmItem.Text = "LOMF";
            // 
            // m_ts16AisAlarmItem
            // 
            this.m_ts16AisAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_ts16AisAlarmItem.Enabled = true;
            this.m_ts16AisAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_ts16AisAlarmItem.HistoryIndicatorPresent = true;
            this.m_ts16AisAlarmItem.HistoryOn = false;
            this.m_ts16AisAlarmItem.Image = null;
            this.m_ts16AisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_ts16AisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_ts16AisAlarmItem.InheritFont = true;
            this.m_ts16AisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_ts16AisAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_ts16AisAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null}});
            this.m_ts16AisAlarmItem.Text = "TS16 AIS";
            // 
            // m_raiMfAlarmItem
            // 
            this.m_raiMfAlarmItem.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_raiMfAlarmItem.Enabled = true;
            this.m_raiMfAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_raiMfAlarmItem.HistoryIndicatorPresent = true;
            this.m_raiMfAlarmItem.HistoryOn = false;
            this.m_raiMfAlarmItem.Image = null;
            this.m_raiMfAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_raiMfAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_raiMfAlarmItem.InheritFont = true;
            this.m_raiMfAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_raiMfAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_raiMfAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null },
            new XAlarmListViewSubItem { Enabled = false, Font = new System.Drawing.Font("Tahoma", 9F), Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter, ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true, StringAlignment = System.Drawing.StringAlignment.Near, Text = null}});
            this.m_raiMfAlarmItem.Text = "RAI MF";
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
            this.m_lblAlarms.TabIndex = 313;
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
            this.m_lblAlarmsSeconds.TabIndex = 319;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // E1AlarmsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstAlarmE1);
            this.Controls.Add(this.m_lblAlarmsSeconds);
            this.Controls.Add(this.m_lblAlarms);
            this.Name = "E1AlarmsDetailedAppControl";
            this.Size = new System.Drawing.Size(150, 142);
            this.AutoSize = false;
            this.ResumeLayout(false);
        }

        private IContainer components;
        /// <summary>
        /// This list view holds all six rows, each with three disabled sub-items. It sits at y 20,
        /// just below the two header labels placed at y 2.
        /// </summary>
        private XAlarmListView m_lstAlarmE1;
        private XAlarmListViewItem m_lofAlarmItem;
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_raiAlarmItem;
        private XAlarmListViewItem m_ts16AisAlarmItem;
        private XAlarmListViewItem m_lomfAlarmItem;
        private XAlarmListViewItem m_raiMfAlarmItem;
        private XTransparentLabel m_lblAlarmsSeconds;
        private XTransparentLabel m_lblAlarms;
        #endregion
    }
}
