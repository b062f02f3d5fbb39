/*
 * A fixed-size panel that lists two higher-order path error rows, B3 and REI, each with three
 * value cells under a header of Errors, Seconds, Count and Rate labels. The constructor builds the
 * controls and then replaces the header text with localised resources. Setting SonetSdhMode swaps
 * the row titles between their SONET and SDH forms. The base class's wrap and unwrap overrides
 * turn the two list rows into view items, which are exposed through HoB3ErrorViewItem and
 * HoReiErrorViewItem.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Kernos.Windows.Controls;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    public class HopErrorsDetailedAppControl : ApplicationControl, IHopErrorsView, IApplicationViewContent
    {
        private XTransparentLabel m_lblErrorRate;
        private XTransparentLabel m_lblErrorCount;
        private XTransparentLabel m_lblErrors;
        private XTransparentLabel m_lblErrorsSeconds;
        private SonetSdhMode m_sonetSdhMode;
        private XAlarmListView m_lstErrorHop;
        private XAlarmListViewItem m_hoB3ErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem24;
        private XAlarmListViewSubItem xAlarmListViewSubItem25;
        private XAlarmListViewSubItem xAlarmListViewSubItem26;
        private XAlarmListViewItem m_hoReiErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem27;
        private XAlarmListViewSubItem xAlarmListViewSubItem28;
        private XAlarmListViewSubItem xAlarmListViewSubItem29;
        private IContainer components;
        
        /// <summary>
        /// InitializeComponent has to run first because LoadStrings writes into labels it creates.
        /// The row titles stay at their design-time text "B3" and "REI-P" until SonetSdhMode is
        /// first assigned.
        /// </summary>
        public HopErrorsDetailedAppControl()
        {
            this.InitializeComponent();
            this.LoadStrings();
        }
        
        /// <summary>
        /// The factory wraps each list row, so the view items reach the same row objects that the
        /// list draws.
        /// </summary>
        protected override void  OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            this.HoB3ErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(this.m_hoB3ErrorItem);
            this.HoReiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(this.m_hoReiErrorItem);
        }

        /// <summary>
        /// Nulling both properties drops the wrapped items; they read null until the next wrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            this.HoB3ErrorViewItem = null;
            this.HoReiErrorViewItem = null;
        }
        
        private void LoadStrings()
        {
            this.m_lblErrors.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.Errors;
            this.m_lblErrorsSeconds.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.Seconds;
            this.m_lblErrorCount.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.Count;
            this.m_lblErrorRate.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.Rate;
        }
        
        /// <summary>
        /// Every mode other than Sonet falls into the SDH branch.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            if (this.m_sonetSdhMode == Ralsanex.Protocol.Client.SonetSdh.SonetSdhMode.Sonet)
            {
                this.m_hoB3ErrorItem.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopErrorB3;
                this.m_hoReiErrorItem.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.SonetHopErrorRei;
            }
            else
            {
                this.m_hoB3ErrorItem.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopErrorB3;
                this.m_hoReiErrorItem.Text = Ralsanex.Protocol.Client.SonetSdh.Properties.LanguageResources.SdhHopErrorRei;
            }
        }
        
        public IAlarmErrorAppendageViewItem HoB3ErrorViewItem
        {
            get;
            private set;
        }
        
        public IAlarmErrorAppendageViewItem HoReiErrorViewItem
        {
            get;
            private set;
        }
        
        /// <summary>
        /// The setter rewrites the titles on every assignment, even when the value is unchanged.
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            get {return m_sonetSdhMode;}
            set {m_sonetSdhMode = value; AdjustDynamicStrings();} 
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The list sits at y=20 below header labels at y=2. It has four 70 px columns: the row
        /// title plus three sub-items that start at "0", "0" and "0.00E-00". The Seconds, Count and
        /// Rate labels sit at x=84, 154 and 224, each 14 px past a column boundary.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn column71 = new XAlarmListViewColumn();
            XAlarmListViewColumn column72 = new XAlarmListViewColumn();
            XAlarmListViewColumn column73 = new XAlarmListViewColumn();
            XAlarmListViewColumn column74 = new XAlarmListViewColumn();
            this.m_lblErrors = new XTransparentLabel();
            this.m_lblErrorsSeconds = new XTransparentLabel();
            this.m_lstErrorHop = new XAlarmListView();
            this.m_hoB3ErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem24 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem25 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem26 = new XAlarmListViewSubItem();
            this.m_hoReiErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem27 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem28 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem29 = new XAlarmListViewSubItem();
            this.m_lblErrorRate = new XTransparentLabel();
            this.m_lblErrorCount = new XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AutoSize = true;
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (180)))), ((int) (((byte) (206)))), ((int) (((byte) (231)))));
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblErrors.Location = new System.Drawing.Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(43, 14);
            this.m_lblErrors.TabIndex = 2;
            this.m_lblErrors.Text = "Errors";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AutoSize = true;
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblErrorsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblErrorsSeconds.TabIndex = 1;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lstErrorHop
            // 
            this.m_lstErrorHop.AlarmOffColor = System.Drawing.Color.FromArgb(((int) (((byte) (166)))), ((int) (((byte) (224)))), ((int) (((byte) (166)))));
            this.m_lstErrorHop.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lstErrorHop.AlarmOnColor = System.Drawing.Color.FromArgb(((int) (((byte) (214)))), ((int) (((byte) (19)))), ((int) (((byte) (7)))));
            this.m_lstErrorHop.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (255)))), ((int) (((byte) (255)))));
            this.m_lstErrorHop.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorHop.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (139)))), ((int) (((byte) (179)))), ((int) (((byte) (218)))));
            column71.Width = 70;
            column72.Width = 70;
            column73.Width = 70;
            column74.Width = 70;
            this.m_lstErrorHop.Columns.AddRange(new XAlarmListViewColumn[] {
                        column71,
                        column72,
                        column73,
                        column74});
            this.m_lstErrorHop.DisabledTextColor = System.Drawing.Color.FromArgb(((int) (((byte) (178)))), ((int) (((byte) (178)))), ((int) (((byte) (178)))));
            this.m_lstErrorHop.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorHop.GridLinesColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lstErrorHop.HistoryHorizontalGridLineVisible = true;
            this.m_lstErrorHop.HistoryIndicatorPresent = true;
            this.m_lstErrorHop.HistoryIndicatorWidth = 14;
            this.m_lstErrorHop.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.Fixed;
            this.m_lstErrorHop.HistoryOnColor = System.Drawing.Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (216)))), ((int) (((byte) (0)))));
            this.m_lstErrorHop.ItemHeight = 20;
            this.m_lstErrorHop.Items.AddRange(new XAlarmListViewItem[] {
                        this.m_hoB3ErrorItem,
                        this.m_hoReiErrorItem});
            this.m_lstErrorHop.Location = new System.Drawing.Point(0, 20);
            this.m_lstErrorHop.Name = "m_lstErrorHop";
            this.m_lstErrorHop.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int) (((byte) (182)))), ((int) (((byte) (193)))), ((int) (((byte) (214)))));
            this.m_lstErrorHop.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lstErrorHop.Size = new System.Drawing.Size(310, 41);
            this.m_lstErrorHop.TabIndex = 16;
            this.m_lstErrorHop.TabStop = false;
            this.m_lstErrorHop.Text = "xAlarmListView1";
            // 
            // m_hoB3ErrorItem
            // 
            this.m_hoB3ErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_hoB3ErrorItem.Enabled = true;
            this.m_hoB3ErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoB3ErrorItem.HistoryIndicatorPresent = true;
            this.m_hoB3ErrorItem.HistoryOn = false;
            this.m_hoB3ErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOn;
            this.m_hoB3ErrorItem.Image = ((System.Drawing.Image)(null));
            this.m_hoB3ErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoB3ErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoB3ErrorItem.InheritFont = true;
            this.m_hoB3ErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_hoB3ErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoB3ErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
                        this.xAlarmListViewSubItem24,
                        this.xAlarmListViewSubItem25,
                        this.xAlarmListViewSubItem26});
            this.m_hoB3ErrorItem.Text = "B3";
            // 
            // xAlarmListViewSubItem24
            // 
            this.xAlarmListViewSubItem24.Enabled = false;
            this.xAlarmListViewSubItem24.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem24.Image = ((System.Drawing.Image)(null));
            this.xAlarmListViewSubItem24.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem24.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem24.InheritFont = true;
            this.xAlarmListViewSubItem24.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem24.Text = "0";
            // 
            // xAlarmListViewSubItem25
            // 
            this.xAlarmListViewSubItem25.Enabled = false;
            this.xAlarmListViewSubItem25.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem25.Image = ((System.Drawing.Image)(null));
            this.xAlarmListViewSubItem25.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem25.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem25.InheritFont = true;
            this.xAlarmListViewSubItem25.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem25.Text = "0";
            // 
            // xAlarmListViewSubItem26
            // 
            this.xAlarmListViewSubItem26.Enabled = false;
            this.xAlarmListViewSubItem26.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem26.Image = ((System.Drawing.Image)(null));
            this.xAlarmListViewSubItem26.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem26.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem26.InheritFont = true;
            this.xAlarmListViewSubItem26.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem26.Text = "0.00E-00";
            // 
            // m_hoReiErrorItem
            // 
            this.m_hoReiErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_hoReiErrorItem.Enabled = true;
            this.m_hoReiErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_hoReiErrorItem.HistoryIndicatorPresent = true;
            this.m_hoReiErrorItem.HistoryOn = false;
            this.m_hoReiErrorItem.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.HistoryOn;
            this.m_hoReiErrorItem.Image = ((System.Drawing.Image)(null));
            this.m_hoReiErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoReiErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_hoReiErrorItem.InheritFont = true;
            this.m_hoReiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_hoReiErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            this.m_hoReiErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
                        this.xAlarmListViewSubItem27,
                        this.xAlarmListViewSubItem28,
                        this.xAlarmListViewSubItem29});
            this.m_hoReiErrorItem.Text = "REI-P";
            // 
            // xAlarmListViewSubItem27
            // 
            this.xAlarmListViewSubItem27.Enabled = false;
            this.xAlarmListViewSubItem27.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem27.Image = ((System.Drawing.Image)(null));
            this.xAlarmListViewSubItem27.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem27.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem27.InheritFont = true;
            this.xAlarmListViewSubItem27.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem27.Text = "0";
            // 
            // xAlarmListViewSubItem28
            // 
            this.xAlarmListViewSubItem28.Enabled = false;
            this.xAlarmListViewSubItem28.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem28.Image = ((System.Drawing.Image)(null));
            this.xAlarmListViewSubItem28.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem28.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem28.InheritFont = true;
            this.xAlarmListViewSubItem28.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem28.Text = "0";
            // 
            // xAlarmListViewSubItem29
            // 
            this.xAlarmListViewSubItem29.Enabled = false;
            this.xAlarmListViewSubItem29.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xAlarmListViewSubItem29.Image = ((System.Drawing.Image)(null));
            this.xAlarmListViewSubItem29.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem29.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem29.InheritFont = true;
            this.xAlarmListViewSubItem29.StringAlignment = System.Drawing.StringAlignment.Center;
            this.xAlarmListViewSubItem29.Text = "0.00E-00";
            // 
            // m_lblErrorRate
            // 
            this.m_lblErrorRate.AvsRegistrationName = "lblErrorRate";
            this.m_lblErrorRate.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrorRate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblErrorRate.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblErrorRate.Location = new System.Drawing.Point(224, 2);
            this.m_lblErrorRate.Name = "m_lblErrorRate";
            this.m_lblErrorRate.Size = new System.Drawing.Size(38, 14);
            this.m_lblErrorRate.TabIndex = 20;
            this.m_lblErrorRate.Text = "Rate";
            // 
            // m_lblErrorCount
            // 
            this.m_lblErrorCount.AvsRegistrationName = "lblErrorCount";
            this.m_lblErrorCount.BackColor = System.Drawing.Color.Transparent;
            this.m_lblErrorCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.m_lblErrorCount.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblErrorCount.Location = new System.Drawing.Point(154, 2);
            this.m_lblErrorCount.Name = "m_lblErrorCount";
            this.m_lblErrorCount.Size = new System.Drawing.Size(42, 12);
            this.m_lblErrorCount.TabIndex = 19;
            this.m_lblErrorCount.Text = "Count";
            // 
            // HopErrorsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.Controls.Add(this.m_lstErrorHop);
            this.Controls.Add(this.m_lblErrorRate);
            this.Controls.Add(this.m_lblErrorCount);
            this.Controls.Add(this.m_lblErrors);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Name = "HopErrorsDetailedAppControl";
            this.Size = new System.Drawing.Size(310, 61);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
};
