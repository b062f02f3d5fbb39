/*
 * Shows a fixed-size panel with four error rows (FAS, B1, B2, REI) in an alarm list view, under a
 * header of Errors, Seconds, Count and Rate labels. The constructor builds the controls and then
 * fills the header text from language resources. Setting SonetSdhMode renames the four rows to
 * their SONET or SDH names. The base class calls the wrap and unwrap hooks, which expose each row
 * to the caller through a factory-made view item and release those items again.
 */
using System.ComponentModel;
using System.Drawing;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class RsMsErrorsDetailedAppControl : ApplicationControl, IRsMsErrorsView
    {
        /// <summary>
        /// Written only by the SonetSdhMode setter; until that setter runs, the rows keep the
        /// labels set in InitializeComponent.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;
        private IContainer components;
        private XAlarmListView m_lstErrorRsMs;
        private XAlarmListViewItem m_fasErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem6;
        private XAlarmListViewSubItem xAlarmListViewSubItem7;
        private XAlarmListViewSubItem xAlarmListViewSubItem8;
        private XAlarmListViewItem m_b1ErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem9;
        private XAlarmListViewSubItem xAlarmListViewSubItem10;
        private XAlarmListViewSubItem xAlarmListViewSubItem11;
        private XAlarmListViewItem m_b2ErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem12;
        private XAlarmListViewSubItem xAlarmListViewSubItem13;
        private XAlarmListViewSubItem xAlarmListViewSubItem14;
        private XAlarmListViewItem m_reiErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem15;
        private XAlarmListViewSubItem xAlarmListViewSubItem16;
        private XAlarmListViewSubItem xAlarmListViewSubItem17;
        private XTransparentLabel m_lblRate;
        private XTransparentLabel m_lblCount;
        private XTransparentLabel m_lblErrorsSeconds;
        private XTransparentLabel m_lblErrors;

        /// <summary>
        /// InitializeComponent must run before LoadStrings, because LoadStrings writes to label
        /// fields that only exist once InitializeComponent has created them.
        /// </summary>
        public RsMsErrorsDetailedAppControl()
        {
            InitializeComponent();
            LoadStrings();
        }

        #region ApplicationControl Implementation

        /// <summary>
        /// Each row item gets its own appendage view item, so the four view-item properties stay
        /// null until this hook runs.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            FasSErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
            B1ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_b1ErrorItem);
            B2ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_b2ErrorItem);
            ReiLErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_reiErrorItem);
        }

        /// <summary>
        /// Clears all four view items, so the view properties read null again until the controls
        /// are wrapped once more.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            FasSErrorViewItem = null;
            B1ErrorViewItem = null;
            B2ErrorViewItem = null;
            ReiLErrorViewItem = null;
        }

        #endregion

        #region Language Implementation

        /// <summary>
        /// Sets only the static header labels; the row names depend on the mode and are set in
        /// AdjustDynamicStrings.
        /// </summary>
        private void LoadStrings()
        {
            m_lblErrors.Text = LanguageResources.Errors;
            m_lblErrorsSeconds.Text = LanguageResources.Seconds;
            m_lblCount.Text = LanguageResources.Count;
            m_lblRate.Text = LanguageResources.Rate;
        }

        /// <summary>
        /// Only SonetSdhMode.Sonet selects SONET names; every other mode value falls through to the
        /// SDH names.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_fasErrorItem.Text = LanguageResources.SonetSectionErrorFas;
                m_b1ErrorItem.Text = LanguageResources.SonetSectionErrorB1;
                m_b2ErrorItem.Text = LanguageResources.SonetLineErrorB2;
                m_reiErrorItem.Text = LanguageResources.SonetLineErrorRei;
            }
            else
            {
                m_fasErrorItem.Text = LanguageResources.SdhRsErrorFas;
                m_b1ErrorItem.Text = LanguageResources.SdhRsErrorB1;
                m_b2ErrorItem.Text = LanguageResources.SdhMsErrorB2;
                m_reiErrorItem.Text = LanguageResources.SdhMsErrorRei;
            }
        }

        #endregion

        #region IRsMsErrorsView Implementation

        public IAlarmErrorAppendageViewItem FasSErrorViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem B1ErrorViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem B2ErrorViewItem { get; private set; }

        public IAlarmErrorAppendageViewItem ReiLErrorViewItem { get; private set; }

        /// <summary>
        /// Write-only: each assignment stores the mode and relabels the rows at once, even when the
        /// value has not changed.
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

        /// <summary>
        /// The components container is disposed only on an explicit dispose, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out the four labels at y=2 with x positions 1, 84, 154 and 224, above a 295x82 list
        /// at y=20. The list has four columns with widths 70, 70, 70 and 80. Each row carries three
        /// disabled, centred subitems. Layout stays suspended until every control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            var xAlarmListViewColumn6 = new XAlarmListViewColumn();
            var xAlarmListViewColumn7 = new XAlarmListViewColumn();
            var xAlarmListViewColumn8 = new XAlarmListViewColumn();
            var xAlarmListViewColumn9 = new XAlarmListViewColumn();
            this.m_lstErrorRsMs = new XAlarmListView();
            this.m_fasErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem6 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem7 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem8 = new XAlarmListViewSubItem();
            this.m_b1ErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem9 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem10 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem11 = new XAlarmListViewSubItem();
            this.m_b2ErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem12 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem13 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem14 = new XAlarmListViewSubItem();
            this.m_reiErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem15 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem16 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem17 = new XAlarmListViewSubItem();
            this.m_lblRate = new XTransparentLabel();
            this.m_lblCount = new XTransparentLabel();
            this.m_lblErrorsSeconds = new XTransparentLabel();
            this.m_lblErrors = new XTransparentLabel();
            this.SuspendLayout();

            // m_lstErrorRsMs
            this.m_lstErrorRsMs.AlarmOffColor = Color.FromArgb(((byte)(166)), ((byte)(224)), ((byte)(166)));
            this.m_lstErrorRsMs.AlarmOffForeColor = Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_lstErrorRsMs.AlarmOnColor = Color.FromArgb(((byte)(214)), ((byte)(19)), ((byte)(7)));
            this.m_lstErrorRsMs.AlarmOnForeColor = Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.m_lstErrorRsMs.BackColor = Color.Transparent;
            this.m_lstErrorRsMs.BorderColor = Color.FromArgb(((byte)(139)), ((byte)(179)), ((byte)(218)));
            xAlarmListViewColumn6.Width = 70;
            xAlarmListViewColumn7.Width = 70;
            xAlarmListViewColumn8.Width = 70;
            xAlarmListViewColumn9.Width = 80;
            this.m_lstErrorRsMs.Columns.AddRange(new XAlarmListViewColumn[] { xAlarmListViewColumn6, xAlarmListViewColumn7, xAlarmListViewColumn8, xAlarmListViewColumn9 });
            this.m_lstErrorRsMs.DisabledTextColor = Color.FromArgb(((byte)(178)), ((byte)(178)), ((byte)(178)));
            this.m_lstErrorRsMs.Font = new Font("Tahoma", 9F);
            this.m_lstErrorRsMs.GridLinesColor = Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.m_lstErrorRsMs.HistoryHorizontalGridLineVisible = true;
            this.m_lstErrorRsMs.HistoryIndicatorPresent = true;
            this.m_lstErrorRsMs.HistoryIndicatorWidth = 14;
            this.m_lstErrorRsMs.HistoryMode = HistoryMode.Fixed;
            this.m_lstErrorRsMs.HistoryOnColor = Color.FromArgb(((byte)(255)), ((byte)(216)), ((byte)(0)));
            this.m_lstErrorRsMs.ItemHeight = 20;
            this.m_lstErrorRsMs.Items.AddRange(new XAlarmListViewItem[] { this.m_fasErrorItem, this.m_b1ErrorItem, this.m_b2ErrorItem, this.m_reiErrorItem });
            this.m_lstErrorRsMs.Location = new Point(0, 20);
            this.m_lstErrorRsMs.Name = "m_lstErrorRsMs";
            this.m_lstErrorRsMs.NoAlarmResultColor = Color.FromArgb(((byte)(182)), ((byte)(193)), ((byte)(214)));
            this.m_lstErrorRsMs.NoAlarmResultForeColor = Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_lstErrorRsMs.Size = new Size(295, 82);
            this.m_lstErrorRsMs.TabIndex = 10;
            this.m_lstErrorRsMs.TabStop = false;
            this.m_lstErrorRsMs.Text = "xAlarmListView1";

            // m_fasErrorItem
            this.m_fasErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_fasErrorItem.Enabled = true;
            this.m_fasErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_fasErrorItem.HistoryIndicatorPresent = true;
            this.m_fasErrorItem.HistoryOn = false;
            this.m_fasErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_fasErrorItem.Image = null;
            this.m_fasErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_fasErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_fasErrorItem.InheritFont = true;
            this.m_fasErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_fasErrorItem.StringAlignment = StringAlignment.Near;
            this.m_fasErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { this.xAlarmListViewSubItem6, this.xAlarmListViewSubItem7, this.xAlarmListViewSubItem8 });
            this.m_fasErrorItem.Text = "FAS-S";

            // xAlarmListViewSubItem6
            this.xAlarmListViewSubItem6.Enabled = false;
            this.xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem6.Image = null;
            this.xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem6.InheritFont = true;
            this.xAlarmListViewSubItem6.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem6.Text = null;

            // xAlarmListViewSubItem7
            this.xAlarmListViewSubItem7.Enabled = false;
            this.xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem7.Image = null;
            this.xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem7.InheritFont = true;
            this.xAlarmListViewSubItem7.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem7.Text = null;

            // xAlarmListViewSubItem8
            this.xAlarmListViewSubItem8.Enabled = false;
            this.xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem8.Image = null;
            this.xAlarmListViewSubItem8.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem8.InheritFont = true;
            this.xAlarmListViewSubItem8.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem8.Text = null;

            // m_b1ErrorItem
            this.m_b1ErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_b1ErrorItem.Enabled = true;
            this.m_b1ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_b1ErrorItem.HistoryIndicatorPresent = true;
            this.m_b1ErrorItem.HistoryOn = false;
            this.m_b1ErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_b1ErrorItem.Image = null;
            this.m_b1ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_b1ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_b1ErrorItem.InheritFont = true;
            this.m_b1ErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_b1ErrorItem.StringAlignment = StringAlignment.Near;
            this.m_b1ErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { this.xAlarmListViewSubItem9, this.xAlarmListViewSubItem10, this.xAlarmListViewSubItem11 });
            this.m_b1ErrorItem.Text = "B1";

            // xAlarmListViewSubItem9
            this.xAlarmListViewSubItem9.Enabled = false;
            this.xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem9.Image = null;
            this.xAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem9.InheritFont = true;
            this.xAlarmListViewSubItem9.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem9.Text = null;

            // xAlarmListViewSubItem10
            this.xAlarmListViewSubItem10.Enabled = false;
            this.xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem10.Image = null;
            this.xAlarmListViewSubItem10.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem10.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem10.InheritFont = true;
            this.xAlarmListViewSubItem10.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem10.Text = null;

            // xAlarmListViewSubItem11
            this.xAlarmListViewSubItem11.Enabled = false;
            this.xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem11.Image = null;
            this.xAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem11.InheritFont = true;
            this.xAlarmListViewSubItem11.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem11.Text = null;

            // m_b2ErrorItem
            this.m_b2ErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_b2ErrorItem.Enabled = true;
            this.m_b2ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_b2ErrorItem.HistoryIndicatorPresent = true;
            this.m_b2ErrorItem.HistoryOn = false;
            this.m_b2ErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_b2ErrorItem.Image = null;
            this.m_b2ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_b2ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_b2ErrorItem.InheritFont = true;
            this.m_b2ErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_b2ErrorItem.StringAlignment = StringAlignment.Near;
            this.m_b2ErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { this.xAlarmListViewSubItem12, this.xAlarmListViewSubItem13, this.xAlarmListViewSubItem14 });
            this.m_b2ErrorItem.Text = "B2";

            // xAlarmListViewSubItem12
            this.xAlarmListViewSubItem12.Enabled = false;
            this.xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem12.Image = null;
            this.xAlarmListViewSubItem12.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem12.InheritFont = true;
            this.xAlarmListViewSubItem12.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem12.Text = null;

            // xAlarmListViewSubItem13
            this.xAlarmListViewSubItem13.Enabled = false;
            this.xAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem13.Image = null;
            this.xAlarmListViewSubItem13.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem13.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem13.InheritFont = true;
            this.xAlarmListViewSubItem13.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem13.Text = null;

            // xAlarmListViewSubItem14
            this.xAlarmListViewSubItem14.Enabled = false;
            this.xAlarmListViewSubItem14.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem14.Image = null;
            this.xAlarmListViewSubItem14.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem14.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem14.InheritFont = true;
            this.xAlarmListViewSubItem14.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem14.Text = null;

            // m_reiErrorItem
            this.m_reiErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_reiErrorItem.Enabled = true;
            this.m_reiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_reiErrorItem.HistoryIndicatorPresent = true;
            this.m_reiErrorItem.HistoryOn = false;
            this.m_reiErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_reiErrorItem.Image = null;
            this.m_reiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_reiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_reiErrorItem.InheritFont = true;
            this.m_reiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_reiErrorItem.StringAlignment = StringAlignment.Near;
            this.m_reiErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { this.xAlarmListViewSubItem15, this.xAlarmListViewSubItem16, this.xAlarmListViewSubItem17 });
            this.m_reiErrorItem.Text = "REI-L";

            // xAlarmListViewSubItem15
            this.xAlarmListViewSubItem15.Enabled = false;
            this.xAlarmListViewSubItem15.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem15.Image = null;
            this.xAlarmListViewSubItem15.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem15.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem15.InheritFont = true;
            this.xAlarmListViewSubItem15.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem15.Text = null;

            // xAlarmListViewSubItem16
            this.xAlarmListViewSubItem16.Enabled = false;
            this.xAlarmListViewSubItem16.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem16.Image = null;
            this.xAlarmListViewSubItem16.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem16.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem16.InheritFont = true;
            this.xAlarmListViewSubItem16.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem16.Text = null;

            // xAlarmListViewSubItem17
            this.xAlarmListViewSubItem17.Enabled = false;
            this.xAlarmListViewSubItem17.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem17.Image = null;
            this.xAlarmListViewSubItem17.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem17.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem17.InheritFont = true;
            this.xAlarmListViewSubItem17.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem17.Text = null;

            // m_lblRate
            this.m_lblRate.AvsRegistrationName = "m_lblRate";
            this.m_lblRate.BackColor = Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.m_lblRate.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRate.ForeColor = Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_lblRate.Location = new Point(224, 2);
            this.m_lblRate.Name = "m_lblRate";
            this.m_lblRate.Size = new Size(38, 14);
            this.m_lblRate.TabIndex = 56;
            this.m_lblRate.Text = "Rate";

            // m_lblCount
            this.m_lblCount.AvsRegistrationName = "m_lblCount";
            this.m_lblCount.BackColor = Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.m_lblCount.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCount.ForeColor = Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_lblCount.Location = new Point(154, 2);
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Size = new Size(41, 15);
            this.m_lblCount.TabIndex = 55;
            this.m_lblCount.Text = "Count";

            // m_lblErrorsSeconds
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.m_lblErrorsSeconds.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorsSeconds.ForeColor = Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_lblErrorsSeconds.Location = new Point(84, 2);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new Size(54, 14);
            this.m_lblErrorsSeconds.TabIndex = 54;
            this.m_lblErrorsSeconds.Text = "Seconds";

            // m_lblErrors
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.m_lblErrors.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_lblErrors.ForeColor = Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_lblErrors.Location = new Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new Size(43, 16);
            this.m_lblErrors.TabIndex = 53;
            this.m_lblErrors.Text = "Errors";

            // RsMsErrorsDetailedAppControl
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.Controls.Add(this.m_lstErrorRsMs);
            this.Controls.Add(this.m_lblRate);
            this.Controls.Add(this.m_lblCount);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Controls.Add(this.m_lblErrors);
            this.Name = "RsMsAlarmsErrorsAppControl";
            this.Size = new Size(295, 102);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
