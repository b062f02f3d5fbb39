/*
 * Shows five section/line alarms as rows of one alarm list and hands each row to the application
 * framework as an alarm view item. On wrap, each list item is wrapped through the supplied UI
 * factory and exposed through the IRsMsAlarmsView properties, and unwrapping sets those properties
 * back to null. Setting SonetSdhMode relabels the rows with SONET or SDH resource strings, so the
 * designer texts show only until the mode is first set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class RsMsAlarmsCondensedAppControl : ApplicationControl, IRsMsAlarmsView, IApplicationViewContent
    {
        #region Fields

        /// <summary>
        /// Holds the last mode written through SonetSdhMode, and only AdjustDynamicStrings reads
        /// it.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        private IContainer components;

        private XAlarmListView m_lstAlarmRsMs;
        /// <summary>
        /// The item fields let the wrap step and the relabel step reach the same rows that
        /// InitializeComponent adds to the list, in the order LOF, SEF, TIM, AIS, RDI.
        /// </summary>
        private XAlarmListViewItem m_lofAlarmItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem1;
        private XAlarmListViewItem m_sefAlarmItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem2;
        private XAlarmListViewItem m_timAlarmItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem3;
        private XAlarmListViewItem m_aisAlarmItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem4;
        private XAlarmListViewItem m_rdiAlarmItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem5;

        #endregion

        public RsMsAlarmsCondensedAppControl()
        {
            this.InitializeComponent();
        }

        #region IApplicationView Members

        /// <summary>
        /// Each row item goes to the factory on its own, so each property wraps exactly one row,
        /// and the property names keep their suffixes whatever the mode is.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LofSAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lofAlarmItem);
            SefAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_sefAlarmItem);
            TimSAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_timAlarmItem);
            AisLAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_aisAlarmItem);
            RdiLAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_rdiAlarmItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            LofSAlarmViewItem = null;
            SefAlarmViewItem = null;
            TimSAlarmViewItem = null;
            AisLAlarmViewItem = null;
            RdiLAlarmViewItem = null;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Any mode other than Sonet takes the SDH branch. There the SEF row shows the
        /// SdhRsAlarmOof string, the first three rows use RS strings and AIS and RDI use MS
        /// strings.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_lofAlarmItem.Text = LanguageResources.SonetSectionAlarmLof;
                m_sefAlarmItem.Text = LanguageResources.SonetSectionAlarmSef;
                m_timAlarmItem.Text = LanguageResources.SonetSectionAlarmTim;
                m_aisAlarmItem.Text = LanguageResources.SonetLineAlarmAis;
                m_rdiAlarmItem.Text = LanguageResources.SonetLineAlarmRdi;
            }
            else
            {
                m_lofAlarmItem.Text = LanguageResources.SdhRsAlarmLof;
                m_sefAlarmItem.Text = LanguageResources.SdhRsAlarmOof;
                m_timAlarmItem.Text = LanguageResources.SdhRsAlarmTim;
                m_aisAlarmItem.Text = LanguageResources.SdhMsAlarmAis;
                m_rdiAlarmItem.Text = LanguageResources.SdhMsAlarmRdi;
            }
        }

        #endregion

        #region IRsMsAlarmsView Members

        public IAlarmErrorAppendageViewItem LofSAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem SefAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem TimSAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem AisLAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem RdiLAlarmViewItem { get; private set; }

        /// <summary>
        /// The property is write-only, so callers cannot read the mode back, and each write
        /// relabels all five rows at once.
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            set
            {
                m_sonetSdhMode = value;
                AdjustDynamicStrings();
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Five rows at ItemHeight 20 take 100 pixels, which fits inside the list height of 102.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            this.m_lstAlarmRsMs = new XAlarmListView();
            this.m_lofAlarmItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new XAlarmListViewSubItem();
            this.m_sefAlarmItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem2 = new XAlarmListViewSubItem();
            this.m_timAlarmItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem3 = new XAlarmListViewSubItem();
            this.m_aisAlarmItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem4 = new XAlarmListViewSubItem();
            this.m_rdiAlarmItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem5 = new XAlarmListViewSubItem();
            this.SuspendLayout();
            // 
            // m_lstAlarmRsMs
            // 
            this.m_lstAlarmRsMs.AlarmOffColor = Color.FromArgb(166, 224, 166);
            this.m_lstAlarmRsMs.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            this.m_lstAlarmRsMs.AlarmOnColor = Color.FromArgb(214, 19, 7);
            this.m_lstAlarmRsMs.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            this.m_lstAlarmRsMs.BackColor = Color.Transparent;
            this.m_lstAlarmRsMs.BorderColor = Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 70;
            this.m_lstAlarmRsMs.Columns.AddRange(new XAlarmListViewColumn[] {xAlarmListViewColumn1});
            this.m_lstAlarmRsMs.DisabledTextColor = Color.FromArgb(178, 178, 178);
            this.m_lstAlarmRsMs.Font = new Font("Tahoma", 9F);
            this.m_lstAlarmRsMs.GridLinesColor = Color.FromArgb(242, 242, 242);
            this.m_lstAlarmRsMs.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmRsMs.HistoryIndicatorPresent = true;
            this.m_lstAlarmRsMs.HistoryIndicatorWidth = 14;
            this.m_lstAlarmRsMs.HistoryMode = HistoryMode.Fixed;
            this.m_lstAlarmRsMs.HistoryOnColor = Color.FromArgb(255, 216, 0);
            this.m_lstAlarmRsMs.ItemHeight = 20;
            this.m_lstAlarmRsMs.Items.AddRange(new XAlarmListViewItem[] {this.m_lofAlarmItem, this.m_sefAlarmItem, this.m_timAlarmItem, this.m_aisAlarmItem, this.m_rdiAlarmItem});
            this.m_lstAlarmRsMs.Location = new Point(0, 0);
            this.m_lstAlarmRsMs.Name = "m_lstAlarmRsMs";
            this.m_lstAlarmRsMs.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            this.m_lstAlarmRsMs.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            this.m_lstAlarmRsMs.Size = new Size(87, 102);
            this.m_lstAlarmRsMs.TabIndex = 9;
            this.m_lstAlarmRsMs.TabStop = false;
            this.m_lstAlarmRsMs.Text = "xAlarmListView1";
            // 
            // m_lofAlarmItem
            // 
            this.m_lofAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_lofAlarmItem.Enabled = true;
            this.m_lofAlarmItem.Font = new Font("Tahoma", 9F);
            this.m_lofAlarmItem.HistoryIndicatorPresent = true;
            this.m_lofAlarmItem.HistoryOn = false;
            this.m_lofAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_lofAlarmItem.Image = null;
            this.m_lofAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_lofAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_lofAlarmItem.InheritFont = true;
            this.m_lofAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_lofAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_lofAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {this.xAlarmListViewSubItem1});
            this.m_lofAlarmItem.Text = "LOF-S";
            // 
            // xAlarmListViewSubItem1
            // 
            this.xAlarmListViewSubItem1.Enabled = false;
            this.xAlarmListViewSubItem1.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem1.Image = null;
            this.xAlarmListViewSubItem1.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem1.ImageMargins = new Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem1.InheritFont = true;
            this.xAlarmListViewSubItem1.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem1.Text = null;
            // 
            // m_sefAlarmItem
            // 
            this.m_sefAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_sefAlarmItem.Enabled = true;
            this.m_sefAlarmItem.Font = new Font("Tahoma", 9F);
            this.m_sefAlarmItem.HistoryIndicatorPresent = true;
            this.m_sefAlarmItem.HistoryOn = false;
            this.m_sefAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_sefAlarmItem.Image = null;
            this.m_sefAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_sefAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_sefAlarmItem.InheritFont = true;
            this.m_sefAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_sefAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_sefAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {this.xAlarmListViewSubItem2});
            this.m_sefAlarmItem.Text = "SEF";
            // 
            // xAlarmListViewSubItem2
            // 
            this.xAlarmListViewSubItem2.Enabled = false;
            this.xAlarmListViewSubItem2.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem2.Image = null;
            this.xAlarmListViewSubItem2.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem2.ImageMargins = new Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem2.InheritFont = true;
            this.xAlarmListViewSubItem2.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem2.Text = null;
            // 
            // m_timAlarmItem
            // 
            this.m_timAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_timAlarmItem.Enabled = true;
            this.m_timAlarmItem.Font = new Font("Tahoma", 9F);
            this.m_timAlarmItem.HistoryIndicatorPresent = true;
            this.m_timAlarmItem.HistoryOn = false;
            this.m_timAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_timAlarmItem.Image = null;
            this.m_timAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_timAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_timAlarmItem.InheritFont = true;
            this.m_timAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_timAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_timAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {this.xAlarmListViewSubItem3});
            this.m_timAlarmItem.Text = "TIM-S";
            // 
            // xAlarmListViewSubItem3
            // 
            this.xAlarmListViewSubItem3.Enabled = false;
            this.xAlarmListViewSubItem3.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem3.Image = null;
            this.xAlarmListViewSubItem3.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem3.ImageMargins = new Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem3.InheritFont = true;
            this.xAlarmListViewSubItem3.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem3.Text = null;
            // 
            // m_aisAlarmItem
            // 
            this.m_aisAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_aisAlarmItem.Enabled = true;
            this.m_aisAlarmItem.Font = new Font("Tahoma", 9F);
            this.m_aisAlarmItem.HistoryIndicatorPresent = true;
            this.m_aisAlarmItem.HistoryOn = false;
            this.m_aisAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_aisAlarmItem.Image = null;
            this.m_aisAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_aisAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_aisAlarmItem.InheritFont = true;
            this.m_aisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_aisAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_aisAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {this.xAlarmListViewSubItem4});
            this.m_aisAlarmItem.Text = "AIS-L";
            // 
            // xAlarmListViewSubItem4
            // 
            this.xAlarmListViewSubItem4.Enabled = false;
            this.xAlarmListViewSubItem4.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem4.Image = null;
            this.xAlarmListViewSubItem4.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem4.ImageMargins = new Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem4.InheritFont = true;
            this.xAlarmListViewSubItem4.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem4.Text = null;
            // 
            // m_rdiAlarmItem
            // 
            this.m_rdiAlarmItem.AlarmState = XAlarmState.AlarmOff;
            this.m_rdiAlarmItem.Enabled = true;
            this.m_rdiAlarmItem.Font = new Font("Tahoma", 9F);
            this.m_rdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_rdiAlarmItem.HistoryOn = false;
            this.m_rdiAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_rdiAlarmItem.Image = null;
            this.m_rdiAlarmItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_rdiAlarmItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_rdiAlarmItem.InheritFont = true;
            this.m_rdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_rdiAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_rdiAlarmItem.SubItems.AddRange(new XAlarmListViewSubItem[] {this.xAlarmListViewSubItem5});
            this.m_rdiAlarmItem.Text = "RDI-L";
            // 
            // xAlarmListViewSubItem5
            // 
            this.xAlarmListViewSubItem5.Enabled = false;
            this.xAlarmListViewSubItem5.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem5.Image = null;
            this.xAlarmListViewSubItem5.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem5.ImageMargins = new Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem5.InheritFont = true;
            this.xAlarmListViewSubItem5.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem5.Text = null;
            // 
            // RsMsAlarmsCondensedAppControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.m_lstAlarmRsMs);
            this.Name = "RsMsAlarmsCondensedAppControl";
            this.Size = new Size(87, 102);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
