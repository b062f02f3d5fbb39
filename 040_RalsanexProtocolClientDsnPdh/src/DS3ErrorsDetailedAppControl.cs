/*
 * Shows DS3 error counters as a four-row alarm list (CP-Bit, F-Bit, P-Bit, FEBE) under Errors,
 * Seconds, Count and Rate headings. The constructor builds the list and labels, then replaces the
 * built-in English captions with localized resource text. When the framework wraps the control,
 * each row is passed to the UI factory, and the resulting appendage view item is published through
 * the IDS3ErrorsView properties. Unwrapping sets those properties back to null, so they are
 * non-null only between a wrap and the next unwrap.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;
    using System.Drawing;
    using System.Drawing.Printing;
    using Ralsanex.Protocol.Application.UI;
    using System.ComponentModel;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// DS3 Errors Detailed Application Control class.
    /// </summary>
    public class DS3ErrorsDetailedAppControl :
        ApplicationControl, IDS3ErrorsView
    {
        #region Components Declaration

        private IContainer components;
        /// <summary>
        /// Rows are kept as fields so LoadStrings can relabel them and the wrap step can pass them
        /// to the factory. Each row holds three disabled, empty subitems for the seconds, count and
        /// rate columns.
        /// </summary>
        private XAlarmListViewItem m_cpBitErrorItem;
        private XAlarmListViewItem m_fBitErrorItem;
        private XAlarmListViewItem m_pBitErrorItem;
        private XAlarmListViewItem m_febeErrorItem;
        /// <summary>
        /// The list sits 20 pixels down, below the header labels at y=2. Its four columns are 70,
        /// 67, 67 and 80 pixels wide, 284 in total within its 295-pixel width.
        /// </summary>
        private XAlarmListView m_lstErrorDs3;
        private XTransparentLabel m_lblErrorsRate;
        private XTransparentLabel m_lblErrorsCount;
        private XTransparentLabel m_lblErrorsSeconds;
        private XTransparentLabel m_lblErrors;

        #endregion

        /// <summary>
        /// Class constructor.
        /// </summary>
        public DS3ErrorsDetailedAppControl()
        {
            // InitializeComponent must run first, because LoadStrings writes to the rows and
            // labels it creates, and those fields are null before it runs.
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Called when the controls are wrapped in view items, wrapping the
        /// alarm list rows.
        /// </summary>
        /// <param name="applicationUIFactory">Factory for creating the required views items.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The returned items are what callers reach through the interface properties, and they
            // wrap the rows built in InitializeComponent.
            CpBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_cpBitErrorItem);
            FBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fBitErrorItem);
            PBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_pBitErrorItem);
            FebeErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_febeErrorItem);
        }

        /// <summary>
        /// Called before the control is unwrapped from the view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clearing the references leaves the properties null until the next wrap, so callers
            // must not use them after unwrapping.
            CpBitErrorViewItem = null;
            FBitErrorViewItem = null;
            PBitErrorViewItem = null;
            FebeErrorViewItem = null;
        }

        /// <summary>
        /// Load strings method.
        /// </summary>
        private void LoadStrings()
        {
            // Overwrites the designer captions with LanguageResources text, so the hard-coded
            // English strings from InitializeComponent are replaced before the control is shown.
            m_lblErrors.Text = LanguageResources.Errors;

            m_lblErrorsSeconds.Text = LanguageResources.Seconds;
            m_lblErrorsCount.Text = LanguageResources.Count;
            m_lblErrorsRate.Text = LanguageResources.Rate;

            m_cpBitErrorItem.Text = LanguageResources.Ds3ErrorCpBit;
            m_fBitErrorItem.Text = LanguageResources.Ds3ErrorFBit;
            m_pBitErrorItem.Text = LanguageResources.Ds3ErrorPBit;
            m_febeErrorItem.Text = LanguageResources.Ds3ErrorFebe;
        }

        #region IErrorsView

        /// <summary>
        /// Gets the CP-Bit error view item.
        /// </summary>
        public IAlarmErrorAppendageViewItem CpBitErrorViewItem { get; private set; }

        /// <summary>
        /// Gets the F-Bit error view item.
        /// </summary>
        public IAlarmErrorAppendageViewItem FBitErrorViewItem { get; private set; }

        /// <summary>
        /// Gets the P-Bit error view item.
        /// </summary>
        public IAlarmErrorAppendageViewItem PBitErrorViewItem { get; private set; }

        /// <summary>
        /// Gets the FEBE error view item.
        /// </summary>
        public IAlarmErrorAppendageViewItem FebeErrorViewItem { get; private set; }

        #endregion // IErrorsView

        #region Component Designer Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only during a managed dispose and only if one exists,
            // while base.Dispose runs in every case.
            if (disposing && (components != null))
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
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn2 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn3 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn4 = new XAlarmListViewColumn();
            this.m_cpBitErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem3 = new XAlarmListViewSubItem();
            this.m_fBitErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem4 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem5 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem6 = new XAlarmListViewSubItem();
            this.m_pBitErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem7 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem8 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem9 = new XAlarmListViewSubItem();
            this.m_febeErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem10 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem11 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem12 = new XAlarmListViewSubItem();
            this.m_lstErrorDs3 = new XAlarmListView();
            this.m_lblErrorsRate = new XTransparentLabel();
            this.m_lblErrorsCount = new XTransparentLabel();
            this.m_lblErrorsSeconds = new XTransparentLabel();
            this.m_lblErrors = new XTransparentLabel();
            base.SuspendLayout();
            this.m_lstErrorDs3.AlarmOffColor = Color.FromArgb(0xa6, 0xe0, 0xa6);
            this.m_lstErrorDs3.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            this.m_lstErrorDs3.AlarmOnColor = Color.FromArgb(0xd6, 0x13, 7);
            this.m_lstErrorDs3.AlarmOnForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            this.m_lstErrorDs3.BackColor = Color.Transparent;
            this.m_lstErrorDs3.BorderColor = Color.FromArgb(0x8b, 0xb3, 0xda);
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 0x43;
            xAlarmListViewColumn3.Width = 0x43;
            xAlarmListViewColumn4.Width = 80;
            this.m_lstErrorDs3.Columns.AddRange(new XAlarmListViewColumn[] { xAlarmListViewColumn1, xAlarmListViewColumn2, xAlarmListViewColumn3, xAlarmListViewColumn4 });
            this.m_lstErrorDs3.DisabledTextColor = Color.FromArgb(0xb2, 0xb2, 0xb2);
            this.m_lstErrorDs3.Font = new Font("Tahoma", 9f);
            this.m_lstErrorDs3.GridLinesColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            this.m_lstErrorDs3.HistoryIndicatorPresent = true;
            this.m_lstErrorDs3.HistoryIndicatorWidth = 14;
            this.m_lstErrorDs3.HistoryOnColor = Color.FromArgb(0xff, 0xd8, 0);
            this.m_lstErrorDs3.ItemHeight = 20;
            this.m_lstErrorDs3.AutoSize = false;
            this.m_lstErrorDs3.HistoryMode = HistoryMode.DualMode;
            this.m_cpBitErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_cpBitErrorItem.Enabled = true;
            this.m_cpBitErrorItem.Font = new Font("Tahoma", 9f);
            this.m_cpBitErrorItem.HistoryIndicatorPresent = true;
            this.m_cpBitErrorItem.HistoryOn = false;
            this.m_cpBitErrorItem.Image = null;
            this.m_cpBitErrorItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_cpBitErrorItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_cpBitErrorItem.InheritFont = true;
            this.m_cpBitErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_cpBitErrorItem.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem1.Image = null;
            xAlarmListViewSubItem1.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem1.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem1.Text = null;
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem2.Image = null;
            xAlarmListViewSubItem2.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem2.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem2.Text = null;
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem3.Image = null;
            xAlarmListViewSubItem3.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem3.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem3.Text = null;
            this.m_cpBitErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem1, xAlarmListViewSubItem2, xAlarmListViewSubItem3 });
            this.m_cpBitErrorItem.Text = "CP-Bit";
            this.m_fBitErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_fBitErrorItem.Enabled = true;
            this.m_fBitErrorItem.Font = new Font("Tahoma", 9f);
            this.m_fBitErrorItem.HistoryIndicatorPresent = true;
            this.m_fBitErrorItem.HistoryOn = false;
            this.m_fBitErrorItem.Image = null;
            this.m_fBitErrorItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_fBitErrorItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_fBitErrorItem.InheritFont = true;
            this.m_fBitErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_fBitErrorItem.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem4.Image = null;
            xAlarmListViewSubItem4.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem4.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem4.Text = null;
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem5.Image = null;
            xAlarmListViewSubItem5.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem5.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem5.Text = null;
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem6.Image = null;
            xAlarmListViewSubItem6.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem6.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem6.Text = null;
            this.m_fBitErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem4, xAlarmListViewSubItem5, xAlarmListViewSubItem6 });
            this.m_fBitErrorItem.Text = "F-Bit";
            this.m_pBitErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_pBitErrorItem.Enabled = true;
            this.m_pBitErrorItem.Font = new Font("Tahoma", 9f);
            this.m_pBitErrorItem.HistoryIndicatorPresent = true;
            this.m_pBitErrorItem.HistoryOn = false;
            this.m_pBitErrorItem.Image = null;
            this.m_pBitErrorItem.ImageAlign = ContentAlignment.MiddleCenter;
            this.m_pBitErrorItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_pBitErrorItem.InheritFont = true;
            this.m_pBitErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_pBitErrorItem.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem7.Image = null;
            xAlarmListViewSubItem7.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem7.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem7.Text = null;
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem8.Image = null;
            xAlarmListViewSubItem8.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem8.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem8.Text = null;
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem9.Image = null;
            xAlarmListViewSubItem9.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem9.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem9.Text = null;
            this.m_pBitErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem7, xAlarmListViewSubItem8, xAlarmListViewSubItem9 });
            this.m_pBitErrorItem.Text = "P-Bit";
            this.m_febeErrorItem.AlarmState = XAlarmState.AlarmOff;
            this.m_febeErrorItem.Enabled = true;
            this.m_febeErrorItem.Font = new Font("Tahoma", 9f);
            this.m_febeErrorItem.HistoryIndicatorPresent = true;
            this.m_febeErrorItem.HistoryOn = false;
            this.m_febeErrorItem.Image = null;
            this.m_febeErrorItem.ImageAlign = ContentAlignment.MiddleCenter;
            this.m_febeErrorItem.ImageMargins = new Margins(2, 2, 2, 2);
            this.m_febeErrorItem.InheritFont = true;
            this.m_febeErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_febeErrorItem.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem10.Image = null;
            xAlarmListViewSubItem10.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem10.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem10.Text = null;
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem11.Image = null;
            xAlarmListViewSubItem11.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem11.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem11.Text = null;
            xAlarmListViewSubItem12.Enabled = false;
            xAlarmListViewSubItem12.Font = new Font("Tahoma", 9f);
            xAlarmListViewSubItem12.Image = null;
            xAlarmListViewSubItem12.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem12.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem12.InheritFont = true;
            xAlarmListViewSubItem12.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem12.Text = null;
            this.m_febeErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem10, xAlarmListViewSubItem11, xAlarmListViewSubItem12 });
            this.m_febeErrorItem.Text = "FEBE";
            this.m_lstErrorDs3.Items.AddRange(new XAlarmListViewItem[] { this.m_cpBitErrorItem, this.m_fBitErrorItem, this.m_pBitErrorItem, this.m_febeErrorItem });
            this.m_lstErrorDs3.Location = new Point(0, 20);
            this.m_lstErrorDs3.Name = "m_lstErrorDs3";
            this.m_lstErrorDs3.NoAlarmResultColor = Color.FromArgb(0xb6, 0xc1, 0xd6);
            this.m_lstErrorDs3.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            this.m_lstErrorDs3.Size = new Size(0x127, 0x52);
            this.m_lstErrorDs3.TabIndex = 0x13a;
            this.m_lstErrorDs3.TabStop = false;
            this.m_lstErrorDs3.Text = "m_lstErrorDs3";
            this.m_lblErrorsRate.AutoSize = true;
            this.m_lblErrorsRate.AvsRegistrationName = "m_lblErrorsRate";
            this.m_lblErrorsRate.BackColor = Color.Transparent;
            this.m_lblErrorsRate.Font = new Font("Tahoma", 9f);
            this.m_lblErrorsRate.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblErrorsRate.Location = new Point(230, 2);
            this.m_lblErrorsRate.Name = "m_lblErrorsRate";
            this.m_lblErrorsRate.Size = new Size(0x20, 14);
            this.m_lblErrorsRate.TabIndex = 0x13e;
            this.m_lblErrorsRate.Text = "Rate";
            this.m_lblErrorsCount.AutoSize = true;
            this.m_lblErrorsCount.AvsRegistrationName = "m_lblErrorsCount";
            this.m_lblErrorsCount.BackColor = Color.Transparent;
            this.m_lblErrorsCount.Font = new Font("Tahoma", 9f);
            this.m_lblErrorsCount.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblErrorsCount.Location = new Point(160, 2);
            this.m_lblErrorsCount.Name = "m_lblErrorsCount";
            this.m_lblErrorsCount.Size = new Size(40, 14);
            this.m_lblErrorsCount.TabIndex = 0x13d;
            this.m_lblErrorsCount.Text = "Count";
            this.m_lblErrorsSeconds.AutoSize = true;
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = Color.Transparent;
            this.m_lblErrorsSeconds.Font = new Font("Tahoma", 9f);
            this.m_lblErrorsSeconds.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblErrorsSeconds.Location = new Point(0x54, 2);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new Size(0x35, 14);
            this.m_lblErrorsSeconds.TabIndex = 0x13c;
            this.m_lblErrorsSeconds.Text = "Seconds";
            this.m_lblErrors.AutoSize = true;
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = Color.Transparent;
            this.m_lblErrors.Font = new Font("Tahoma", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.m_lblErrors.ForeColor = Color.FromArgb(0, 0, 0);
            this.m_lblErrors.Location = new Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new Size(0x2b, 14);
            this.m_lblErrors.TabIndex = 0x13b;
            this.m_lblErrors.Text = "Errors";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0xf2, 0xf2, 0xf2);
            base.Name = "DS3ErrorsDetailedAppControl";
            base.Size = new Size(0x127, 0x66);
            base.Controls.Add(this.m_lstErrorDs3);
            base.Controls.Add(this.m_lblErrorsRate);
            base.Controls.Add(this.m_lblErrorsCount);
            base.Controls.Add(this.m_lblErrorsSeconds);
            base.Controls.Add(this.m_lblErrors);
            this.AutoSize = false;
            base.ResumeLayout(false);
        }

        #endregion // Component Designer Code
    }
}
