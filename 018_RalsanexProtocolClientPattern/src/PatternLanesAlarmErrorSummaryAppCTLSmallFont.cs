/*
 * A per-lane alarm summary control that shows four alarm list views (pattern loss, bit error and
 * two mismatch columns) beside twenty lane labels. The constructor builds the designer controls,
 * loads display texts and collects the lane labels in lane order. When the framework wraps
 * controls, each list view row is turned into a view item in row order, so index n of every list
 * is lane n. The interface accessors and selector properties read those wrapped items, so they
 * only work between a wrap and the next unwrap. SetNumberOfLanes trims the rows, hides surplus
 * labels and shrinks each list view's height to fit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using LanguageResources = Ralsanex.Protocol.Client.Pattern.Properties.LanguageResources;

namespace Ralsanex.Protocol.Client.Pattern
{
    public partial class PatternLanesAlarmErrorSummaryAppCTLSmallFont : ApplicationControl, IPatternLanesAlarmErrorSummaryView
    {
        #region designer controls

        /// <summary>
        /// Container for designer-created components; Dispose releases it only on the
        /// managed-dispose path.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RoundedGradientLabel m_lblPatternLoss;
        private RoundedGradientLabel m_lblBitError;
        private XLabel m_lbl10;
        private XLabel m_lbl19;
        private XLabel m_lbl18;
        private XLabel m_lbl17;
        private XLabel m_lbl16;
        private XLabel m_lbl15;
        private XLabel m_lbl14;
        private XLabel m_lbl13;
        private XLabel m_lbl12;
        private XLabel m_lbl11;
        private XLabel m_lbl0;
        private XLabel m_lbl9;
        private XLabel m_lbl8;
        private XLabel m_lbl7;
        private XLabel m_lbl6;
        private XLabel m_lbl5;
        private XLabel m_lbl4;
        private XLabel m_lbl3;
        private XLabel m_lbl2;
        private XLabel m_lbl1;
        private XAlarmListView m_almLstPatternLoss;
        private XAlarmListViewItem m_almPatternLossLane0;
        private XAlarmListViewItem m_almPatternLossLane1;
        private XAlarmListViewItem m_almPatternLossLane2;
        private XAlarmListViewItem m_almPatternLossLane3;
        private XAlarmListViewSubItem xAlarmListViewSubItem1;
        private XAlarmListViewItem m_almPatternLossLane4;
        private XAlarmListViewSubItem xAlarmListViewSubItem2;
        private XAlarmListViewItem m_almPatternLossLane5;
        private XAlarmListViewSubItem xAlarmListViewSubItem3;
        private XAlarmListViewItem m_almPatternLossLane6;
        private XAlarmListViewSubItem xAlarmListViewSubItem4;
        private XAlarmListViewItem m_almPatternLossLane7;
        private XAlarmListViewSubItem xAlarmListViewSubItem5;
        private XAlarmListViewItem m_almPatternLossLane8;
        private XAlarmListViewSubItem xAlarmListViewSubItem6;
        private XAlarmListViewItem m_almPatternLossLane9;
        private XAlarmListViewSubItem xAlarmListViewSubItem7;
        private XAlarmListViewItem m_almPatternLossLane10;
        private XAlarmListViewItem m_almPatternLossLane11;
        private XAlarmListViewItem m_almPatternLossLane12;
        private XAlarmListViewItem m_almPatternLossLane13;
        private XAlarmListViewItem m_almPatternLossLane14;
        private XAlarmListViewItem m_almPatternLossLane15;
        private XAlarmListViewItem m_almPatternLossLane16;
        private XAlarmListViewItem m_almPatternLossLane17;
        private XAlarmListViewItem m_almPatternLossLane18;
        private XAlarmListViewItem m_almPatternLossLane19;
        private XAlarmListView m_almLstMismatch0;
        private XAlarmListViewItem m_almMismatchLane0;
        private XAlarmListViewItem m_almMismatchLane1;
        private XAlarmListViewItem m_almMismatchLane2;
        private XAlarmListViewItem m_almMismatchLane3;
        private XAlarmListViewSubItem xAlarmListViewSubItem22;
        private XAlarmListViewItem m_almMismatchLane4;
        private XAlarmListViewSubItem xAlarmListViewSubItem23;
        private XAlarmListViewItem m_almMismatchLane5;
        private XAlarmListViewSubItem xAlarmListViewSubItem24;
        private XAlarmListViewItem m_almMismatchLane6;
        private XAlarmListViewSubItem xAlarmListViewSubItem25;
        private XAlarmListViewItem m_almMismatchLane7;
        private XAlarmListViewSubItem xAlarmListViewSubItem26;
        private XAlarmListViewItem m_almMismatchLane8;
        private XAlarmListViewSubItem xAlarmListViewSubItem27;
        private XAlarmListViewItem m_almMismatchLane9;
        private XAlarmListViewSubItem xAlarmListViewSubItem28;
        private XAlarmListViewItem m_almMismatchLane10;
        private XAlarmListViewItem m_almMismatchLane11;
        private XAlarmListViewItem m_almMismatchLane12;
        private XAlarmListViewItem m_almMismatchLane13;
        private XAlarmListViewItem m_almMismatchLane14;
        private XAlarmListViewItem m_almMismatchLane15;
        private XAlarmListViewItem m_almMismatchLane16;
        private XAlarmListViewItem m_almMismatchLane17;
        private XAlarmListViewItem m_almMismatchLane18;
        private XAlarmListViewItem m_almMismatchLane19;
        private XAlarmListView m_almLstMismatch1;
        private XAlarmListViewItem m_almMismatch1Lane0;
        private XAlarmListViewItem m_almMismatch1Lane1;
        private XAlarmListViewItem m_almMismatch1Lane2;
        private XAlarmListViewItem m_almMismatch1Lane3;
        private XAlarmListViewSubItem xAlarmListViewSubItem15;
        private XAlarmListViewItem m_almMismatch1Lane4;
        private XAlarmListViewSubItem xAlarmListViewSubItem16;
        private XAlarmListViewItem m_almMismatch1Lane5;
        private XAlarmListViewSubItem xAlarmListViewSubItem17;
        private XAlarmListViewItem m_almMismatch1Lane6;
        private XAlarmListViewSubItem xAlarmListViewSubItem18;
        private XAlarmListViewItem m_almMismatch1Lane7;
        private XAlarmListViewSubItem xAlarmListViewSubItem19;
        private XAlarmListViewItem m_almMismatch1Lane8;
        private XAlarmListViewSubItem xAlarmListViewSubItem20;
        private XAlarmListViewItem m_almMismatch1Lane9;
        private XAlarmListViewSubItem xAlarmListViewSubItem21;
        private XAlarmListViewItem m_almMismatch1Lane10;
        private XAlarmListViewItem m_almMismatch1Lane11;
        private XAlarmListViewItem m_almMismatch1Lane12;
        private XAlarmListViewItem m_almMismatch1Lane13;
        private XAlarmListViewItem m_almMismatch1Lane15;
        private XAlarmListViewItem m_almMismatch1Lane16;
        private XAlarmListViewItem m_almMismatch1Lane17;
        private XAlarmListViewItem m_almMismatch1Lane18;
        private XAlarmListViewItem m_almMismatch1Lane14;
        private XAlarmListViewItem m_almMismatch1Lane19;
        private XAlarmListView m_almLstBitError;
        private XAlarmListViewItem m_almBitErrorLane0;
        private XAlarmListViewItem m_almBitErrorLane1;
        private XAlarmListViewItem m_almBitErrorLane2;
        private XAlarmListViewItem m_almBitErrorLane3;
        private XAlarmListViewSubItem xAlarmListViewSubItem8;
        private XAlarmListViewItem m_almBitErrorLane4;
        private XAlarmListViewSubItem xAlarmListViewSubItem9;
        private XAlarmListViewItem m_almBitErrorLane5;
        private XAlarmListViewSubItem xAlarmListViewSubItem10;
        private XAlarmListViewItem m_almBitErrorLane6;
        private XAlarmListViewSubItem xAlarmListViewSubItem11;
        private XAlarmListViewItem m_almBitErrorLane7;
        private XAlarmListViewSubItem xAlarmListViewSubItem12;
        private XAlarmListViewItem m_almBitErrorLane8;
        private XAlarmListViewSubItem xAlarmListViewSubItem13;
        private XAlarmListViewItem m_almBitErrorLane9;
        private XAlarmListViewSubItem xAlarmListViewSubItem14;
        private XAlarmListViewItem m_almBitErrorLane10;
        private XAlarmListViewItem m_almBitErrorLane11;
        private XAlarmListViewItem m_almBitErrorLane12;
        private XAlarmListViewItem m_almBitErrorLane13;
        private XAlarmListViewItem m_almBitErrorLane14;
        private XAlarmListViewItem m_almBitErrorLane15;
        private XAlarmListViewItem m_almBitErrorLane16;
        private XAlarmListViewItem m_almBitErrorLane17;
        private XAlarmListViewItem m_almBitErrorLane18;
        private XAlarmListViewItem m_almBitErrorLane19;
        private RoundedGradientLabel m_lblMismatch1;
        private RoundedGradientLabel m_lblMismatch0;
        private XLabel m_labelCAUILane;
        private XAlarmListViewSubItem xAlarmListViewSubItem29;
        private XAlarmListViewSubItem xAlarmListViewSubItem30;
        private XAlarmListViewSubItem xAlarmListViewSubItem31;
        private XAlarmListViewSubItem xAlarmListViewSubItem32;
        private XAlarmListViewSubItem xAlarmListViewSubItem33;
        private XAlarmListViewSubItem xAlarmListViewSubItem34;
        private XAlarmListViewSubItem xAlarmListViewSubItem35;
        private XAlarmListViewSubItem xAlarmListViewSubItem36;
        private XAlarmListViewSubItem xAlarmListViewSubItem37;
        private XAlarmListViewSubItem xAlarmListViewSubItem38;
        private XAlarmListViewSubItem xAlarmListViewSubItem39;
        private XAlarmListViewSubItem xAlarmListViewSubItem49;
        private XAlarmListViewSubItem xAlarmListViewSubItem48;
        private XAlarmListViewSubItem xAlarmListViewSubItem47;
        private XAlarmListViewSubItem xAlarmListViewSubItem46;
        private XAlarmListViewSubItem xAlarmListViewSubItem45;
        private XAlarmListViewSubItem xAlarmListViewSubItem44;
        private XAlarmListViewSubItem xAlarmListViewSubItem43;
        private XAlarmListViewSubItem xAlarmListViewSubItem42;
        private XAlarmListViewSubItem xAlarmListViewSubItem41;
        private XAlarmListViewSubItem xAlarmListViewSubItem40;
        private XAlarmListViewSubItem xAlarmListViewSubItem59;
        private XAlarmListViewSubItem xAlarmListViewSubItem58;
        private XAlarmListViewSubItem xAlarmListViewSubItem57;
        private XAlarmListViewSubItem xAlarmListViewSubItem56;
        private XAlarmListViewSubItem xAlarmListViewSubItem55;
        private XAlarmListViewSubItem xAlarmListViewSubItem54;
        private XAlarmListViewSubItem xAlarmListViewSubItem53;
        private XAlarmListViewSubItem xAlarmListViewSubItem52;
        private XAlarmListViewSubItem xAlarmListViewSubItem51;
        private XAlarmListViewSubItem xAlarmListViewSubItem50;
        private XAlarmListViewSubItem xAlarmListViewSubItem69;
        private XAlarmListViewSubItem xAlarmListViewSubItem68;
        private XAlarmListViewSubItem xAlarmListViewSubItem67;
        private XAlarmListViewSubItem xAlarmListViewSubItem66;
        private XAlarmListViewSubItem xAlarmListViewSubItem65;
        private XAlarmListViewSubItem xAlarmListViewSubItem64;
        private XAlarmListViewSubItem xAlarmListViewSubItem63;
        private XAlarmListViewSubItem xAlarmListViewSubItem62;
        private XAlarmListViewSubItem xAlarmListViewSubItem61;
        private XAlarmListViewSubItem xAlarmListViewSubItem60;
        private XAlarmListViewSubItem xAlarmListViewSubItem79;
        private XAlarmListViewSubItem xAlarmListViewSubItem78;
        private XAlarmListViewSubItem xAlarmListViewSubItem77;
        private XAlarmListViewSubItem xAlarmListViewSubItem76;
        private XAlarmListViewSubItem xAlarmListViewSubItem75;
        private XAlarmListViewSubItem xAlarmListViewSubItem74;
        private XAlarmListViewSubItem xAlarmListViewSubItem73;
        private XAlarmListViewSubItem xAlarmListViewSubItem72;
        private XAlarmListViewSubItem xAlarmListViewSubItem71;
        private XAlarmListViewSubItem xAlarmListViewSubItem70;
        private XAlarmListViewSubItem xAlarmListViewSubItem80;
        private XComboButton m_cbBitErrorSelector;
        private XComboButton m_cbMismatch1Selector;
        private XComboButton m_cbMismatch0Selector;
        private XComboButton m_cbPatterLossAlarmSelector;

        #endregion

        #region member variables

        /// <summary>
        /// Wrapped rows of m_almLstPatternLoss, filled by Wrapp in row order, so list index equals
        /// lane number. It stays empty until OnWrapControlsInViewItems runs and is emptied again by
        /// OnUnwrapControlsFromViewItems. The three lists below follow the same rule for their own
        /// list views.
        /// </summary>
        private readonly List<IAlarmErrorAppendageViewItem> m_lstPatternLossAlm = new List<IAlarmErrorAppendageViewItem>();
        private readonly List<IAlarmErrorAppendageViewItem> m_lstBitErrorAlm = new List<IAlarmErrorAppendageViewItem>();
        private readonly List<IAlarmErrorAppendageViewItem> m_lstMismatchAlm = new List<IAlarmErrorAppendageViewItem>();
        private readonly List<IAlarmErrorAppendageViewItem> m_lstMismatch1Alm = new List<IAlarmErrorAppendageViewItem>();
        /// <summary>
        /// Lane labels in lane order (m_lbl0 at index 0 through m_lbl19 at index 19).
        /// SetNumberOfLanes hides labels by their position here, so the order of the Add calls in
        /// the constructor is what maps a label to a lane.
        /// </summary>
        private readonly List<XLabel> m_lstLabelCAUILane = new List<XLabel>();

        #endregion

        #region constructors and destructors

        /// <summary>
        /// Builds the control. InitializeComponent must run before LoadStrings, because LoadStrings
        /// writes Text on labels and a combo button that only exist once the designer code has
        /// created them.
        /// </summary>
        public PatternLanesAlarmErrorSummaryAppCTLSmallFont()
        {
            InitializeComponent();
            LoadStrings();
            
            // Load the lanelabel into a list of label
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
            m_lstLabelCAUILane.Add(m_lbl10);
            m_lstLabelCAUILane.Add(m_lbl11);
            m_lstLabelCAUILane.Add(m_lbl12);
            m_lstLabelCAUILane.Add(m_lbl13);
            m_lstLabelCAUILane.Add(m_lbl14);
            m_lstLabelCAUILane.Add(m_lbl15);
            m_lstLabelCAUILane.Add(m_lbl16);
            m_lstLabelCAUILane.Add(m_lbl17);
            m_lstLabelCAUILane.Add(m_lbl18);
            m_lstLabelCAUILane.Add(m_lbl19);
        }

        /// <summary>
        /// Standard dispose pattern. The components container is released only when disposing is
        /// true, meaning a call through Dispose rather than finalization. Base disposal always runs
        /// afterward.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ApplicationControl overrides

        /// <summary>
        /// Wraps the raw controls in framework view items. Each alarm list view is wrapped row by
        /// row into its matching list. Three of the combo buttons are exposed as list view items
        /// through the selector properties.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Wrapp only appends and never clears. If a second wrap ran without an unwrap in
            // between, the new items would land after the old ones, and indexes 0 to n-1 would
            // still return the first set.
            Wrapp(applicationUIFactory, m_almLstPatternLoss, m_lstPatternLossAlm);
            Wrapp(applicationUIFactory, m_almLstBitError, m_lstBitErrorAlm);
            Wrapp(applicationUIFactory, m_almLstMismatch0, m_lstMismatchAlm);
            Wrapp(applicationUIFactory, m_almLstMismatch1, m_lstMismatch1Alm);

            Mismatch1SelectorCb = applicationUIFactory.CreateXComboButtonDropDownListViewItem(m_cbMismatch1Selector);   
            Mismatch0SelectorCb = applicationUIFactory.CreateXComboButtonDropDownListViewItem(m_cbMismatch0Selector);
            BitErrorSelectorCb = applicationUIFactory.CreateXComboButtonDropDownListViewItem(m_cbBitErrorSelector);
        }

        /// <summary>
        /// Drops every wrapped item and selector reference. After this, any lane accessor throws
        /// ArgumentOutOfRangeException and the three selector properties return null, until the
        /// next wrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_lstPatternLossAlm.Clear();
            m_lstBitErrorAlm.Clear();
            m_lstMismatchAlm.Clear();
            m_lstMismatch1Alm.Clear();

            Mismatch1SelectorCb = null;
            Mismatch0SelectorCb = null;
            BitErrorSelectorCb = null;
        }

        #endregion

        #region IPatternLanesAlarmErrorSummaryView Members

        /// <summary>
        /// Returns the wrapped pattern-loss row for lane index. Valid indexes run from 0 to the
        /// number of rows present at wrap time minus one. Any other index, or any call before
        /// wrapping, throws ArgumentOutOfRangeException from the List indexer. The three accessors
        /// below behave the same way on their own lists.
        /// </summary>
        public IAlarmErrorAppendageViewItem PatternLossAlmLane(int index)
        {
            return m_lstPatternLossAlm[index];
        }

        public IAlarmErrorAppendageViewItem BitErrorLaneAlmLane(int index)
        {
            return m_lstBitErrorAlm[index];
        }

        public IAlarmErrorAppendageViewItem MismatchLaneAlmLane(int index)
        {
            return m_lstMismatchAlm[index];
        }

        public IAlarmErrorAppendageViewItem Mismatch1LaneAlmLane(int index)
        {
            return m_lstMismatch1Alm[index];
        }

        /// <summary>
        /// Set only by OnWrapControlsInViewItems and cleared by OnUnwrapControlsFromViewItems, so
        /// it is null outside that window. The same holds for the two selector properties below.
        /// </summary>
        public IListViewItem Mismatch1SelectorCb { get; private set; }

        public IListViewItem Mismatch0SelectorCb { get; private set; }

        public IListViewItem BitErrorSelectorCb { get; private set; }

        /// <summary>
        /// Shrinks the view to nbLanes lanes. For example, with 20 rows and nbLanes 4, rows at
        /// index 4 are removed sixteen times, leaving rows 0 to 3 in every list view. Labels 4 to
        /// 19 are hidden, and each list view's height becomes its current height divided by 17,
        /// times 4.
        /// </summary>
        public void SetNumberOfLanes(int nbLanes)
        {            
            // Only the pattern-loss row count drives the loop, and the same index is removed from
            // all four list views, so all four must hold at least as many rows as the pattern-loss
            // list. When nbLanes is at or above that count, nothing is removed; nbLanes of 0
            // removes every row.
            while (m_almLstPatternLoss.Items.Count > nbLanes)
            {
                // Removing at index nbLanes, rather than at the last index, drops one trailing row
                // per pass, because the rows after it shift down into that position.
                m_almLstPatternLoss.Items.RemoveAt(nbLanes);
                m_almLstBitError.Items.RemoveAt(nbLanes);
                m_almLstMismatch0.Items.RemoveAt(nbLanes);
                m_almLstMismatch1.Items.RemoveAt(nbLanes);                
            }

            // Hides each label whose position in the lane list is at or beyond nbLanes. Labels are
            // only ever hidden here and removed rows are never re-added, so a later call with a
            // larger count restores neither.
            foreach (XLabel XLabelLanel in m_lstLabelCAUILane)
            {
                if (nbLanes <= m_lstLabelCAUILane.IndexOf(XLabelLanel))
                    XLabelLanel.Visible = false;
                
            }

            // Computed in double and truncated to int; the added 0.1 keeps a result that falls
            // just below a whole number from losing one pixel. Example: height 340 and nbLanes 4
            // give 340 / 17 * 4 = 80, plus 0.1 is 80.1, which becomes 80. Each call scales from
            // the current height, so a repeat call with 4 gives 80 / 17 * 4 + 0.1 ≈ 18.9, which
            // becomes 18.
            m_almLstPatternLoss.Size = new Size(m_almLstPatternLoss.Width,
                        (int)((double)m_almLstPatternLoss.Height / 17 * nbLanes + 0.1));
            m_almLstBitError.Size = new Size(m_almLstBitError.Width,
                        (int)((double)m_almLstBitError.Height / 17 * nbLanes + 0.1));
            m_almLstMismatch0.Size = new Size(m_almLstMismatch0.Width,
                        (int)((double)m_almLstMismatch0.Height / 17 * nbLanes + 0.1));
            m_almLstMismatch1.Size = new Size(m_almLstMismatch1.Width,
                        (int)((double)m_almLstMismatch1.Height / 17 * nbLanes + 0.1));
        }

        /// <summary>
        /// Replaces the lane header text that LoadStrings set from resources.
        /// </summary>
        public void SetLanelabel(string LaneLabel)
        {
            m_labelCAUILane.Text = LaneLabel;

        }
        #endregion


        /// <summary>
        /// Fills the header, column captions and the pattern-loss selector text from resource
        /// strings. The constructor calls it once, after InitializeComponent.
        /// </summary>
        protected void LoadStrings()
        {
            m_labelCAUILane.Text = LanguageResources.CAUILane;
            m_lblPatternLoss.Text = LanguageResources.PatternLoss;
            m_lblBitError.Text = LanguageResources.BitError;
            m_lblMismatch0.Text = LanguageResources.Mismatch0;
            m_lblMismatch1.Text = LanguageResources.Mismatch1;

            // Written with the full name because the LanguageResources alias at the top resolves
            // to the Pattern resources, which hide the Core class of the same name; Seconds is
            // read from the Core resources instead.
            m_cbPatterLossAlarmSelector.Text = Ralsanex.Protocol.Application.Core.Properties.LanguageResources.Seconds;
        }

        #region private methods

        /// <summary>
        /// Walks listView.Items in collection order and appends one factory-created view item per
        /// row to lstAddWrap, so the i-th appended item wraps row i. The foreach casts each entry
        /// to XAlarmListViewItem, so an entry of any other type throws InvalidCastException. An
        /// empty list view adds nothing.
        /// </summary>
        private void Wrapp(IApplicationUIFactory applicationUIFactory, XAlarmListView listView, List<IAlarmErrorAppendageViewItem> lstAddWrap)
        {
            foreach (XAlarmListViewItem item in listView.Items)
            {
                lstAddWrap.Add(applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(item));
            }
        }

        #endregion
    }
}
