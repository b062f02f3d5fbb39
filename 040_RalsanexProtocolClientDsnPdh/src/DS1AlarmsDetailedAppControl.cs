/*
 * Lays out a fixed-size panel with two header labels and an alarm list holding three alarm rows.
 * It exposes each row, wrapped as an alarm-error appendage view item, through IDS1AlarmsView. The
 * wrappers exist only between the framework's wrap and unwrap callbacks. Row and label text comes
 * from localized resources once the designer has set its defaults.
 */
using System.ComponentModel;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class DS1AlarmsDetailedAppControl : ApplicationControl, IDS1AlarmsView
    {
        #region Constructors

        public DS1AlarmsDetailedAppControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels and rows and gives them
            // placeholder text that this overwrites.
            LoadStrings();
        }

        #endregion

        #region ApplicationControl

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            AisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RaiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_raiAlarmItem);
            OofAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_oofAlarmItem);
        }

        /// <summary>
        /// Drops the wrappers so the view properties read null until the controls are wrapped
        /// again.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            AisAlarmViewItem = null;
            RaiAlarmViewItem = null;
            OofAlarmViewItem = null;
        }

        #endregion

        #region Implementation

        private void LoadStrings()
        {
            m_lblAlarms.Text = LanguageResources.Alarms;
            m_lblAlarmsSeconds.Text = LanguageResources.Seconds;

            m_aisAlarmItem.Text = LanguageResources.AlarmAis;
            m_raiAlarmItem.Text = LanguageResources.AlarmRai;
            m_oofAlarmItem.Text = LanguageResources.AlarmOof;
        }

        #endregion

        #region IDS1AlarmsView

        /// <summary>
        /// Null until OnWrapControlsInViewItems runs; only this control sets it.
        /// </summary>
        public IAlarmErrorAppendageViewItem AisAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem RaiAlarmViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem OofAlarmViewItem { get; private set; }

        #endregion

        #region Component Designer Generated Code


        /// <summary>
        /// Disposes the designer's component container, if there is one, before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.m_aisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_raiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_oofAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lstAlarmDs1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
			// 
			// m_lstAlarmDs1
			// 
			this.m_lstAlarmDs1.AlarmOffColor = System.Drawing.Color.FromArgb(166, 224, 166);
			this.m_lstAlarmDs1.AlarmOffForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lstAlarmDs1.AlarmOnColor = System.Drawing.Color.FromArgb(214, 19, 7);
			this.m_lstAlarmDs1.AlarmOnForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_lstAlarmDs1.BackColor = System.Drawing.Color.Transparent;
			this.m_lstAlarmDs1.BorderColor = System.Drawing.Color.FromArgb(139, 179, 218);
			this.m_lstAlarmDs1.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn() {
			Width=72},
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn() {
			Width=70}});
			this.m_lstAlarmDs1.DisabledTextColor = System.Drawing.Color.FromArgb(178, 178, 178);
			this.m_lstAlarmDs1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_lstAlarmDs1.GridLinesColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lstAlarmDs1.HistoryIndicatorPresent = true;
			this.m_lstAlarmDs1.HistoryIndicatorWidth = 14;
			this.m_lstAlarmDs1.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
			this.m_lstAlarmDs1.HistoryOnColor = System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_lstAlarmDs1.ItemHeight = 20;
            this.m_lstAlarmDs1.AutoSize = false;
			this.m_lstAlarmDs1.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_aisAlarmItem,
            this.m_oofAlarmItem,
            this.m_raiAlarmItem});
            this.m_lstAlarmDs1.Location = new System.Drawing.Point(0, 20);
			this.m_lstAlarmDs1.Name = "m_lstAlarmDs1";
			this.m_lstAlarmDs1.NoAlarmResultColor = System.Drawing.Color.FromArgb(182, 193, 214);
			this.m_lstAlarmDs1.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstAlarmDs1.Size = new System.Drawing.Size(150, 62);
			this.m_lstAlarmDs1.TabIndex = 312;
			this.m_lstAlarmDs1.TabStop = false;
			this.m_lstAlarmDs1.Text = "m_lstAlarmDs1";
			// 
			// m_aisAlarmItem
			// 
			this.m_aisAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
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
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled=false, Font = new System.Drawing.Font("Tahoma", 9F),
						 Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2),
						 InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null},
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F),
						 Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null},
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F),
						 Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null}});
			this.m_aisAlarmItem.Text = "AIS";
			// 
			// m_raiAlarmItem
			// 
			this.m_raiAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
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
			this.m_raiAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F),
						 Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null},
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F),
						 Image = null,
						 ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null},
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F), Image = null,
						 ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null}});
			this.m_raiAlarmItem.Text = "RAI";
			// 
			// m_oofAlarmItem
			// 
			this.m_oofAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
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
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F),
						 Image = null, ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null},
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F),
						 Image = null,
						 ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null},
            new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem() {
			Enabled = false,
						 Font = new System.Drawing.Font("Tahoma", 9F), Image = null,
						 ImageAlign = System.Drawing.ContentAlignment.MiddleCenter,
						 ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2), InheritFont = true,
						 StringAlignment = System.Drawing.StringAlignment.Near,
						 Text = null}});
			this.m_oofAlarmItem.Text = "OOF";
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
			this.m_lblAlarmsSeconds.TabIndex = 319;
			this.m_lblAlarmsSeconds.Text = "Seconds";
			// 
			// m_lblAlarms
			// 
			this.m_lblAlarms.AutoSize = true;
			this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
			this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb(0, 180, 206, 231);
			this.m_lblAlarms.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblAlarms.Location = new System.Drawing.Point(1, 2);
			this.m_lblAlarms.Name = "m_lblAlarms";
			this.m_lblAlarms.Size = new System.Drawing.Size(48, 14);
			this.m_lblAlarms.TabIndex = 313;
			this.m_lblAlarms.Text = "Alarms";
			// 
			// DS1AlarmsDetailedAppControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lstAlarmDs1);
			this.Controls.Add(this.m_lblAlarms);
			this.Controls.Add(this.m_lblAlarmsSeconds);
			this.Name = "DS1AlarmsDetailedAppControl";
            this.Size = new System.Drawing.Size(150, 82);
            this.AutoSize = false;
			this.ResumeLayout(false);

        }

        #endregion

        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewItem m_raiAlarmItem;
        private XAlarmListViewItem m_oofAlarmItem;
        /// <summary>
        /// The list shows its rows in the order AIS, OOF, RAI, whatever the order of the fields
        /// here.
        /// </summary>
        private XAlarmListView m_lstAlarmDs1;
        private XTransparentLabel m_lblAlarmsSeconds;
        private XTransparentLabel m_lblAlarms;
        private IContainer components;
    }
}
