/*
 * Shows four high-order tandem connection error rows (VIOL, IEC, OEI, REI) in an alarm list, under
 * four header labels. The constructor builds the layout, then fills the header labels from
 * language resources. Setting SonetSdhMode renames the four rows with either the SONET or the SDH
 * resource strings. The wrap override gives each row its own appendage view item, exposed through
 * the interface properties, and the unwrap override clears them again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Printing = System.Drawing.Printing;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class HopTcmErrorsDetailedAppControl : ApplicationControl, IHopTcmErrorsView, IApplicationViewContent
    {
        #region Private Fields...

        /// <summary>
        /// Nothing else calls AdjustDynamicStrings, so the row captions keep their designer text
        /// until the SonetSdhMode setter first runs.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        #endregion Private Fields...

        #region Construction...
        public HopTcmErrorsDetailedAppControl()
        {
            InitializeComponent();
            // LoadStrings must come after InitializeComponent, because the labels it writes are
            // created there and are null before it.
            LoadStrings();
        }
        #endregion Construction...

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each row gets its own view item, so the four properties stay null until this
            // override runs.
            HoTcmIecErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmIecErrorItem);
            HoTcmOeiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmOeiErrorItem);
            HoTcmViolErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmViolErrorItem);
            HoTcmReiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_hoTcmReiErrorItem);
        }
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Only the references to the wrapper items are dropped; the rows themselves stay in
            // the list with their last captions.
            HoTcmIecErrorViewItem = null;
            HoTcmOeiErrorViewItem = null;
            HoTcmViolErrorViewItem = null;
            HoTcmReiErrorViewItem = null;
        }

        #region Private Functions...
        /// <summary>
        /// Only the header labels are set here, since they read the same in both modes; the row
        /// captions depend on the mode and are set in AdjustDynamicStrings.
        /// </summary>
        private void LoadStrings()
        {
            m_lblErrors.Text = LanguageResources.Errors;
            m_lblErrorsSeconds.Text = LanguageResources.Seconds;
            m_lblCount.Text = LanguageResources.Count;
            m_lblRate.Text = LanguageResources.Rate;
        }

        private void AdjustDynamicStrings()
        {
            // Any value other than Sonet takes the SDH branch, so every other mode value shows SDH
            // captions.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_hoTcmIecErrorItem.Text = LanguageResources.SonetHopTcmErrorIec;
                m_hoTcmOeiErrorItem.Text = LanguageResources.SonetHopTcmErrorOei;
                m_hoTcmViolErrorItem.Text = LanguageResources.SonetHopTcmErrorViol;
                m_hoTcmReiErrorItem.Text = LanguageResources.SonetHopTcmErrorRei;
            }
            else
            {
                m_hoTcmIecErrorItem.Text = LanguageResources.SdhHopTcmErrorIec;
                m_hoTcmOeiErrorItem.Text = LanguageResources.SdhHopTcmErrorOei;
                m_hoTcmViolErrorItem.Text = LanguageResources.SdhHopTcmErrorViol;
                m_hoTcmReiErrorItem.Text = LanguageResources.SdhHopTcmErrorRei;
            }
        }

        #endregion Private Functions...

        #region IHopTcmErrorsView Members

        /// <summary>
        /// These four properties are assigned only by the wrap and unwrap overrides, and they are
        /// null outside that window.
        /// </summary>
        public IAlarmErrorAppendageViewItem HoTcmIecErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem HoTcmOeiErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem HoTcmViolErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem HoTcmReiErrorViewItem { get; private set; }

        public SonetSdhMode SonetSdhMode
        {
            get { return m_sonetSdhMode; }
            set
            {
                m_sonetSdhMode = value; 
                // The captions are rewritten on every assignment, even when the mode does not
                // change.
                AdjustDynamicStrings();
            }
        }
        #endregion IHopTcmErrorsView Members

        #region Designer functions...
        protected override void Dispose( bool disposing )
        {
            // The container is disposed only on an explicit dispose, and the base dispose runs on
            // both paths.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private IContainer components;
        /// <summary>
        /// The list shows its rows in the order VIOL, IEC, OEI, REI. Each row has three disabled
        /// subitems beneath columns 70, 70, 70 and 80 pixels wide.
        /// </summary>
        private XAlarmListView m_lstErrorTcmHo;
        private XAlarmListViewItem m_hoTcmViolErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem6;
        private XAlarmListViewSubItem xAlarmListViewSubItem7;
        private XAlarmListViewSubItem xAlarmListViewSubItem8;
        private XAlarmListViewItem m_hoTcmIecErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem9;
        private XAlarmListViewSubItem xAlarmListViewSubItem10;
        private XAlarmListViewSubItem xAlarmListViewSubItem11;
        private XAlarmListViewItem m_hoTcmOeiErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem12;
        private XAlarmListViewSubItem xAlarmListViewSubItem13;
        private XAlarmListViewSubItem xAlarmListViewSubItem14;
        private XAlarmListViewItem m_hoTcmReiErrorItem;
        private XAlarmListViewSubItem xAlarmListViewSubItem15;
        private XAlarmListViewSubItem xAlarmListViewSubItem16;
        private XAlarmListViewSubItem xAlarmListViewSubItem17;
        /// <summary>
        /// The header labels sit at x = 1, 84, 154 and 224 along the top strip, above the list,
        /// which starts at y = 20.
        /// </summary>
        private XTransparentLabel m_lblRate;
        private XTransparentLabel m_lblCount;
        private XTransparentLabel m_lblErrorsSeconds;
        private XTransparentLabel m_lblErrors;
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
            this.m_lstErrorTcmHo = new XAlarmListView();
            this.m_hoTcmViolErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem6 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem7 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem8 = new XAlarmListViewSubItem();
            this.m_hoTcmIecErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem9 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem10 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem11 = new XAlarmListViewSubItem();
            this.m_hoTcmOeiErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem12 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem13 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem14 = new XAlarmListViewSubItem();
            this.m_hoTcmReiErrorItem = new XAlarmListViewItem();
            this.xAlarmListViewSubItem15 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem16 = new XAlarmListViewSubItem();
            this.xAlarmListViewSubItem17 = new XAlarmListViewSubItem();
            this.m_lblRate = new XTransparentLabel();
            this.m_lblCount = new XTransparentLabel();
            this.m_lblErrorsSeconds = new XTransparentLabel();
            this.m_lblErrors = new XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstErrorTcmHo
            // 
            this.m_lstErrorTcmHo.AlarmOffColor = Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorTcmHo.AlarmOffForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorTcmHo.AlarmOnColor = Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorTcmHo.AlarmOnForeColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorTcmHo.BackColor = Color.Transparent;
            this.m_lstErrorTcmHo.BorderColor = Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 70;
            xAlarmListViewColumn3.Width = 70;
            xAlarmListViewColumn4.Width = 80;
            this.m_lstErrorTcmHo.Columns.AddRange(new XAlarmListViewColumn[] {
                                                                                 xAlarmListViewColumn1,
                                                                                 xAlarmListViewColumn2,
                                                                                 xAlarmListViewColumn3,
                                                                                 xAlarmListViewColumn4});
            this.m_lstErrorTcmHo.DisabledTextColor = Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorTcmHo.Font = new Font("Tahoma", 9F);
            this.m_lstErrorTcmHo.GridLinesColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorTcmHo.HistoryHorizontalGridLineVisible = true;
            this.m_lstErrorTcmHo.HistoryIndicatorPresent = true;
            this.m_lstErrorTcmHo.HistoryIndicatorWidth = 14;
            this.m_lstErrorTcmHo.HistoryMode = HistoryMode.OnOff;
            this.m_lstErrorTcmHo.HistoryOnColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorTcmHo.ItemHeight = 20;
            this.m_lstErrorTcmHo.Items.AddRange(new XAlarmListViewItem[] {
                                                                             this.m_hoTcmViolErrorItem,
                                                                             this.m_hoTcmIecErrorItem,
                                                                             this.m_hoTcmOeiErrorItem,
                                                                             this.m_hoTcmReiErrorItem});
            this.m_lstErrorTcmHo.Location = new Point(0, 20);
            this.m_lstErrorTcmHo.Name = "m_lstErrorTcmHo";
            this.m_lstErrorTcmHo.NoAlarmResultColor = Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorTcmHo.NoAlarmResultForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorTcmHo.Size = new Size(310, 82);
            this.m_lstErrorTcmHo.TabIndex = 10;
            this.m_lstErrorTcmHo.TabStop = false;
            this.m_lstErrorTcmHo.Text = "xAlarmListView1";
            // 
            // m_hoTcmViolErrorItem
            // 
            this.m_hoTcmViolErrorItem.AlarmState = XAlarmState.NotAvailable;
            this.m_hoTcmViolErrorItem.Enabled = true;
            this.m_hoTcmViolErrorItem.Font = new Font("Tahoma", 9F);
            this.m_hoTcmViolErrorItem.HistoryIndicatorPresent = true;
            this.m_hoTcmViolErrorItem.HistoryOn = false;
            this.m_hoTcmViolErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmViolErrorItem.Image = null;
            this.m_hoTcmViolErrorItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_hoTcmViolErrorItem.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.m_hoTcmViolErrorItem.InheritFont = true;
            this.m_hoTcmViolErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmViolErrorItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmViolErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
                                                                                        this.xAlarmListViewSubItem6,
                                                                                        this.xAlarmListViewSubItem7,
                                                                                        this.xAlarmListViewSubItem8});
            this.m_hoTcmViolErrorItem.Text = "TC-VIOL-P";
            // 
            // xAlarmListViewSubItem6
            // 
            this.xAlarmListViewSubItem6.Enabled = false;
            this.xAlarmListViewSubItem6.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem6.Image = null;
            this.xAlarmListViewSubItem6.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem6.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem6.InheritFont = true;
            this.xAlarmListViewSubItem6.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem6.Text = null;
            // 
            // xAlarmListViewSubItem7
            // 
            this.xAlarmListViewSubItem7.Enabled = false;
            this.xAlarmListViewSubItem7.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem7.Image = null;
            this.xAlarmListViewSubItem7.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem7.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem7.InheritFont = true;
            this.xAlarmListViewSubItem7.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem7.Text = null;
            // 
            // xAlarmListViewSubItem8
            // 
            this.xAlarmListViewSubItem8.Enabled = false;
            this.xAlarmListViewSubItem8.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem8.Image = null;
            this.xAlarmListViewSubItem8.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem8.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem8.InheritFont = true;
            this.xAlarmListViewSubItem8.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem8.Text = null;
            // 
            // m_hoTcmIecErrorItem
            // 
            this.m_hoTcmIecErrorItem.AlarmState = XAlarmState.NotAvailable;
            this.m_hoTcmIecErrorItem.Enabled = true;
            this.m_hoTcmIecErrorItem.Font = new Font("Tahoma", 9F);
            this.m_hoTcmIecErrorItem.HistoryIndicatorPresent = true;
            this.m_hoTcmIecErrorItem.HistoryOn = false;
            this.m_hoTcmIecErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmIecErrorItem.Image = null;
            this.m_hoTcmIecErrorItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_hoTcmIecErrorItem.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.m_hoTcmIecErrorItem.InheritFont = true;
            this.m_hoTcmIecErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmIecErrorItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmIecErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
                                                                                       this.xAlarmListViewSubItem9,
                                                                                       this.xAlarmListViewSubItem10,
                                                                                       this.xAlarmListViewSubItem11});
            this.m_hoTcmIecErrorItem.Text = "TC-IEC-P";
            // 
            // xAlarmListViewSubItem9
            // 
            this.xAlarmListViewSubItem9.Enabled = false;
            this.xAlarmListViewSubItem9.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem9.Image = null;
            this.xAlarmListViewSubItem9.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem9.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem9.InheritFont = true;
            this.xAlarmListViewSubItem9.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem9.Text = null;
            // 
            // xAlarmListViewSubItem10
            // 
            this.xAlarmListViewSubItem10.Enabled = false;
            this.xAlarmListViewSubItem10.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem10.Image = null;
            this.xAlarmListViewSubItem10.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem10.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem10.InheritFont = true;
            this.xAlarmListViewSubItem10.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem10.Text = null;
            // 
            // xAlarmListViewSubItem11
            // 
            this.xAlarmListViewSubItem11.Enabled = false;
            this.xAlarmListViewSubItem11.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem11.Image = null;
            this.xAlarmListViewSubItem11.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem11.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem11.InheritFont = true;
            this.xAlarmListViewSubItem11.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem11.Text = null;
            // 
            // m_hoTcmOeiErrorItem
            // 
            this.m_hoTcmOeiErrorItem.AlarmState = XAlarmState.NotAvailable;
            this.m_hoTcmOeiErrorItem.Enabled = true;
            this.m_hoTcmOeiErrorItem.Font = new Font("Tahoma", 9F);
            this.m_hoTcmOeiErrorItem.HistoryIndicatorPresent = true;
            this.m_hoTcmOeiErrorItem.HistoryOn = false;
            this.m_hoTcmOeiErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmOeiErrorItem.Image = null;
            this.m_hoTcmOeiErrorItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_hoTcmOeiErrorItem.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.m_hoTcmOeiErrorItem.InheritFont = true;
            this.m_hoTcmOeiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmOeiErrorItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmOeiErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
                                                                                       this.xAlarmListViewSubItem12,
                                                                                       this.xAlarmListViewSubItem13,
                                                                                       this.xAlarmListViewSubItem14});
            this.m_hoTcmOeiErrorItem.Text = "TC-OEI-P";
            // 
            // xAlarmListViewSubItem12
            // 
            this.xAlarmListViewSubItem12.Enabled = false;
            this.xAlarmListViewSubItem12.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem12.Image = null;
            this.xAlarmListViewSubItem12.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem12.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem12.InheritFont = true;
            this.xAlarmListViewSubItem12.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem12.Text = null;
            // 
            // xAlarmListViewSubItem13
            // 
            this.xAlarmListViewSubItem13.Enabled = false;
            this.xAlarmListViewSubItem13.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem13.Image = null;
            this.xAlarmListViewSubItem13.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem13.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem13.InheritFont = true;
            this.xAlarmListViewSubItem13.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem13.Text = null;
            // 
            // xAlarmListViewSubItem14
            // 
            this.xAlarmListViewSubItem14.Enabled = false;
            this.xAlarmListViewSubItem14.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem14.Image = null;
            this.xAlarmListViewSubItem14.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem14.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem14.InheritFont = true;
            this.xAlarmListViewSubItem14.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem14.Text = null;
            // 
            // m_hoTcmReiErrorItem
            // 
            this.m_hoTcmReiErrorItem.AlarmState = XAlarmState.NotAvailable;
            this.m_hoTcmReiErrorItem.Enabled = true;
            this.m_hoTcmReiErrorItem.Font = new Font("Tahoma", 9F);
            this.m_hoTcmReiErrorItem.HistoryIndicatorPresent = true;
            this.m_hoTcmReiErrorItem.HistoryOn = false;
            this.m_hoTcmReiErrorItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmReiErrorItem.Image = null;
            this.m_hoTcmReiErrorItem.ImageAlign = ContentAlignment.TopCenter;
            this.m_hoTcmReiErrorItem.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.m_hoTcmReiErrorItem.InheritFont = true;
            this.m_hoTcmReiErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmReiErrorItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmReiErrorItem.SubItems.AddRange(new XAlarmListViewSubItem[] {
                                                                                       this.xAlarmListViewSubItem15,
                                                                                       this.xAlarmListViewSubItem16,
                                                                                       this.xAlarmListViewSubItem17});
            this.m_hoTcmReiErrorItem.Text = "TC-REI-P";
            // 
            // xAlarmListViewSubItem15
            // 
            this.xAlarmListViewSubItem15.Enabled = false;
            this.xAlarmListViewSubItem15.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem15.Image = null;
            this.xAlarmListViewSubItem15.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem15.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem15.InheritFont = true;
            this.xAlarmListViewSubItem15.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem15.Text = null;
            // 
            // xAlarmListViewSubItem16
            // 
            this.xAlarmListViewSubItem16.Enabled = false;
            this.xAlarmListViewSubItem16.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem16.Image = null;
            this.xAlarmListViewSubItem16.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem16.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem16.InheritFont = true;
            this.xAlarmListViewSubItem16.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem16.Text = null;
            // 
            // xAlarmListViewSubItem17
            // 
            this.xAlarmListViewSubItem17.Enabled = false;
            this.xAlarmListViewSubItem17.Font = new Font("Tahoma", 9F);
            this.xAlarmListViewSubItem17.Image = null;
            this.xAlarmListViewSubItem17.ImageAlign = ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem17.ImageMargins = new Printing.Margins(2, 2, 2, 2);
            this.xAlarmListViewSubItem17.InheritFont = true;
            this.xAlarmListViewSubItem17.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem17.Text = null;
            // 
            // m_lblRate
            // 
            this.m_lblRate.AvsRegistrationName = "m_lblRate";
            this.m_lblRate.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRate.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRate.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRate.Location = new Point(224, 2);
            this.m_lblRate.Name = "m_lblRate";
            this.m_lblRate.Size = new Size(38, 14);
            this.m_lblRate.TabIndex = 56;
            this.m_lblRate.Text = "Rate";
            // 
            // m_lblCount
            // 
            this.m_lblCount.AvsRegistrationName = "m_lblCount";
            this.m_lblCount.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblCount.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCount.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCount.Location = new Point(154, 2);
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Size = new Size(41, 15);
            this.m_lblCount.TabIndex = 55;
            this.m_lblCount.Text = "Count";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsSeconds.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrorsSeconds.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsSeconds.Location = new Point(84, 2);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new Size(54, 14);
            this.m_lblErrorsSeconds.TabIndex = 54;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrors.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.m_lblErrors.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrors.Location = new Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new Size(43, 16);
            this.m_lblErrors.TabIndex = 53;
            this.m_lblErrors.Text = "Errors";
            // 
            // RsMsAlarmsErrorsAppControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorTcmHo);
            this.Controls.Add(this.m_lblRate);
            this.Controls.Add(this.m_lblCount);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Controls.Add(this.m_lblErrors);
            this.Name = "RsMsAlarmsErrorsAppControl";
            this.Size = new Size(310, 102);
            this.ResumeLayout(false);

        }
        #endregion 

        #endregion Designer functions...
    }
}
