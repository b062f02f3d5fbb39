/*
 * Builds a Windows Forms page with three alarm lists: a LOS column for up to ten optical lanes,
 * and LOC and Freq columns for up to ten CAUI lanes, each beside numbered row labels. The designer
 * method creates the lists with ten rows each. The constructor then loads localized texts and
 * gathers the row labels into index-ordered lists. On wrapping, each list row becomes an alarm
 * view item stored at the same index as its row, and the lane accessors return items by that
 * index. The lane-count setters trim rows and hide labels, and unwrapping clears the stored items.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    ///   This UI component shows the alarms of the optical lanes and of the CAUI lanes
    /// </summary>
    public class OpticalXAuilaneInterfaceAlarmsPageSmallFont
        : ApplicationPage, IOpticalXAuilaneInterfaceAlarmsView
    {
        private System.ComponentModel.IContainer components = null;
        private XLabel m_xLabel3;
        private XLabel m_xLabel2;
        private XLabel m_xLabel0;
        private XLabel m_xLabel1;
        private XAlarmListViewItem xAlarmListViewItem8;
        private XAlarmListViewSubItem xAlarmListViewSubItem8;
        private XAlarmListViewSubItem xAlarmListViewSubItem7;
        private XLabel m_labelOpticalLane;
        private XComboButton m_cboBtnLos;
        private XAlarmListViewItem xAlarmListViewItem9;
        private XAlarmListViewSubItem xAlarmListViewSubItem9;
        private XAlarmListViewSubItem xAlarmListViewSubItem10;
        private XAlarmListViewItem xAlarmListViewItem10;
        private XLabel m_lbl0;
        private XComboButton m_cboBtnFreq;
        private XAlarmListViewItem xAlarmListViewItem7;
        private RoundedGradientLabel m_lblLos;
        private XAlarmListViewSubItem xAlarmListViewSubItem6;
        private XAlarmListViewItem xAlarmListViewItem6;
        private XLabel m_lbl9;
        private XAlarmListViewSubItem xAlarmListViewSubItem104;
        private XLabel m_lbl8;
        private XLabel m_lbl7;
        private XLabel m_lbl6;
        private XAlarmListViewItem xAlarmListViewItem24;
        private XAlarmListViewSubItem xAlarmListViewSubItem103;
        private XLabel m_lbl5;
        private XLabel m_lbl4;
        private XAlarmListViewItem xAlarmListViewItem25;
        private XAlarmListViewSubItem xAlarmListViewSubItem105;
        private XLabel m_lbl3;
        private XLabel m_lbl2;
        private XLabel m_lbl1;
        private XAlarmListViewItem xAlarmListViewItem23;
        private XLabel m_labelAUILane;
        private XAlarmListViewSubItem xAlarmListViewSubItem102;
        private XAlarmListViewItem xAlarmListViewItem22;
        private XComboButton m_cboBtnLoc;
        private XAlarmListView m_almLstLoc;
        private XAlarmListViewItem xAlarmListViewItem21;
        private XAlarmListViewSubItem xAlarmListViewSubItem101;
        private XAlarmListViewItem xAlarmListViewItem26;
        private XAlarmListViewSubItem xAlarmListViewSubItem106;
        private XAlarmListViewItem xAlarmListViewItem27;
        private XAlarmListViewSubItem xAlarmListViewSubItem107;
        private XAlarmListViewItem xAlarmListViewItem28;
        private XAlarmListViewSubItem xAlarmListViewSubItem108;
        private XAlarmListViewItem xAlarmListViewItem29;
        private XAlarmListViewSubItem xAlarmListViewSubItem109;
        private XAlarmListViewItem xAlarmListViewItem30;
        private XAlarmListViewSubItem xAlarmListViewSubItem110;
        private XAlarmListViewItem xAlarmListViewItem3;
        private XAlarmListViewSubItem xAlarmListViewSubItem3;
        private XAlarmListViewSubItem xAlarmListViewSubItem2;
        private XAlarmListViewItem xAlarmListViewItem2;
        private XAlarmListViewSubItem xAlarmListViewSubItem1;
        private XAlarmListViewItem xAlarmListViewItem4;
        private XAlarmListViewSubItem xAlarmListViewSubItem4;
        private XAlarmListViewSubItem xAlarmListViewSubItem5;
        private XAlarmListViewItem xAlarmListViewItem5;
        private XAlarmListViewItem xAlarmListViewItem1;
        private XAlarmListView m_almLstFreq;
        private RoundedGradientLabel m_lblFreq;
        private RoundedGradientLabel m_lblLoc;
        private ErrorInjectionStripControl m_errorInjectionStripControl;
        private XLabel m_xLabel9;
        private XLabel m_xLabel8;
        private XLabel m_xLabel7;
        private XLabel m_xLabel6;
        private XLabel m_xLabel5;
        private XLabel m_xLabel4;
        private XAlarmListView m_almLstLos;
        private XAlarmListViewItem xAlarmListViewItem15;
        private XAlarmListViewSubItem xAlarmListViewSubItem15;
        private XAlarmListViewItem xAlarmListViewItem16;
        private XAlarmListViewSubItem xAlarmListViewSubItem16;
        private XAlarmListViewItem xAlarmListViewItem17;
        private XAlarmListViewSubItem xAlarmListViewSubItem17;
        private XAlarmListViewItem xAlarmListViewItem18;
        private XAlarmListViewSubItem xAlarmListViewSubItem18;
        private XAlarmListViewItem xAlarmListViewItem19;
        private XAlarmListViewSubItem xAlarmListViewSubItem19;
        private XAlarmListViewItem xAlarmListViewItem20;
        private XAlarmListViewSubItem xAlarmListViewSubItem20;
        private XAlarmListViewItem xAlarmListViewItem31;
        private XAlarmListViewSubItem xAlarmListViewSubItem21;
        private XAlarmListViewItem xAlarmListViewItem32;
        private XAlarmListViewSubItem xAlarmListViewSubItem22;
        private XAlarmListViewItem xAlarmListViewItem33;
        private XAlarmListViewSubItem xAlarmListViewSubItem23;
        private XAlarmListViewItem xAlarmListViewItem34;
        private XAlarmListViewSubItem xAlarmListViewSubItem24;

        /// <summary>
        /// Position in this list is the lane number the label shows ("0" to "9"), so hiding labels
        /// by position hides exactly the lanes past the requested count.
        /// </summary>
        private readonly List<XLabel> m_lstLabelOpticalLane = new List<XLabel>();
        /// <summary>
        /// Same index-to-lane rule as the optical labels, shared by both the LOC and the Freq
        /// columns.
        /// </summary>
        private readonly List<XLabel> m_lstLabelCAUILane = new List<XLabel>();
        /// <summary>
        /// Filled by Wrapp in the row order of m_almLstLos, so entry i belongs to optical lane i.
        /// It is empty before wrapping and after unwrapping, and LosAlmLane then throws
        /// ArgumentOutOfRangeException for any index.
        /// </summary>
        private readonly List<IAlarmErrorAppendageViewItem> m_lstLosAlm = new List<IAlarmErrorAppendageViewItem>();
        /// <summary>
        /// Entry i is the LOC item of CAUI lane i, taken from m_almLstLoc rows at wrap time.
        /// </summary>
        private readonly List<IAlarmErrorAppendageViewItem> m_lstLocAlm = new List<IAlarmErrorAppendageViewItem>();
        /// <summary>
        /// Entry i is the Freq item of CAUI lane i; it shares its lane index with the LOC list.
        /// </summary>
        private readonly List<IAlarmErrorAppendageViewItem> m_lstFreqAlm = new List<IAlarmErrorAppendageViewItem>();

        public OpticalXAuilaneInterfaceAlarmsPageSmallFont()
        {
            // Must run first: LoadStrings and the label lists read the fields it creates, which
            // are still null before it.
            InitializeComponent();
            // Replaces the designer's fixed texts with the LanguageResources strings.
            LoadStrings();

            #region Create list for easy access to several labels

            // The order of these Add calls defines each label's index, so keep it ascending.
            m_lstLabelOpticalLane.Add(m_xLabel0);
            m_lstLabelOpticalLane.Add(m_xLabel1);
            m_lstLabelOpticalLane.Add(m_xLabel2);
            m_lstLabelOpticalLane.Add(m_xLabel3);
            m_lstLabelOpticalLane.Add(m_xLabel4);
            m_lstLabelOpticalLane.Add(m_xLabel5);
            m_lstLabelOpticalLane.Add(m_xLabel6);
            m_lstLabelOpticalLane.Add(m_xLabel7);
            m_lstLabelOpticalLane.Add(m_xLabel8);
            m_lstLabelOpticalLane.Add(m_xLabel9);

            m_lstLabelCAUILane.Add(m_lbl0);
            m_lstLabelCAUILane.Add(m_lbl1);
            m_lstLabelCAUILane.Add(m_lbl2);
            m_lstLabelCAUILane.Add(m_lbl3);
            m_lstLabelCAUILane.Add(m_lbl4);
            m_lstLabelCAUILane.Add(m_lbl5);
            m_lstLabelCAUILane.Add(m_lbl6);
            m_lstLabelCAUILane.Add(m_lbl7);
            m_lstLabelCAUILane.Add(m_lbl8);
            m_lstLabelCAUILane.Add(m_lbl9);

            #endregion
        }

        #region Viewitem management

        /// <summary>
        /// Override that turns the page's controls into view items through the given factory.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            AuiLaneViewItem = applicationUIFactory.CreateTextViewItem(m_labelAUILane);

            // Each Wrapp call only appends. The lists are cleared solely in
            // OnUnwrapControlsFromViewItems, so a second wrap without an unwrap adds a second set
            // after the first.
            Wrapp(applicationUIFactory, m_almLstLos, m_lstLosAlm);
            Wrapp(applicationUIFactory, m_almLstLoc, m_lstLocAlm);
            Wrapp(applicationUIFactory, m_almLstFreq, m_lstFreqAlm);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // After this, AuiLaneViewItem is null and every lane accessor throws until the page is
            // wrapped again.
            AuiLaneViewItem = null;
            m_lstLosAlm.Clear();
            m_lstLocAlm.Clear();
            m_lstFreqAlm.Clear();
        }

        #endregion

        #region IOpticalXAuilaneInterfaceAlarmsView members

        #region Optical Xlane management

        /// <summary>
        ///   Return the LOS 'XAlarmErrorRowAppendageViewItem' of a particular Optical Xlane.
        /// </summary>
        /// <param name = "index">The index of the Optical Xlane</param>
        public IAlarmErrorAppendageViewItem LosAlmLane(int index)
        {
            // The index counts LOS rows as they stood at wrap time. A negative index, or one at or
            // beyond the row count, throws ArgumentOutOfRangeException.
            return m_lstLosAlm[index];
        }

        #endregion

        #region Cauif lane management

        /// <summary>
        ///   Return the LOC 'XAlarmErrorRowAppendageViewItem' of a particular Cauif Lane.
        /// </summary>
        /// <param name = "index">The index of the Cauif Lane</param>
        public IAlarmErrorAppendageViewItem LocAlmLane(int index)
        {
            // Same lookup as LosAlmLane, but over the LOC rows of the CAUI lanes.
            return m_lstLocAlm[index];
        }

        /// <summary>
        ///   Return the Freq 'XAlarmErrorRowAppendageViewItem' of a particular Cauif Lane.
        /// </summary>
        /// <param name = "index">The index of the Cauif Lane</param>
        public IAlarmErrorAppendageViewItem FreqAlmLane(int index)
        {
            // Reads the Freq list, which uses the same CAUI lane index as LocAlmLane.
            return m_lstFreqAlm[index];
        }

        /// <summary>
        /// ViewItem of the CAUI/OTU lane name
        /// </summary>
        public ITextViewItem AuiLaneViewItem { get; private set; }
        #endregion

        /// <summary>
        /// Fill the information of the 'Optical Xlane'
        /// </summary>
        public void SetNumberOfOpticalLanes(int nbLanes)
        {
            //Remove the host list extra Optical Xlane if necessary
            while (m_almLstLos.Items.Count > nbLanes)
                m_almLstLos.Items.RemoveAt(nbLanes);

            //Hide the extra labels
            foreach (XLabel lbl in m_lstLabelOpticalLane)
                if (m_lstLabelOpticalLane.IndexOf(lbl) >= nbLanes)
                    lbl.Visible = false;
        }

        /// <summary>
        /// Fill the information of the 'CAUI Lane'
        /// </summary>
        public void SetNumberOfCauiLanes(int nbLanes)
        {
            //Remove the host list extra cauif lane if necessary
            while (m_almLstLoc.Items.Count > nbLanes)
            {
                // The loop tests only the LOC count and removes the Freq row at the same index,
                // which keeps both columns in step because the designer gives each ten rows. With
                // nbLanes = 4, it runs six times, each time removing row 4, and leaves rows 0 to 3
                // in both lists. Removed rows are never re-added, so a later call with a larger
                // count does not restore them.
                m_almLstLoc.Items.RemoveAt(nbLanes);
                // Only the list controls lose rows here. Items already wrapped into m_lstLocAlm
                // and m_lstFreqAlm stay in those lists.
                m_almLstFreq.Items.RemoveAt(nbLanes);
            }

            //Hide the extra labels
            foreach (XLabel lbl in m_lstLabelCAUILane)
                if (m_lstLabelCAUILane.IndexOf(lbl) >= nbLanes)
                    lbl.Visible = false;
        }

        #endregion

        /// <summary>
        ///   Load strings
        /// </summary>
        private void LoadStrings()
        {
            // Column headers come from the resources; the designer texts are only placeholders.
            m_lblLos.Text = LanguageResources.Los;
            m_lblLoc.Text = LanguageResources.Loc;
            m_lblFreq.Text = LanguageResources.Freq;

            // All three combo buttons show the same text. The designer makes them disabled and
            // read-only.
            m_cboBtnLos.Text = LanguageResources.Seconds;
            m_cboBtnLoc.Text = LanguageResources.Seconds;
            m_cboBtnFreq.Text = LanguageResources.Seconds;

            // Only the text changes; AuiLaneViewItem wraps this label later, when the page is
            // wrapped.
            m_labelAUILane.Text = LanguageResources.CauiLane;
            m_labelOpticalLane.Text = LanguageResources.OpticalLane;
        }

        #region Utilities

        /// <summary>
        /// Adds one view item per row, in row order, so each list index equals its row index. Only
        /// the rows present at call time are wrapped.
        /// </summary>
        private void Wrapp(IApplicationUIFactory applicationUIFactory,
                           XAlarmListView listView,
                           List<IAlarmErrorAppendageViewItem> lstAddWrap)
        {
            // Relies on every row in Items being an XAlarmListViewItem; the foreach cast throws
            // InvalidCastException otherwise.
            foreach (XAlarmListViewItem item in listView.Items)
                lstAddWrap.Add(applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(item));
        }

        #endregion

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name = "disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container only on an explicit dispose with a container present. The
            // controls added to Controls are released through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called in both cases so the base page can release its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates and places every control between SuspendLayout and ResumeLayout(false). Each
        /// alarm list has a zero-width first column, a 55-pixel second column and 17-pixel rows
        /// starting at y = 69. The row labels start at y = 72 and step by 17 (72, 89, 106, …), so
        /// label i lines up with row i. The order of each Items.AddRange call sets lane order; for
        /// example, the LOS list takes items 15 to 20, then 31 to 34.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn2 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn3 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn4 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn5 = new XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn6 = new XAlarmListViewColumn();
            m_xLabel3 = new XLabel();
            m_xLabel2 = new XLabel();
            m_xLabel0 = new XLabel();
            m_xLabel1 = new XLabel();
            xAlarmListViewItem8 = new XAlarmListViewItem();
            xAlarmListViewSubItem8 = new XAlarmListViewSubItem();
            xAlarmListViewSubItem7 = new XAlarmListViewSubItem();
            m_labelOpticalLane = new XLabel();
            m_cboBtnLos = new XComboButton();
            xAlarmListViewItem9 = new XAlarmListViewItem();
            xAlarmListViewSubItem9 = new XAlarmListViewSubItem();
            xAlarmListViewSubItem10 = new XAlarmListViewSubItem();
            xAlarmListViewItem10 = new XAlarmListViewItem();
            m_lbl0 = new XLabel();
            m_cboBtnFreq = new XComboButton();
            xAlarmListViewItem7 = new XAlarmListViewItem();
            m_lblLos = new RoundedGradientLabel();
            xAlarmListViewSubItem6 = new XAlarmListViewSubItem();
            xAlarmListViewItem6 = new XAlarmListViewItem();
            m_lbl9 = new XLabel();
            xAlarmListViewSubItem104 = new XAlarmListViewSubItem();
            m_lbl8 = new XLabel();
            m_lbl7 = new XLabel();
            m_lbl6 = new XLabel();
            xAlarmListViewItem24 = new XAlarmListViewItem();
            xAlarmListViewSubItem103 = new XAlarmListViewSubItem();
            m_lbl5 = new XLabel();
            m_lbl4 = new XLabel();
            xAlarmListViewItem25 = new XAlarmListViewItem();
            xAlarmListViewSubItem105 = new XAlarmListViewSubItem();
            m_lbl3 = new XLabel();
            m_lbl2 = new XLabel();
            m_lbl1 = new XLabel();
            xAlarmListViewItem23 = new XAlarmListViewItem();
            m_labelAUILane = new XLabel();
            xAlarmListViewSubItem102 = new XAlarmListViewSubItem();
            xAlarmListViewItem22 = new XAlarmListViewItem();
            m_cboBtnLoc = new XComboButton();
            m_almLstLoc = new XAlarmListView();
            xAlarmListViewItem21 = new XAlarmListViewItem();
            xAlarmListViewSubItem101 = new XAlarmListViewSubItem();
            xAlarmListViewItem26 = new XAlarmListViewItem();
            xAlarmListViewSubItem106 = new XAlarmListViewSubItem();
            xAlarmListViewItem27 = new XAlarmListViewItem();
            xAlarmListViewSubItem107 = new XAlarmListViewSubItem();
            xAlarmListViewItem28 = new XAlarmListViewItem();
            xAlarmListViewSubItem108 = new XAlarmListViewSubItem();
            xAlarmListViewItem29 = new XAlarmListViewItem();
            xAlarmListViewSubItem109 = new XAlarmListViewSubItem();
            xAlarmListViewItem30 = new XAlarmListViewItem();
            xAlarmListViewSubItem110 = new XAlarmListViewSubItem();
            xAlarmListViewItem3 = new XAlarmListViewItem();
            xAlarmListViewSubItem3 = new XAlarmListViewSubItem();
            xAlarmListViewSubItem2 = new XAlarmListViewSubItem();
            xAlarmListViewItem2 = new XAlarmListViewItem();
            xAlarmListViewSubItem1 = new XAlarmListViewSubItem();
            xAlarmListViewItem4 = new XAlarmListViewItem();
            xAlarmListViewSubItem4 = new XAlarmListViewSubItem();
            xAlarmListViewSubItem5 = new XAlarmListViewSubItem();
            xAlarmListViewItem5 = new XAlarmListViewItem();
            xAlarmListViewItem1 = new XAlarmListViewItem();
            m_almLstFreq = new XAlarmListView();
            m_lblFreq = new RoundedGradientLabel();
            m_lblLoc = new RoundedGradientLabel();
            m_errorInjectionStripControl = new ErrorInjectionStripControl();
            m_xLabel9 = new XLabel();
            m_xLabel8 = new XLabel();
            m_xLabel7 = new XLabel();
            m_xLabel6 = new XLabel();
            m_xLabel5 = new XLabel();
            m_xLabel4 = new XLabel();
            m_almLstLos = new XAlarmListView();
            xAlarmListViewItem15 = new XAlarmListViewItem();
            xAlarmListViewSubItem15 = new XAlarmListViewSubItem();
            xAlarmListViewItem16 = new XAlarmListViewItem();
            xAlarmListViewSubItem16 = new XAlarmListViewSubItem();
            xAlarmListViewItem17 = new XAlarmListViewItem();
            xAlarmListViewSubItem17 = new XAlarmListViewSubItem();
            xAlarmListViewItem18 = new XAlarmListViewItem();
            xAlarmListViewSubItem18 = new XAlarmListViewSubItem();
            xAlarmListViewItem19 = new XAlarmListViewItem();
            xAlarmListViewSubItem19 = new XAlarmListViewSubItem();
            xAlarmListViewItem20 = new XAlarmListViewItem();
            xAlarmListViewSubItem20 = new XAlarmListViewSubItem();
            xAlarmListViewItem31 = new XAlarmListViewItem();
            xAlarmListViewSubItem21 = new XAlarmListViewSubItem();
            xAlarmListViewItem32 = new XAlarmListViewItem();
            xAlarmListViewSubItem22 = new XAlarmListViewSubItem();
            xAlarmListViewItem33 = new XAlarmListViewItem();
            xAlarmListViewSubItem23 = new XAlarmListViewSubItem();
            xAlarmListViewItem34 = new XAlarmListViewItem();
            xAlarmListViewSubItem24 = new XAlarmListViewSubItem();
            SuspendLayout();
            // 
            // m_xLabel3
            // 
            m_xLabel3.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel3.BackColor = Color.Transparent;
            m_xLabel3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel3.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel3.Location = new Point(24, 123);
            m_xLabel3.Name = "m_xLabel3";
            m_xLabel3.Size = new Size(24, 13);
            m_xLabel3.TabIndex = 385;
            m_xLabel3.Text = "3";
            // 
            // m_xLabel2
            // 
            m_xLabel2.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel2.BackColor = Color.Transparent;
            m_xLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel2.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel2.Location = new Point(24, 106);
            m_xLabel2.Name = "m_xLabel2";
            m_xLabel2.Size = new Size(24, 13);
            m_xLabel2.TabIndex = 384;
            m_xLabel2.Text = "2";
            // 
            // m_xLabel0
            // 
            m_xLabel0.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel0.BackColor = Color.Transparent;
            m_xLabel0.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel0.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel0.Location = new Point(24, 72);
            m_xLabel0.Name = "m_xLabel0";
            m_xLabel0.Size = new Size(24, 13);
            m_xLabel0.TabIndex = 387;
            m_xLabel0.Text = "0";
            // 
            // m_xLabel1
            // 
            m_xLabel1.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel1.BackColor = Color.Transparent;
            m_xLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel1.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel1.Location = new Point(24, 89);
            m_xLabel1.Name = "m_xLabel1";
            m_xLabel1.Size = new Size(24, 13);
            m_xLabel1.TabIndex = 386;
            m_xLabel1.Text = "1";
            // 
            // xAlarmListViewItem8
            // 
            xAlarmListViewItem8.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem8.Enabled = true;
            xAlarmListViewItem8.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem8.HistoryIndicatorPresent = true;
            xAlarmListViewItem8.HistoryOn = false;
            xAlarmListViewItem8.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem8.Image = null;
            xAlarmListViewItem8.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem8.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem8.InheritFont = true;
            xAlarmListViewItem8.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem8.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem8.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem8 });
            xAlarmListViewItem8.Text = null;
            // 
            // xAlarmListViewSubItem8
            // 
            xAlarmListViewSubItem8.Enabled = false;
            xAlarmListViewSubItem8.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem8.Image = null;
            xAlarmListViewSubItem8.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem8.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem8.InheritFont = true;
            xAlarmListViewSubItem8.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem8.Text = null;
            // 
            // xAlarmListViewSubItem7
            // 
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem7.Image = null;
            xAlarmListViewSubItem7.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem7.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem7.Text = null;
            // 
            // m_labelOpticalLane
            // 
            m_labelOpticalLane.AvsRegistrationName = "m_labelAUILane";
            m_labelOpticalLane.BackColor = Color.Transparent;
            m_labelOpticalLane.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_labelOpticalLane.ForeColor = Color.FromArgb(0, 0, 0);
            m_labelOpticalLane.Location = new Point(12, 22);
            m_labelOpticalLane.Name = "m_labelOpticalLane";
            m_labelOpticalLane.Size = new Size(41, 33);
            m_labelOpticalLane.TabIndex = 380;
            m_labelOpticalLane.Text = "Optical Lane";
            m_labelOpticalLane.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_cboBtnLos
            // 
            m_cboBtnLos.AnimationColor = Color.FromArgb(166, 224, 166);
            m_cboBtnLos.AnimationFrameDuration = 100;
            m_cboBtnLos.AnimationOnClick = false;
            m_cboBtnLos.AvsRegistrationName = null;
            m_cboBtnLos.DropDownElementsColumnCount = 1;
            m_cboBtnLos.Enabled = false;
            m_cboBtnLos.Font = new Font("Tahoma", 8.25F);
            m_cboBtnLos.ForeColor = Color.FromArgb(0, 0, 0);
            m_cboBtnLos.Location = new Point(59, 45);
            m_cboBtnLos.Name = "m_cboBtnLos";
            m_cboBtnLos.NumberOfAnimationFrames = 10;
            m_cboBtnLos.ReadOnly = true;
            m_cboBtnLos.RepeatKeyboardClick = false;
            m_cboBtnLos.RepeatMouseClick = false;
            m_cboBtnLos.Size = new Size(69, 23);
            m_cboBtnLos.TabIndex = 392;
            m_cboBtnLos.Text = "Seconds";
            m_cboBtnLos.UseVisualStyleBackColor = true;
            // 
            // xAlarmListViewItem9
            // 
            xAlarmListViewItem9.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem9.Enabled = true;
            xAlarmListViewItem9.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem9.HistoryIndicatorPresent = true;
            xAlarmListViewItem9.HistoryOn = false;
            xAlarmListViewItem9.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem9.Image = null;
            xAlarmListViewItem9.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem9.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem9.InheritFont = true;
            xAlarmListViewItem9.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem9.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem9.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem9 });
            xAlarmListViewItem9.Text = null;
            // 
            // xAlarmListViewSubItem9
            // 
            xAlarmListViewSubItem9.Enabled = false;
            xAlarmListViewSubItem9.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem9.Image = null;
            xAlarmListViewSubItem9.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem9.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem9.InheritFont = true;
            xAlarmListViewSubItem9.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem9.Text = null;
            // 
            // xAlarmListViewSubItem10
            // 
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem10.Image = null;
            xAlarmListViewSubItem10.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem10.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem10.Text = null;
            // 
            // xAlarmListViewItem10
            // 
            xAlarmListViewItem10.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem10.Enabled = true;
            xAlarmListViewItem10.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem10.HistoryIndicatorPresent = true;
            xAlarmListViewItem10.HistoryOn = false;
            xAlarmListViewItem10.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem10.Image = null;
            xAlarmListViewItem10.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem10.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem10.InheritFont = true;
            xAlarmListViewItem10.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem10.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem10.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem10 });
            xAlarmListViewItem10.Text = null;
            // 
            // m_lbl0
            // 
            m_lbl0.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl0.BackColor = Color.Transparent;
            m_lbl0.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl0.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl0.Location = new Point(264, 72);
            m_lbl0.Name = "m_lbl0";
            m_lbl0.Size = new Size(24, 13);
            m_lbl0.TabIndex = 372;
            m_lbl0.Text = "0";
            // 
            // m_cboBtnFreq
            // 
            m_cboBtnFreq.AnimationColor = Color.FromArgb(166, 224, 166);
            m_cboBtnFreq.AnimationFrameDuration = 100;
            m_cboBtnFreq.AnimationOnClick = false;
            m_cboBtnFreq.AvsRegistrationName = null;
            m_cboBtnFreq.DropDownElementsColumnCount = 1;
            m_cboBtnFreq.Enabled = false;
            m_cboBtnFreq.Font = new Font("Tahoma", 8.25F);
            m_cboBtnFreq.ForeColor = Color.FromArgb(0, 0, 0);
            m_cboBtnFreq.Location = new Point(374, 45);
            m_cboBtnFreq.Name = "m_cboBtnFreq";
            m_cboBtnFreq.NumberOfAnimationFrames = 10;
            m_cboBtnFreq.ReadOnly = true;
            m_cboBtnFreq.RepeatKeyboardClick = false;
            m_cboBtnFreq.RepeatMouseClick = false;
            m_cboBtnFreq.Size = new Size(69, 23);
            m_cboBtnFreq.TabIndex = 379;
            m_cboBtnFreq.Text = "Seconds";
            m_cboBtnFreq.UseVisualStyleBackColor = true;
            // 
            // xAlarmListViewItem7
            // 
            xAlarmListViewItem7.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem7.Enabled = true;
            xAlarmListViewItem7.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem7.HistoryIndicatorPresent = true;
            xAlarmListViewItem7.HistoryOn = false;
            xAlarmListViewItem7.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem7.Image = null;
            xAlarmListViewItem7.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem7.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem7.InheritFont = true;
            xAlarmListViewItem7.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem7.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem7.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem7 });
            xAlarmListViewItem7.Text = null;
            // 
            // m_lblLos
            // 
            m_lblLos.BackColor = Color.FromArgb(242, 242, 242);
            m_lblLos.DrawCorners = Corners.TopLeft | Corners.TopRight;
            m_lblLos.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_lblLos.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblLos.Location = new Point(59, 12);
            m_lblLos.Name = "m_lblLos";
            m_lblLos.Size = new Size(69, 32);
            m_lblLos.TabIndex = 383;
            m_lblLos.TabStop = true;
            m_lblLos.Text = "LOS";
            m_lblLos.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // xAlarmListViewSubItem6
            // 
            xAlarmListViewSubItem6.Enabled = false;
            xAlarmListViewSubItem6.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem6.Image = null;
            xAlarmListViewSubItem6.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem6.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem6.InheritFont = true;
            xAlarmListViewSubItem6.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem6.Text = null;
            // 
            // xAlarmListViewItem6
            // 
            xAlarmListViewItem6.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem6.Enabled = true;
            xAlarmListViewItem6.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem6.HistoryIndicatorPresent = true;
            xAlarmListViewItem6.HistoryOn = false;
            xAlarmListViewItem6.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem6.Image = null;
            xAlarmListViewItem6.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem6.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem6.InheritFont = true;
            xAlarmListViewItem6.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem6.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem6.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem6 });
            xAlarmListViewItem6.Text = null;
            // 
            // m_lbl9
            // 
            m_lbl9.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl9.BackColor = Color.Transparent;
            m_lbl9.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl9.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl9.Location = new Point(264, 225);
            m_lbl9.Name = "m_lbl9";
            m_lbl9.Size = new Size(24, 13);
            m_lbl9.TabIndex = 371;
            m_lbl9.Text = "9";
            // 
            // xAlarmListViewSubItem104
            // 
            xAlarmListViewSubItem104.Enabled = false;
            xAlarmListViewSubItem104.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem104.Image = null;
            xAlarmListViewSubItem104.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem104.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem104.InheritFont = true;
            xAlarmListViewSubItem104.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem104.Text = null;
            // 
            // m_lbl8
            // 
            m_lbl8.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl8.BackColor = Color.Transparent;
            m_lbl8.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl8.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl8.Location = new Point(264, 208);
            m_lbl8.Name = "m_lbl8";
            m_lbl8.Size = new Size(24, 13);
            m_lbl8.TabIndex = 370;
            m_lbl8.Text = "8";
            // 
            // m_lbl7
            // 
            m_lbl7.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl7.BackColor = Color.Transparent;
            m_lbl7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl7.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl7.Location = new Point(264, 191);
            m_lbl7.Name = "m_lbl7";
            m_lbl7.Size = new Size(24, 13);
            m_lbl7.TabIndex = 375;
            m_lbl7.Text = "7";
            // 
            // m_lbl6
            // 
            m_lbl6.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl6.BackColor = Color.Transparent;
            m_lbl6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl6.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl6.Location = new Point(264, 174);
            m_lbl6.Name = "m_lbl6";
            m_lbl6.Size = new Size(24, 13);
            m_lbl6.TabIndex = 374;
            m_lbl6.Text = "6";
            // 
            // xAlarmListViewItem24
            // 
            xAlarmListViewItem24.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem24.Enabled = true;
            xAlarmListViewItem24.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem24.HistoryIndicatorPresent = true;
            xAlarmListViewItem24.HistoryOn = false;
            xAlarmListViewItem24.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem24.Image = null;
            xAlarmListViewItem24.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem24.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem24.InheritFont = true;
            xAlarmListViewItem24.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem24.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem24.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem104 });
            xAlarmListViewItem24.Text = "1234567";
            // 
            // xAlarmListViewSubItem103
            // 
            xAlarmListViewSubItem103.Enabled = false;
            xAlarmListViewSubItem103.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem103.Image = null;
            xAlarmListViewSubItem103.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem103.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem103.InheritFont = true;
            xAlarmListViewSubItem103.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem103.Text = null;
            // 
            // m_lbl5
            // 
            m_lbl5.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl5.BackColor = Color.Transparent;
            m_lbl5.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl5.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl5.Location = new Point(264, 157);
            m_lbl5.Name = "m_lbl5";
            m_lbl5.Size = new Size(24, 13);
            m_lbl5.TabIndex = 373;
            m_lbl5.Text = "5";
            // 
            // m_lbl4
            // 
            m_lbl4.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl4.BackColor = Color.Transparent;
            m_lbl4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl4.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl4.Location = new Point(264, 140);
            m_lbl4.Name = "m_lbl4";
            m_lbl4.Size = new Size(24, 13);
            m_lbl4.TabIndex = 368;
            m_lbl4.Text = "4";
            // 
            // xAlarmListViewItem25
            // 
            xAlarmListViewItem25.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem25.Enabled = true;
            xAlarmListViewItem25.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem25.HistoryIndicatorPresent = true;
            xAlarmListViewItem25.HistoryOn = false;
            xAlarmListViewItem25.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem25.Image = null;
            xAlarmListViewItem25.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem25.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem25.InheritFont = true;
            xAlarmListViewItem25.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem25.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem25.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem105 });
            xAlarmListViewItem25.Text = null;
            // 
            // xAlarmListViewSubItem105
            // 
            xAlarmListViewSubItem105.Enabled = false;
            xAlarmListViewSubItem105.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem105.Image = null;
            xAlarmListViewSubItem105.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem105.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem105.InheritFont = true;
            xAlarmListViewSubItem105.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem105.Text = null;
            // 
            // m_lbl3
            // 
            m_lbl3.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl3.BackColor = Color.Transparent;
            m_lbl3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl3.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl3.Location = new Point(264, 123);
            m_lbl3.Name = "m_lbl3";
            m_lbl3.Size = new Size(24, 13);
            m_lbl3.TabIndex = 367;
            m_lbl3.Text = "3";
            // 
            // m_lbl2
            // 
            m_lbl2.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl2.BackColor = Color.Transparent;
            m_lbl2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl2.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl2.Location = new Point(264, 106);
            m_lbl2.Name = "m_lbl2";
            m_lbl2.Size = new Size(24, 13);
            m_lbl2.TabIndex = 366;
            m_lbl2.Text = "2";
            // 
            // m_lbl1
            // 
            m_lbl1.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_lbl1.BackColor = Color.Transparent;
            m_lbl1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_lbl1.ForeColor = Color.FromArgb(0, 0, 0);
            m_lbl1.Location = new Point(264, 89);
            m_lbl1.Name = "m_lbl1";
            m_lbl1.Size = new Size(24, 13);
            m_lbl1.TabIndex = 369;
            m_lbl1.Text = "1";
            // 
            // xAlarmListViewItem23
            // 
            xAlarmListViewItem23.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem23.Enabled = true;
            xAlarmListViewItem23.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem23.HistoryIndicatorPresent = true;
            xAlarmListViewItem23.HistoryOn = false;
            xAlarmListViewItem23.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem23.Image = null;
            xAlarmListViewItem23.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem23.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem23.InheritFont = true;
            xAlarmListViewItem23.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem23.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem23.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem103 });
            xAlarmListViewItem23.Text = "1234567";
            // 
            // m_labelAUILane
            // 
            m_labelAUILane.AvsRegistrationName = "m_labelAUILane";
            m_labelAUILane.BackColor = Color.Transparent;
            m_labelAUILane.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_labelAUILane.ForeColor = Color.FromArgb(0, 0, 0);
            m_labelAUILane.Location = new Point(256, 22);
            m_labelAUILane.Name = "m_labelAUILane";
            m_labelAUILane.Size = new Size(37, 33);
            m_labelAUILane.TabIndex = 363;
            m_labelAUILane.Text = "CAUI Lane";
            // 
            // xAlarmListViewSubItem102
            // 
            xAlarmListViewSubItem102.Enabled = false;
            xAlarmListViewSubItem102.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem102.Image = null;
            xAlarmListViewSubItem102.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem102.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem102.InheritFont = true;
            xAlarmListViewSubItem102.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem102.Text = "1234567";
            // 
            // xAlarmListViewItem22
            // 
            xAlarmListViewItem22.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem22.Enabled = true;
            xAlarmListViewItem22.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem22.HistoryIndicatorPresent = true;
            xAlarmListViewItem22.HistoryOn = false;
            xAlarmListViewItem22.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem22.Image = null;
            xAlarmListViewItem22.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem22.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem22.InheritFont = true;
            xAlarmListViewItem22.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem22.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem22.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem102 });
            xAlarmListViewItem22.Text = "1234567";
            // 
            // m_cboBtnLoc
            // 
            m_cboBtnLoc.AnimationColor = Color.FromArgb(166, 224, 166);
            m_cboBtnLoc.AnimationFrameDuration = 100;
            m_cboBtnLoc.AnimationOnClick = false;
            m_cboBtnLoc.AvsRegistrationName = null;
            m_cboBtnLoc.DropDownElementsColumnCount = 1;
            m_cboBtnLoc.Enabled = false;
            m_cboBtnLoc.Font = new Font("Tahoma", 8.25F);
            m_cboBtnLoc.ForeColor = Color.FromArgb(0, 0, 0);
            m_cboBtnLoc.Location = new Point(299, 45);
            m_cboBtnLoc.Name = "m_cboBtnLoc";
            m_cboBtnLoc.NumberOfAnimationFrames = 10;
            m_cboBtnLoc.ReadOnly = true;
            m_cboBtnLoc.RepeatKeyboardClick = false;
            m_cboBtnLoc.RepeatMouseClick = false;
            m_cboBtnLoc.Size = new Size(69, 23);
            m_cboBtnLoc.TabIndex = 378;
            m_cboBtnLoc.Text = "Seconds";
            m_cboBtnLoc.UseVisualStyleBackColor = true;
            // 
            // m_almLstLoc
            // 
            m_almLstLoc.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_almLstLoc.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_almLstLoc.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_almLstLoc.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_almLstLoc.BackColor = Color.Transparent;
            m_almLstLoc.BorderColor = Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 0;
            xAlarmListViewColumn2.Width = 55;
            m_almLstLoc.Columns.AddRange(new XAlarmListViewColumn[] { xAlarmListViewColumn1, xAlarmListViewColumn2 });
            m_almLstLoc.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_almLstLoc.Font = new Font("Tahoma", 8.25F);
            m_almLstLoc.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_almLstLoc.HistoryHorizontalGridLineVisible = true;
            m_almLstLoc.HistoryIndicatorPresent = true;
            m_almLstLoc.HistoryIndicatorWidth = 14;
            m_almLstLoc.HistoryMode = HistoryMode.DualMode;
            m_almLstLoc.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_almLstLoc.ItemHeight = 17;
            m_almLstLoc.Items.AddRange(new XAlarmListViewItem[] { xAlarmListViewItem21, xAlarmListViewItem22, xAlarmListViewItem23, xAlarmListViewItem24, xAlarmListViewItem25, xAlarmListViewItem26, xAlarmListViewItem27, xAlarmListViewItem28, xAlarmListViewItem29, xAlarmListViewItem30 });
            m_almLstLoc.Location = new Point(299, 69);
            m_almLstLoc.Name = "m_almLstLoc";
            m_almLstLoc.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_almLstLoc.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_almLstLoc.RoundedCorners = Corners.BottomLeft | Corners.BottomRight;
            m_almLstLoc.Size = new Size(69, 175);
            m_almLstLoc.TabIndex = 377;
            m_almLstLoc.TabStop = false;
            m_almLstLoc.Text = "m_almLstPatternLoss";
            // 
            // xAlarmListViewItem21
            // 
            xAlarmListViewItem21.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem21.Enabled = true;
            xAlarmListViewItem21.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem21.HistoryIndicatorPresent = true;
            xAlarmListViewItem21.HistoryOn = false;
            xAlarmListViewItem21.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem21.Image = null;
            xAlarmListViewItem21.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem21.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem21.InheritFont = true;
            xAlarmListViewItem21.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem21.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem21.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem101 });
            xAlarmListViewItem21.Text = "1234567";
            // 
            // xAlarmListViewSubItem101
            // 
            xAlarmListViewSubItem101.Enabled = false;
            xAlarmListViewSubItem101.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem101.Image = null;
            xAlarmListViewSubItem101.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem101.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem101.InheritFont = true;
            xAlarmListViewSubItem101.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem101.Text = null;
            // 
            // xAlarmListViewItem26
            // 
            xAlarmListViewItem26.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem26.Enabled = true;
            xAlarmListViewItem26.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem26.HistoryIndicatorPresent = true;
            xAlarmListViewItem26.HistoryOn = false;
            xAlarmListViewItem26.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem26.Image = null;
            xAlarmListViewItem26.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem26.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem26.InheritFont = true;
            xAlarmListViewItem26.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem26.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem26.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem106 });
            xAlarmListViewItem26.Text = null;
            // 
            // xAlarmListViewSubItem106
            // 
            xAlarmListViewSubItem106.Enabled = false;
            xAlarmListViewSubItem106.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem106.Image = null;
            xAlarmListViewSubItem106.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem106.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem106.InheritFont = true;
            xAlarmListViewSubItem106.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem106.Text = null;
            // 
            // xAlarmListViewItem27
            // 
            xAlarmListViewItem27.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem27.Enabled = true;
            xAlarmListViewItem27.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem27.HistoryIndicatorPresent = true;
            xAlarmListViewItem27.HistoryOn = false;
            xAlarmListViewItem27.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem27.Image = null;
            xAlarmListViewItem27.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem27.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem27.InheritFont = true;
            xAlarmListViewItem27.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem27.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem27.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem107 });
            xAlarmListViewItem27.Text = null;
            // 
            // xAlarmListViewSubItem107
            // 
            xAlarmListViewSubItem107.Enabled = false;
            xAlarmListViewSubItem107.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem107.Image = null;
            xAlarmListViewSubItem107.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem107.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem107.InheritFont = true;
            xAlarmListViewSubItem107.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem107.Text = null;
            // 
            // xAlarmListViewItem28
            // 
            xAlarmListViewItem28.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem28.Enabled = true;
            xAlarmListViewItem28.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem28.HistoryIndicatorPresent = true;
            xAlarmListViewItem28.HistoryOn = false;
            xAlarmListViewItem28.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem28.Image = null;
            xAlarmListViewItem28.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem28.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem28.InheritFont = true;
            xAlarmListViewItem28.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem28.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem28.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem108 });
            xAlarmListViewItem28.Text = null;
            // 
            // xAlarmListViewSubItem108
            // 
            xAlarmListViewSubItem108.Enabled = false;
            xAlarmListViewSubItem108.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem108.Image = null;
            xAlarmListViewSubItem108.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem108.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem108.InheritFont = true;
            xAlarmListViewSubItem108.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem108.Text = null;
            // 
            // xAlarmListViewItem29
            // 
            xAlarmListViewItem29.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem29.Enabled = true;
            xAlarmListViewItem29.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem29.HistoryIndicatorPresent = true;
            xAlarmListViewItem29.HistoryOn = false;
            xAlarmListViewItem29.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem29.Image = null;
            xAlarmListViewItem29.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem29.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem29.InheritFont = true;
            xAlarmListViewItem29.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem29.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem29.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem109 });
            xAlarmListViewItem29.Text = null;
            // 
            // xAlarmListViewSubItem109
            // 
            xAlarmListViewSubItem109.Enabled = false;
            xAlarmListViewSubItem109.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem109.Image = null;
            xAlarmListViewSubItem109.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem109.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem109.InheritFont = true;
            xAlarmListViewSubItem109.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem109.Text = null;
            // 
            // xAlarmListViewItem30
            // 
            xAlarmListViewItem30.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem30.Enabled = true;
            xAlarmListViewItem30.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem30.HistoryIndicatorPresent = true;
            xAlarmListViewItem30.HistoryOn = false;
            xAlarmListViewItem30.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem30.Image = null;
            xAlarmListViewItem30.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem30.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem30.InheritFont = true;
            xAlarmListViewItem30.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem30.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem30.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem110 });
            xAlarmListViewItem30.Text = null;
            // 
            // xAlarmListViewSubItem110
            // 
            xAlarmListViewSubItem110.Enabled = false;
            xAlarmListViewSubItem110.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem110.Image = null;
            xAlarmListViewSubItem110.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem110.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem110.InheritFont = true;
            xAlarmListViewSubItem110.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem110.Text = null;
            // 
            // xAlarmListViewItem3
            // 
            xAlarmListViewItem3.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem3.Enabled = true;
            xAlarmListViewItem3.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem3.HistoryIndicatorPresent = true;
            xAlarmListViewItem3.HistoryOn = false;
            xAlarmListViewItem3.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem3.Image = null;
            xAlarmListViewItem3.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem3.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem3.InheritFont = true;
            xAlarmListViewItem3.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem3.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem3.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem3 });
            xAlarmListViewItem3.Text = "1234567";
            // 
            // xAlarmListViewSubItem3
            // 
            xAlarmListViewSubItem3.Enabled = false;
            xAlarmListViewSubItem3.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem3.Image = null;
            xAlarmListViewSubItem3.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem3.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem3.InheritFont = true;
            xAlarmListViewSubItem3.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem3.Text = null;
            // 
            // xAlarmListViewSubItem2
            // 
            xAlarmListViewSubItem2.Enabled = false;
            xAlarmListViewSubItem2.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem2.Image = null;
            xAlarmListViewSubItem2.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem2.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem2.InheritFont = true;
            xAlarmListViewSubItem2.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem2.Text = "1234567";
            // 
            // xAlarmListViewItem2
            // 
            xAlarmListViewItem2.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem2.Enabled = true;
            xAlarmListViewItem2.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem2.HistoryIndicatorPresent = true;
            xAlarmListViewItem2.HistoryOn = false;
            xAlarmListViewItem2.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem2.Image = null;
            xAlarmListViewItem2.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem2.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem2.InheritFont = true;
            xAlarmListViewItem2.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem2.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem2.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem2 });
            xAlarmListViewItem2.Text = "1234567";
            // 
            // xAlarmListViewSubItem1
            // 
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem1.Image = null;
            xAlarmListViewSubItem1.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem1.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem1.Text = null;
            // 
            // xAlarmListViewItem4
            // 
            xAlarmListViewItem4.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem4.Enabled = true;
            xAlarmListViewItem4.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem4.HistoryIndicatorPresent = true;
            xAlarmListViewItem4.HistoryOn = false;
            xAlarmListViewItem4.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem4.Image = null;
            xAlarmListViewItem4.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem4.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem4.InheritFont = true;
            xAlarmListViewItem4.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem4.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem4.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem4 });
            xAlarmListViewItem4.Text = "1234567";
            // 
            // xAlarmListViewSubItem4
            // 
            xAlarmListViewSubItem4.Enabled = false;
            xAlarmListViewSubItem4.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem4.Image = null;
            xAlarmListViewSubItem4.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem4.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem4.InheritFont = true;
            xAlarmListViewSubItem4.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem4.Text = null;
            // 
            // xAlarmListViewSubItem5
            // 
            xAlarmListViewSubItem5.Enabled = false;
            xAlarmListViewSubItem5.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem5.Image = null;
            xAlarmListViewSubItem5.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem5.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem5.InheritFont = true;
            xAlarmListViewSubItem5.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem5.Text = null;
            // 
            // xAlarmListViewItem5
            // 
            xAlarmListViewItem5.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem5.Enabled = true;
            xAlarmListViewItem5.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem5.HistoryIndicatorPresent = true;
            xAlarmListViewItem5.HistoryOn = false;
            xAlarmListViewItem5.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem5.Image = null;
            xAlarmListViewItem5.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem5.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem5.InheritFont = true;
            xAlarmListViewItem5.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem5.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem5.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem5 });
            xAlarmListViewItem5.Text = null;
            // 
            // xAlarmListViewItem1
            // 
            xAlarmListViewItem1.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem1.Enabled = true;
            xAlarmListViewItem1.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem1.HistoryIndicatorPresent = true;
            xAlarmListViewItem1.HistoryOn = false;
            xAlarmListViewItem1.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem1.Image = null;
            xAlarmListViewItem1.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem1.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem1.InheritFont = true;
            xAlarmListViewItem1.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem1.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem1.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem1 });
            xAlarmListViewItem1.Text = "1234567";
            // 
            // m_almLstFreq
            // 
            m_almLstFreq.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_almLstFreq.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_almLstFreq.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_almLstFreq.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_almLstFreq.BackColor = Color.Transparent;
            m_almLstFreq.BorderColor = Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn3.Width = 0;
            xAlarmListViewColumn4.Width = 55;
            m_almLstFreq.Columns.AddRange(new XAlarmListViewColumn[] { xAlarmListViewColumn3, xAlarmListViewColumn4 });
            m_almLstFreq.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_almLstFreq.Font = new Font("Tahoma", 8.25F);
            m_almLstFreq.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_almLstFreq.HistoryHorizontalGridLineVisible = true;
            m_almLstFreq.HistoryIndicatorPresent = true;
            m_almLstFreq.HistoryIndicatorWidth = 14;
            m_almLstFreq.HistoryMode = HistoryMode.DualMode;
            m_almLstFreq.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_almLstFreq.ItemHeight = 17;
            m_almLstFreq.Items.AddRange(new XAlarmListViewItem[] { xAlarmListViewItem1, xAlarmListViewItem2, xAlarmListViewItem3, xAlarmListViewItem4, xAlarmListViewItem5, xAlarmListViewItem6, xAlarmListViewItem7, xAlarmListViewItem8, xAlarmListViewItem9, xAlarmListViewItem10 });
            m_almLstFreq.Location = new Point(374, 69);
            m_almLstFreq.Name = "m_almLstFreq";
            m_almLstFreq.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_almLstFreq.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_almLstFreq.RoundedCorners = Corners.BottomLeft | Corners.BottomRight;
            m_almLstFreq.Size = new Size(69, 175);
            m_almLstFreq.TabIndex = 376;
            m_almLstFreq.TabStop = false;
            m_almLstFreq.Text = "m_almLstPatternLoss";
            // 
            // m_lblFreq
            // 
            m_lblFreq.BackColor = Color.FromArgb(242, 242, 242);
            m_lblFreq.DrawCorners = Corners.TopLeft | Corners.TopRight;
            m_lblFreq.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_lblFreq.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblFreq.Location = new Point(374, 12);
            m_lblFreq.Name = "m_lblFreq";
            m_lblFreq.Size = new Size(69, 32);
            m_lblFreq.TabIndex = 364;
            m_lblFreq.TabStop = true;
            m_lblFreq.Text = "Freq.";
            m_lblFreq.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_lblLoc
            // 
            m_lblLoc.BackColor = Color.FromArgb(242, 242, 242);
            m_lblLoc.DrawCorners = Corners.TopLeft | Corners.TopRight;
            m_lblLoc.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_lblLoc.ForeColor = Color.FromArgb(0, 0, 0);
            m_lblLoc.Location = new Point(299, 12);
            m_lblLoc.Name = "m_lblLoc";
            m_lblLoc.Size = new Size(69, 32);
            m_lblLoc.TabIndex = 365;
            m_lblLoc.TabStop = true;
            m_lblLoc.Text = "LOC";
            m_lblLoc.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_errorInjectionStripControl
            // 
            m_errorInjectionStripControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            m_errorInjectionStripControl.BackColor = Color.LightSteelBlue;
            m_errorInjectionStripControl.ContinuousInjectionMode = false;
            m_errorInjectionStripControl.ForeColor = SystemColors.ControlText;
            m_errorInjectionStripControl.Location = new Point(0, 282);
            m_errorInjectionStripControl.Name = "m_errorInjectionStripControl";
            m_errorInjectionStripControl.Size = new Size(293, 48);
            m_errorInjectionStripControl.TabIndex = 394;
            // 
            // m_xLabel9
            // 
            m_xLabel9.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel9.BackColor = Color.Transparent;
            m_xLabel9.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel9.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel9.Location = new Point(24, 225);
            m_xLabel9.Name = "m_xLabel9";
            m_xLabel9.Size = new Size(24, 13);
            m_xLabel9.TabIndex = 397;
            m_xLabel9.Text = "9";
            // 
            // m_xLabel8
            // 
            m_xLabel8.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel8.BackColor = Color.Transparent;
            m_xLabel8.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel8.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel8.Location = new Point(24, 208);
            m_xLabel8.Name = "m_xLabel8";
            m_xLabel8.Size = new Size(24, 13);
            m_xLabel8.TabIndex = 396;
            m_xLabel8.Text = "8";
            // 
            // m_xLabel7
            // 
            m_xLabel7.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel7.BackColor = Color.Transparent;
            m_xLabel7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel7.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel7.Location = new Point(24, 191);
            m_xLabel7.Name = "m_xLabel7";
            m_xLabel7.Size = new Size(24, 13);
            m_xLabel7.TabIndex = 400;
            m_xLabel7.Text = "7";
            // 
            // m_xLabel6
            // 
            m_xLabel6.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel6.BackColor = Color.Transparent;
            m_xLabel6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel6.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel6.Location = new Point(24, 174);
            m_xLabel6.Name = "m_xLabel6";
            m_xLabel6.Size = new Size(24, 13);
            m_xLabel6.TabIndex = 399;
            m_xLabel6.Text = "6";
            // 
            // m_xLabel5
            // 
            m_xLabel5.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel5.BackColor = Color.Transparent;
            m_xLabel5.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel5.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel5.Location = new Point(24, 157);
            m_xLabel5.Name = "m_xLabel5";
            m_xLabel5.Size = new Size(24, 13);
            m_xLabel5.TabIndex = 398;
            m_xLabel5.Text = "5";
            // 
            // m_xLabel4
            // 
            m_xLabel4.AvsRegistrationName = "m_lblRsMsErrorSeconds";
            m_xLabel4.BackColor = Color.Transparent;
            m_xLabel4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_xLabel4.ForeColor = Color.FromArgb(0, 0, 0);
            m_xLabel4.Location = new Point(24, 140);
            m_xLabel4.Name = "m_xLabel4";
            m_xLabel4.Size = new Size(24, 13);
            m_xLabel4.TabIndex = 395;
            m_xLabel4.Text = "4";
            // 
            // m_almLstLos
            // 
            m_almLstLos.AlarmOffColor = Color.FromArgb(166, 224, 166);
            m_almLstLos.AlarmOffForeColor = Color.FromArgb(0, 0, 0);
            m_almLstLos.AlarmOnColor = Color.FromArgb(214, 19, 7);
            m_almLstLos.AlarmOnForeColor = Color.FromArgb(255, 255, 255);
            m_almLstLos.BackColor = Color.Transparent;
            m_almLstLos.BorderColor = Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn5.Width = 0;
            xAlarmListViewColumn6.Width = 55;
            m_almLstLos.Columns.AddRange(new XAlarmListViewColumn[] { xAlarmListViewColumn5, xAlarmListViewColumn6 });
            m_almLstLos.DisabledTextColor = Color.FromArgb(178, 178, 178);
            m_almLstLos.Font = new Font("Tahoma", 8.25F);
            m_almLstLos.GridLinesColor = Color.FromArgb(242, 242, 242);
            m_almLstLos.HistoryHorizontalGridLineVisible = true;
            m_almLstLos.HistoryIndicatorPresent = true;
            m_almLstLos.HistoryIndicatorWidth = 14;
            m_almLstLos.HistoryMode = HistoryMode.DualMode;
            m_almLstLos.HistoryOnColor = Color.FromArgb(255, 216, 0);
            m_almLstLos.ItemHeight = 17;
            m_almLstLos.Items.AddRange(new XAlarmListViewItem[] { xAlarmListViewItem15, xAlarmListViewItem16, xAlarmListViewItem17, xAlarmListViewItem18, xAlarmListViewItem19, xAlarmListViewItem20, xAlarmListViewItem31, xAlarmListViewItem32, xAlarmListViewItem33, xAlarmListViewItem34 });
            m_almLstLos.Location = new Point(59, 69);
            m_almLstLos.Name = "m_almLstLos";
            m_almLstLos.NoAlarmResultColor = Color.FromArgb(182, 193, 214);
            m_almLstLos.NoAlarmResultForeColor = Color.FromArgb(0, 0, 0);
            m_almLstLos.RoundedCorners = Corners.BottomLeft | Corners.BottomRight;
            m_almLstLos.Size = new Size(69, 175);
            m_almLstLos.TabIndex = 401;
            m_almLstLos.TabStop = false;
            m_almLstLos.Text = "m_almLstPatternLoss";
            // 
            // xAlarmListViewItem15
            // 
            xAlarmListViewItem15.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem15.Enabled = true;
            xAlarmListViewItem15.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem15.HistoryIndicatorPresent = true;
            xAlarmListViewItem15.HistoryOn = false;
            xAlarmListViewItem15.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem15.Image = null;
            xAlarmListViewItem15.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem15.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem15.InheritFont = true;
            xAlarmListViewItem15.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem15.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem15.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem15 });
            xAlarmListViewItem15.Text = "1234567";
            // 
            // xAlarmListViewSubItem15
            // 
            xAlarmListViewSubItem15.Enabled = false;
            xAlarmListViewSubItem15.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem15.Image = null;
            xAlarmListViewSubItem15.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem15.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem15.InheritFont = true;
            xAlarmListViewSubItem15.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem15.Text = null;
            // 
            // xAlarmListViewItem16
            // 
            xAlarmListViewItem16.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem16.Enabled = true;
            xAlarmListViewItem16.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem16.HistoryIndicatorPresent = true;
            xAlarmListViewItem16.HistoryOn = false;
            xAlarmListViewItem16.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem16.Image = null;
            xAlarmListViewItem16.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem16.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem16.InheritFont = true;
            xAlarmListViewItem16.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem16.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem16.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem16 });
            xAlarmListViewItem16.Text = "1234567";
            // 
            // xAlarmListViewSubItem16
            // 
            xAlarmListViewSubItem16.Enabled = false;
            xAlarmListViewSubItem16.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem16.Image = null;
            xAlarmListViewSubItem16.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem16.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem16.InheritFont = true;
            xAlarmListViewSubItem16.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem16.Text = "1234567";
            // 
            // xAlarmListViewItem17
            // 
            xAlarmListViewItem17.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem17.Enabled = true;
            xAlarmListViewItem17.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem17.HistoryIndicatorPresent = true;
            xAlarmListViewItem17.HistoryOn = false;
            xAlarmListViewItem17.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem17.Image = null;
            xAlarmListViewItem17.ImageAlign = ContentAlignment.TopCenter;
            xAlarmListViewItem17.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem17.InheritFont = true;
            xAlarmListViewItem17.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem17.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem17.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem17 });
            xAlarmListViewItem17.Text = "1234567";
            // 
            // xAlarmListViewSubItem17
            // 
            xAlarmListViewSubItem17.Enabled = false;
            xAlarmListViewSubItem17.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem17.Image = null;
            xAlarmListViewSubItem17.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem17.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem17.InheritFont = true;
            xAlarmListViewSubItem17.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem17.Text = null;
            // 
            // xAlarmListViewItem18
            // 
            xAlarmListViewItem18.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem18.Enabled = true;
            xAlarmListViewItem18.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem18.HistoryIndicatorPresent = true;
            xAlarmListViewItem18.HistoryOn = false;
            xAlarmListViewItem18.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem18.Image = null;
            xAlarmListViewItem18.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem18.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem18.InheritFont = true;
            xAlarmListViewItem18.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem18.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem18.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem18 });
            xAlarmListViewItem18.Text = "1234567";
            // 
            // xAlarmListViewSubItem18
            // 
            xAlarmListViewSubItem18.Enabled = false;
            xAlarmListViewSubItem18.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem18.Image = null;
            xAlarmListViewSubItem18.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem18.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem18.InheritFont = true;
            xAlarmListViewSubItem18.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem18.Text = null;
            // 
            // xAlarmListViewItem19
            // 
            xAlarmListViewItem19.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem19.Enabled = true;
            xAlarmListViewItem19.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem19.HistoryIndicatorPresent = true;
            xAlarmListViewItem19.HistoryOn = false;
            xAlarmListViewItem19.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem19.Image = null;
            xAlarmListViewItem19.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem19.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem19.InheritFont = true;
            xAlarmListViewItem19.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem19.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem19.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem19 });
            xAlarmListViewItem19.Text = null;
            // 
            // xAlarmListViewSubItem19
            // 
            xAlarmListViewSubItem19.Enabled = false;
            xAlarmListViewSubItem19.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem19.Image = null;
            xAlarmListViewSubItem19.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem19.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem19.InheritFont = true;
            xAlarmListViewSubItem19.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem19.Text = null;
            // 
            // xAlarmListViewItem20
            // 
            xAlarmListViewItem20.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem20.Enabled = true;
            xAlarmListViewItem20.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem20.HistoryIndicatorPresent = true;
            xAlarmListViewItem20.HistoryOn = false;
            xAlarmListViewItem20.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem20.Image = null;
            xAlarmListViewItem20.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem20.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem20.InheritFont = true;
            xAlarmListViewItem20.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem20.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem20.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem20 });
            xAlarmListViewItem20.Text = null;
            // 
            // xAlarmListViewSubItem20
            // 
            xAlarmListViewSubItem20.Enabled = false;
            xAlarmListViewSubItem20.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem20.Image = null;
            xAlarmListViewSubItem20.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem20.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem20.InheritFont = true;
            xAlarmListViewSubItem20.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem20.Text = null;
            // 
            // xAlarmListViewItem31
            // 
            xAlarmListViewItem31.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem31.Enabled = true;
            xAlarmListViewItem31.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem31.HistoryIndicatorPresent = true;
            xAlarmListViewItem31.HistoryOn = false;
            xAlarmListViewItem31.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem31.Image = null;
            xAlarmListViewItem31.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem31.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem31.InheritFont = true;
            xAlarmListViewItem31.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem31.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem31.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem21 });
            xAlarmListViewItem31.Text = null;
            // 
            // xAlarmListViewSubItem21
            // 
            xAlarmListViewSubItem21.Enabled = false;
            xAlarmListViewSubItem21.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem21.Image = null;
            xAlarmListViewSubItem21.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem21.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem21.InheritFont = true;
            xAlarmListViewSubItem21.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem21.Text = null;
            // 
            // xAlarmListViewItem32
            // 
            xAlarmListViewItem32.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem32.Enabled = true;
            xAlarmListViewItem32.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem32.HistoryIndicatorPresent = true;
            xAlarmListViewItem32.HistoryOn = false;
            xAlarmListViewItem32.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem32.Image = null;
            xAlarmListViewItem32.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem32.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem32.InheritFont = true;
            xAlarmListViewItem32.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem32.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem32.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem22 });
            xAlarmListViewItem32.Text = null;
            // 
            // xAlarmListViewSubItem22
            // 
            xAlarmListViewSubItem22.Enabled = false;
            xAlarmListViewSubItem22.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem22.Image = null;
            xAlarmListViewSubItem22.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem22.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem22.InheritFont = true;
            xAlarmListViewSubItem22.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem22.Text = null;
            // 
            // xAlarmListViewItem33
            // 
            xAlarmListViewItem33.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem33.Enabled = true;
            xAlarmListViewItem33.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem33.HistoryIndicatorPresent = true;
            xAlarmListViewItem33.HistoryOn = false;
            xAlarmListViewItem33.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem33.Image = null;
            xAlarmListViewItem33.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem33.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem33.InheritFont = true;
            xAlarmListViewItem33.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem33.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem33.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem23 });
            xAlarmListViewItem33.Text = null;
            // 
            // xAlarmListViewSubItem23
            // 
            xAlarmListViewSubItem23.Enabled = false;
            xAlarmListViewSubItem23.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem23.Image = null;
            xAlarmListViewSubItem23.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem23.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem23.InheritFont = true;
            xAlarmListViewSubItem23.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem23.Text = null;
            // 
            // xAlarmListViewItem34
            // 
            xAlarmListViewItem34.AlarmState = XAlarmState.AlarmOff;
            xAlarmListViewItem34.Enabled = true;
            xAlarmListViewItem34.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewItem34.HistoryIndicatorPresent = true;
            xAlarmListViewItem34.HistoryOn = false;
            xAlarmListViewItem34.HistoryState = XHistoryState.HistoryOff;
            xAlarmListViewItem34.Image = null;
            xAlarmListViewItem34.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewItem34.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewItem34.InheritFont = true;
            xAlarmListViewItem34.InheritHistoryIndicatorPresence = true;
            xAlarmListViewItem34.StringAlignment = StringAlignment.Near;
            xAlarmListViewItem34.SubItems.AddRange(new XAlarmListViewSubItem[] { xAlarmListViewSubItem24 });
            xAlarmListViewItem34.Text = null;
            // 
            // xAlarmListViewSubItem24
            // 
            xAlarmListViewSubItem24.Enabled = false;
            xAlarmListViewSubItem24.Font = new Font("Tahoma", 8.25F);
            xAlarmListViewSubItem24.Image = null;
            xAlarmListViewSubItem24.ImageAlign = ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem24.ImageMargins = new Margins(2, 2, 2, 2);
            xAlarmListViewSubItem24.InheritFont = true;
            xAlarmListViewSubItem24.StringAlignment = StringAlignment.Near;
            xAlarmListViewSubItem24.Text = null;
            // 
            // OpticalXAuilaneInterfaceAlarmsPageSmallFont
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = Color.FromArgb(242, 242, 242);
            Controls.Add(m_almLstLos);
            Controls.Add(m_xLabel9);
            Controls.Add(m_xLabel8);
            Controls.Add(m_xLabel7);
            Controls.Add(m_xLabel6);
            Controls.Add(m_xLabel5);
            Controls.Add(m_xLabel4);
            Controls.Add(m_errorInjectionStripControl);
            Controls.Add(m_xLabel3);
            Controls.Add(m_xLabel2);
            Controls.Add(m_xLabel0);
            Controls.Add(m_xLabel1);
            Controls.Add(m_labelOpticalLane);
            Controls.Add(m_cboBtnLos);
            Controls.Add(m_lbl0);
            Controls.Add(m_cboBtnFreq);
            Controls.Add(m_lblLos);
            Controls.Add(m_lbl9);
            Controls.Add(m_lbl8);
            Controls.Add(m_lbl7);
            Controls.Add(m_lbl6);
            Controls.Add(m_lbl5);
            Controls.Add(m_lbl4);
            Controls.Add(m_lbl3);
            Controls.Add(m_lbl2);
            Controls.Add(m_lbl1);
            Controls.Add(m_labelAUILane);
            Controls.Add(m_cboBtnLoc);
            Controls.Add(m_almLstLoc);
            Controls.Add(m_almLstFreq);
            Controls.Add(m_lblFreq);
            Controls.Add(m_lblLoc);
            Name = "OpticalXAuilaneInterfaceAlarmsPageSmallFont";
            Size = new Size(508, 330);
            ResumeLayout(false);
        }

        #endregion
    }
}
