/*
 * Builds a setup page for trace, label and TCM access point settings, with a Generated column for
 * the transmit side and an Expected column for the receive side in each group box. The constructor
 * adjusts the popup editors created by InitializeComponent. OnWrapControlsInViewItems wraps each
 * control in a view item from the supplied factory, so callers reach the controls only through the
 * interface properties, and OnUnwrapControlsFromViewItems sets every one of them back to null. All
 * three group boxes start hidden, so nothing shows until SetupLopAndTcmControls runs. That method
 * toggles the Lop and TCM rows and recomputes row positions, box heights and stacking from
 * controls it never moves, so repeating a call with the same flags gives the same layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class TraceLabelTxRxSetupPage : ApplicationPage, ITraceLabelTxRxSetupView,
        ITraceLabelTxSetupView, ITraceLabelRxSetupView, IApplicationViewContent
    {
        #region Constants
        /// <summary>
        /// Vertical gap in pixels between the bottom of the Labels box and the top of the TCM box.
        /// </summary>
        private const int Y_DELTA_BETWEEN_GROUP_BOX = 3;
        /// <summary>
        /// Row pitch in pixels used by SetupLopAndTcmControls; each receive trace row sits one more
        /// Y_DELTA below the Expected header, less 10.
        /// </summary>
        private const int Y_DELTA = 31;
        /// <summary>
        /// Point size for the popup text box fonts set in the constructor.
        /// </summary>
        private const float FONT_SIZE = 9f;
        /// <summary>
        /// Popup size for the trace editors; the constructor writes the same 360 by 65 values as
        /// literals.
        /// </summary>
        private const int POPUP_WIDTH_TRACE = 360;
        private const int POPUP_HEIGHT_TRACE = 65;
        /// <summary>
        /// Popup size for the TCM editors, matching the 200 by 55 literals written in the
        /// constructor.
        /// </summary>
        private const int POPUP_WIDTH_TCM = 200;
        private const int POPUP_HEIGHT_TCM = 55;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because every statement after it dereferences the
        /// designer-created popups. The values set here replace the designer's 25 by 190 popup
        /// size.
        /// </summary>
        public TraceLabelTxRxSetupPage()
        {
            InitializeComponent();

            // Each of the ten popup text boxes gets its own Font instance rather than sharing one
            // object.
            m_popupTxRs.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupTxHop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupTxLop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupRxRs.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupRxHop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupRxLop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupTxTcmHop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupTxTcmLop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupRxTcmHop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);
            m_popupRxTcmLop.TextBox.Font = new Font("RalsanexT50", FONT_SIZE);

            // Trace rows get the larger popup, 65 high and 360 wide; the four TCM rows below get
            // 55 by 200.
            m_popupTxRs.PopupHeight = 65;
            m_popupTxRs.PopupWidth = 360;
            m_popupTxHop.PopupHeight = 65;
            m_popupTxHop.PopupWidth = 360;
            m_popupTxLop.PopupHeight = 65;
            m_popupTxLop.PopupWidth = 360;
            m_popupRxRs.PopupHeight = 65;
            m_popupRxRs.PopupWidth = 360;
            m_popupRxHop.PopupHeight = 65;
            m_popupRxHop.PopupWidth = 360;
            m_popupRxLop.PopupHeight = 65;
            m_popupRxLop.PopupWidth = 360;
            m_popupTxTcmHop.PopupHeight = 55;
            m_popupTxTcmHop.PopupWidth = 200;
            m_popupTxTcmLop.PopupHeight = 55;
            m_popupTxTcmLop.PopupWidth = 200;
            m_popupRxTcmHop.PopupHeight = 55;
            m_popupRxTcmHop.PopupWidth = 200;
            m_popupRxTcmLop.PopupHeight = 55;
            m_popupRxTcmLop.PopupWidth = 200;

            // The six trace popups open in the Before position and the four TCM popups in the
            // After position.
            m_popupTxRs.Position = PopupTextBox.PopupPosition.Before;
            m_popupTxHop.Position = PopupTextBox.PopupPosition.Before;
            m_popupTxLop.Position = PopupTextBox.PopupPosition.Before;
            m_popupRxRs.Position = PopupTextBox.PopupPosition.Before;
            m_popupRxHop.Position = PopupTextBox.PopupPosition.Before;
            m_popupRxLop.Position = PopupTextBox.PopupPosition.Before;
            m_popupTxTcmHop.Position = PopupTextBox.PopupPosition.After;
            m_popupTxTcmLop.Position = PopupTextBox.PopupPosition.After;
            m_popupRxTcmHop.Position = PopupTextBox.PopupPosition.After;
            m_popupRxTcmLop.Position = PopupTextBox.PopupPosition.After;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Called with the factory that turns raw controls into view items; until it runs, every
        /// view item property below is null. Each helper assigns only its own set of properties, so
        /// the four calls do not depend on one another.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            WrapStringControlLabels(applicationUIFactory);
            WrapTracesControls(applicationUIFactory);
            WrapLabelsControls(applicationUIFactory);
            WrapTcmAPIControls(applicationUIFactory);
        }


        /// <summary>
        /// Reverses the wrap by setting every view item property to null; the controls themselves
        /// are left on the page untouched.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            UnwrapTracesontrols();
            UnwrapLabelsControls();
            UnwrapTcmAPIControls();
            UnwrapStringControlLabels();
        }
        #endregion
                #region ITraceLabelRxSetupView Members
        /// <summary>
        /// Shows or hides the Lop (VT Path) rows in Traces and Labels and the two TCM row pairs,
        /// then restacks the three boxes. Positions are computed from m_cbTxLopFormat, m_cbTxHopOh,
        /// m_cbTxLopOh and the Tx TCM popups, none of which this method moves, so the result
        /// depends only on the three flags. hopTcmEnable and lopTcmEnable act independently of
        /// lopVisible.
        /// </summary>
        public void SetupLopAndTcmControls(Boolean lopVisible, Boolean hopTcmEnable, Boolean lopTcmEnable)
        {
            // Layout is suspended on Traces and Labels while many child locations change, and it
            // is resumed with one PerformLayout per box at the end.
            m_gbTraces.SuspendLayout();
            m_gbLabels.SuspendLayout();

            // The receive Expected header line goes one row below the transmit Lop row when that
            // row is shown, or takes its place when it is hidden. With the designer Y of 84 for
            // m_cbTxLopFormat, the header lands at 84 + 31 = 115 or stays at 84.
            if (lopVisible)
            {
                m_lblTraceExpectedMsg.Location = new Point(m_lblTraceExpectedMsg.Location.X,
                                                           m_cbTxLopFormat.Location.Y + Y_DELTA);
                m_lblRxTraceFormatExpected.Location = new Point(m_lblRxTraceFormatExpected.Location.X,
                                                                m_cbTxLopFormat.Location.Y + Y_DELTA);
                m_lblRxTracePaddingExpected.Location = new Point(m_lblRxTracePaddingExpected.Location.X,
                                                                 m_cbTxLopFormat.Location.Y + Y_DELTA);

                // Inside this branch lopVisible is true, so these four lines show the transmit Lop
                // row.
                m_lblTxLop.Visible = lopVisible;
                m_cbTxLopFormat.Visible = lopVisible;
                m_popupTxLop.Visible = lopVisible;
                m_cbTxLopPadding.Visible = lopVisible;
            }
            else
            {
                m_lblTraceExpectedMsg.Location = new Point(m_lblTraceExpectedMsg.Location.X,
                                                           m_cbTxLopFormat.Location.Y);
                m_lblRxTraceFormatExpected.Location = new Point(m_lblRxTraceFormatExpected.Location.X,
                                                                m_cbTxLopFormat.Location.Y);
                m_lblRxTracePaddingExpected.Location = new Point(m_lblRxTracePaddingExpected.Location.X,
                                                                 m_cbTxLopFormat.Location.Y);

                // Here lopVisible is false, so the transmit Lop row is hidden. Its controls keep
                // their location and still serve as the anchor for the header.
                m_lblTxLop.Visible = lopVisible;
                m_cbTxLopFormat.Visible = lopVisible;
                m_popupTxLop.Visible = lopVisible;
                m_cbTxLopPadding.Visible = lopVisible;
            }
            // Receive rows are placed relative to the header's new Y. The Section row goes to
            // header + 31 - 10, which is 136 when the Lop rows are visible and 105 when they are
            // hidden.
            m_cbRxRs
                .Location = new Point(m_cbRxRs.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA - 10);

            m_cbRxRsFormat
                .Location = new Point(m_cbRxRsFormat.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA - 10);

            m_popupRxRs
                .Location = new Point(m_popupRxRs.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA - 10);

            m_cbRxRsPadding
                .Location = new Point(m_cbRxRsPadding.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA - 10);


            // The STS path receive row goes one pitch lower, at header + 62 - 10, which is 167 or
            // 136.
            m_cbRxHop
                .Location = new Point(m_cbRxHop.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA*2-10);

            m_cbRxHopFormat
                .Location = new Point(m_cbRxHopFormat.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA*2 - 10);

            m_popupRxHop
                .Location = new Point(m_popupRxHop.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA*2 - 10);

            m_cbRxHopPadding
                .Location = new Point(m_cbRxHopPadding.Location.X,
                                      m_lblTraceExpectedMsg.Location.
                                          Y + Y_DELTA*2 - 10);

            // The receive Lop row follows lopVisible in both cases; its location is updated
            // further down only when it is shown.
            m_cbRxLop.Visible = lopVisible;
            m_cbRxLopFormat.Visible = lopVisible;
            m_popupRxLop.Visible = lopVisible;
            m_cbRxLopPadding.Visible = lopVisible;

            // The Lop rows in Labels are shown or hidden as well, but no Labels control is moved;
            // only the box height changes.
            m_lblTxLopOh.Visible = lopVisible;
            m_cbTxLopOh.Visible = lopVisible;
            m_cbRxLopLabel.Visible = lopVisible;
            m_cbRxLopExpected.Visible = lopVisible;
            // Default heights for the hidden-Lop case end one pitch below the last visible row:
            // Traces gets 136 + 31 = 167 and Labels gets 29 + 31 = 60.
            Int32 heightGbTraces = m_cbRxHopFormat.Location.Y + Y_DELTA;
            Int32 heightGbLabels = m_cbTxHopOh.Location.Y + Y_DELTA;

            if (lopVisible)
            {
                // The receive Lop row goes to header + 93 - 10, that is 115 + 93 - 10 = 198 with
                // the designer values.
                m_cbRxLop
                    .Location = new Point(m_cbRxLop.Location.X,
                                          m_lblTraceExpectedMsg.Location.Y + 3*Y_DELTA - 10);

                m_cbRxLopFormat
                    .Location = new Point(m_cbRxLopFormat.Location.X,
                                          m_lblTraceExpectedMsg.Location.Y + 3*Y_DELTA - 10);

                m_popupRxLop
                    .Location = new Point(m_popupRxLop.Location.X,
                                          m_lblTraceExpectedMsg.Location.Y + 3*Y_DELTA - 10);

                m_cbRxLopPadding
                    .Location = new Point(m_cbRxLopPadding.Location.X,
                                          m_lblTraceExpectedMsg.Location.Y + 3*Y_DELTA - 10);


                // The heights now end one pitch below the Lop rows: Traces gets 198 + 31 = 229 and
                // Labels gets 58 + 31 = 89.
                heightGbTraces = m_cbRxLopFormat.Location.Y + Y_DELTA;
                heightGbLabels = m_cbTxLopOh.Location.Y + Y_DELTA;
            }

            m_gbTraces.Height = heightGbTraces;
            m_gbLabels.Height = heightGbLabels;
            // The Labels top is the Traces height plus 3, measured from the page top rather than
            // from the top of Traces. That gives 232 with the Lop rows visible and 170 otherwise.
            // The TCM placement below reads this location, so this step must come first.
            m_gbLabels.Location = new Point(m_gbTraces.Location.X, heightGbTraces + 3);
            // TCM layout is suspended here rather than at the start, but it is still resumed
            // together with the other two boxes below.
            m_gbTCMAccessPointIdentifier.SuspendLayout();
            // When neither TCM flag is set, this block is skipped. The TCM rows keep their
            // previous visibility, the box keeps its previous height and location, and the box is
            // hidden at the end of the method.
            if ((hopTcmEnable) || (lopTcmEnable))
            {

                // The VT and STS TCM rows are shown independently of each other. They are also
                // independent of lopVisible.
                m_lblTxTcmLop.Visible = lopTcmEnable;
                m_popupTxTcmLop.Visible = lopTcmEnable;
                m_cbTxTcmLopPadding.Visible = lopTcmEnable;
                m_cbRxTcmLop.Visible = lopTcmEnable;
                m_popupRxTcmLop.Visible = lopTcmEnable;
                m_cbRxTcmLopPadding.Visible = lopTcmEnable;
 
                m_lblTxTcmHop.Visible = hopTcmEnable;
                m_popupTxTcmHop.Visible = hopTcmEnable;
                m_cbTxTcmHopPadding.Visible = hopTcmEnable;
                m_cbRxTcmHop.Visible = hopTcmEnable;
                m_popupRxTcmHop.Visible = hopTcmEnable;
                m_cbRxTcmHopPadding.Visible = hopTcmEnable;
                
                // The height is measured from the transmit TCM rows, which share their Y with the
                // receive rows. The STS-only case gives 36 + 31 = 67. When lopTcmEnable is true, the
                // height is instead 65 + 31 - 5 = 91.
                int heightGbTCMAccessPointIdentifier = m_popupTxTcmHop.Location.Y + Y_DELTA;

                if (lopTcmEnable)
                {
                    heightGbTCMAccessPointIdentifier = m_popupTxTcmLop.Location.Y + Y_DELTA - 5;
                }

                m_gbTCMAccessPointIdentifier.Height = heightGbTCMAccessPointIdentifier;
                // The TCM box sits under the bottom edge of Labels with the same gap, so this step
                // depends on the Labels location set above. Example: 232 + 89 + 3 places the box
                // at 324.
                m_gbTCMAccessPointIdentifier.Location = new Point(m_gbTraces.Location.X,
                                                    m_gbLabels.Location.Y + heightGbLabels + Y_DELTA_BETWEEN_GROUP_BOX);
                     
            }

                
            // ResumeLayout(false) does not lay out at once; PerformLayout then applies all the
            // location and visibility changes in one pass per box.
            m_gbTraces.ResumeLayout(false);
            m_gbTraces.PerformLayout();
            m_gbLabels.ResumeLayout(false);
            m_gbLabels.PerformLayout();
            m_gbTCMAccessPointIdentifier.ResumeLayout(false);
            m_gbTCMAccessPointIdentifier.PerformLayout();
                 
            // Traces and Labels are made visible on every call, undoing the designer's Visible =
            // false.
            m_gbTraces.Visible = true;
            m_gbLabels.Visible = true;
            // The TCM box is visible only when at least one TCM row is enabled.
            m_gbTCMAccessPointIdentifier.Visible = (hopTcmEnable || lopTcmEnable);
        }
        #endregion
        #region ITraceLabelTxRxSetupView Members
        /// <summary>
        /// Like the other view item properties here, this is set by a Wrap helper, nulled by the
        /// matching Unwrap helper, and null outside that window.
        /// </summary>
        public IListViewItem TxRsFormat
        {
            get;
            private set;
        }

        public ITextViewItem TxRsGenerated
        {
            get;
            private set;
        }

        public IListViewItem TxRsPadding
        {
            get;
            private set;
        }

        public IListViewItem TxHopFormat
        {
            get;
            private set;
        }
        public ITextViewItem TxHopGenerated
        {
            get;
            private set;
        }
        public IListViewItem TxHopPadding
        {
            get;
            private set;
        }
        public IListViewItem TxLopFormat
        {
            get;
            private set;
        }
        public ITextViewItem TxLopGenerated
        {
            get;
            private set;
        }
        public IListViewItem TxLopPadding
        {
            get;
            private set;
        }
        /// <summary>
        /// Generated label choices, wrapping the combo boxes next to the STS Path (C2) and VT Path
        /// (V5) captions.
        /// </summary>
        public IListViewItem TxHopOh
        {
            get;
            private set;
        }

        public IListViewItem TxLopOh
        {
            get;
            private set;
        }

        /// <summary>
        /// Generated TCM texts, wrapping the inner TextBox of the Tx TCM popups rather than the
        /// popups themselves.
        /// </summary>
        public ITextViewItem TxTcmHop
        {
            get;
            private set;
        }

        public ITextViewItem TxTcmLop
        {
            get;
            private set;
        }

        public IListViewItem TxTcmHopPadding
        {
            get;
            private set;
        }

        public IListViewItem TxTcmLopPadding
        {
            get;
            private set;
        }
        #endregion

        #region ITraceLabelTxRxSetupView String Controls Label Members
        /// <summary>
        /// Caption view items expose the Text of labels, check boxes and group boxes, so captions
        /// can be set through the view interface.
        /// </summary>
        public ITextViewItem TxRsStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TxHopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TxLopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TxHopOhStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TxLopOhStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TxTcmHopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TxTcmLopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxPaddingStringLabel
        {
            get;
            private set;
        }

        /// <summary>
        /// Unlike the other caption properties, these three have public setters, so code outside
        /// this class can replace them. They are still assigned and nulled by the wrap and unwrap
        /// helpers.
        /// </summary>
        public ITextViewItem TracesStringLabel { get; set; }
        public ITextViewItem LabelsStringLabel { get; set; }
        public ITextViewItem TcmStringLabel { get; set; }
        public ITextViewItem TracesExpectedStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem LabelsExpectedStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TcmExpectedStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TcmPaddingExpectedStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem TxFormatStringLabel
        {
            get;
            private set;
        }
        public ITextViewItem TracesGeneratedStringLabel
        {
            get;
            private set;
        }
        public ITextViewItem TxPaddingStringLabel
        {
            get;
            private set;
        }
        public ITextViewItem LabelsGeneratedStringLabel
        {
            get;
            private set;
        }
        public ITextViewItem TcmGeneratedStringLabel
        {
            get;
            private set;
        }
        public ITextViewItem TcmPaddingGeneratedStringLabel
        {
            get;
            private set;
        }
        #endregion

        #region ITraceLabelRxSetupView Members
        /// <summary>
        /// Receive-side view items. The Tim, Plm and TcmEnable items expose check boxes as boolean
        /// items, and the Expected trace and TCM items wrap popup text boxes.
        /// </summary>
        public IListViewItem RxRsFormat
        {
            get;
            private set;
        }
        public IBooleanViewItem RxRsTim
        {
            get;
            private set;
        }
        public ITextViewItem RxRsExpected
        {
            get;
            private set;
        }
        public IListViewItem RxRsPadding
        {
            get;
            private set;
        }
        public IListViewItem RxHopFormat
        {
            get;
            private set;
        }
        public IBooleanViewItem RxHopTim
        {
            get;
            private set;
        }
        public ITextViewItem RxHopExpectedTrace
        {
            get;
            private set;
        }
        public IListViewItem RxHopPadding
        {
            get;
            private set;
        }
        public IListViewItem RxLopFormat
        {
            get;
            private set;
        }
        public IBooleanViewItem RxLopTim
        {
            get;
            private set;
        }
        public ITextViewItem RxLopExpectedTrace
        {
            get;
            private set;
        }
        public IListViewItem RxLopPadding
        {
            get;
            private set;
        }
        public IListViewItem RxHopExpectedLabel
        {
            get;
            private set;
        }
        public IBooleanViewItem RxHopExpectedPlm
        {
            get;
            private set;
        }
        public IListViewItem RxLopExpectedLabel
        {
            get;
            private set;
        }
        public IBooleanViewItem RxLopExpectedPlm
        {
            get;
            private set;
        }

        public ITextViewItem RxTcmHop
        {
            get;
            private set;
        }

        public ITextViewItem RxTcmLop
        {
            get;
            private set;
        }

        public IBooleanViewItem RxTcmEnableHop
        {
            get;
            private set;
        }

        public IBooleanViewItem RxTcmEnableLop
        {
            get;
            private set;
        }

        public IListViewItem RxTcmHopPadding
        {
            get;
            private set;
        }

        public IListViewItem RxTcmLopPadding
        {
            get;
            private set;
        }

        /// <summary>
        /// Captions for the receive rows. Several of them wrap the same check boxes as the Tim, Plm
        /// and TcmEnable items, giving text access alongside the boolean item.
        /// </summary>
        public ITextViewItem RxRsStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxHopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxLopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxHopOhStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxLopOhStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxTcmHopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxTcmLopStringLabel
        {
            get;
            private set;
        }

        public ITextViewItem RxFormatStringLabel
        {
            get;
            private set;
        }
        #endregion

        #region Private
        /// <summary>
        /// Wraps the 21 trace controls: combo boxes become list items, popup inner text boxes
        /// become text items, and the receive check boxes become boolean items.
        /// </summary>
        private void WrapTracesControls(IApplicationUIFactory applicationUIFactory)
        {
            TxRsFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxRsFormat);
            // The text item is built on the popup's TextBox, the same control whose font the
            // constructor replaced.
            TxRsGenerated = applicationUIFactory.CreateXTextViewItem(m_popupTxRs.TextBox);
            TxRsPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxRsPadding);
            TxHopFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxHopFormat);
            TxHopGenerated = applicationUIFactory.CreateXTextViewItem(m_popupTxHop.TextBox);
            TxHopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxHopPadding);
            TxLopFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxLopFormat);
            TxLopGenerated = applicationUIFactory.CreateXTextViewItem(m_popupTxLop.TextBox);
            TxLopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxLopPadding);
            RxRsTim = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxRs);
            RxRsFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxRsFormat);
            RxRsExpected = applicationUIFactory.CreateXTextViewItem(m_popupRxRs.TextBox);
            RxRsPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxRsPadding);
            RxHopTim = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxHop);
            RxHopFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxHopFormat);
            RxHopExpectedTrace = applicationUIFactory.CreateXTextViewItem(m_popupRxHop.TextBox);
            RxHopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxHopPadding);
            RxLopTim = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxLop);
            RxLopFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxLopFormat);
            RxLopExpectedTrace = applicationUIFactory.CreateXTextViewItem(m_popupRxLop.TextBox);
            RxLopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxLopPadding);
        }

        /// <summary>
        /// Wraps the six Labels controls; the two check boxes are the ones captioned PLM-P/UNEQ-P
        /// and PLM-V/UNEQ-V.
        /// </summary>
        private void WrapLabelsControls(IApplicationUIFactory applicationUIFactory)
        {
            TxHopOh = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxHopOh);
            TxLopOh = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxLopOh);
            RxHopExpectedPlm = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxHopLabel);
            RxHopExpectedLabel = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxHopExpected);
            RxLopExpectedPlm = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxLopLabel);
            RxLopExpectedLabel = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxLopExpected);
        }

        /// <summary>
        /// Wraps the ten TCM controls in the same way as the trace controls.
        /// </summary>
        private void WrapTcmAPIControls(IApplicationUIFactory applicationUIFactory)
        {
            TxTcmHop = applicationUIFactory.CreateXTextViewItem(m_popupTxTcmHop.TextBox);
            TxTcmLop = applicationUIFactory.CreateXTextViewItem(m_popupTxTcmLop.TextBox);
            TxTcmHopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxTcmHopPadding);
            TxTcmLopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxTcmLopPadding);
            RxTcmHop = applicationUIFactory.CreateXTextViewItem(m_popupRxTcmHop.TextBox);
            RxTcmLop = applicationUIFactory.CreateXTextViewItem(m_popupRxTcmLop.TextBox);
            RxTcmHopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxTcmHopPadding);
            RxTcmLopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxTcmLopPadding);
            RxTcmEnableHop = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxTcmHop);
            RxTcmEnableLop = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxTcmLop);
        }

        /// <summary>
        /// Wraps captions. Each item wraps a control whose Text is the caption: group boxes for the
        /// three titles, labels for the column headers, and receive check boxes for the row names.
        /// </summary>
        private void WrapStringControlLabels(IApplicationUIFactory applicationUIFactory)
        {
            TracesStringLabel = applicationUIFactory.CreateTextViewItem(m_gbTraces);
            TracesGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTraceGeneratedMsg);
            TracesExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTraceExpectedMsg);

            TxFormatStringLabel = applicationUIFactory.CreateTextViewItem(m_lblFormat);
            TxPaddingStringLabel = applicationUIFactory.CreateTextViewItem(m_lblPadding);
            TxRsStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxRs);
            TxHopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxHop);
            TxLopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxLop);

            RxFormatStringLabel = applicationUIFactory.CreateTextViewItem(m_lblRxTraceFormatExpected);
            RxPaddingStringLabel = applicationUIFactory.CreateTextViewItem(m_lblRxTracePaddingExpected);
            // m_cbRxRs, m_cbRxHop and m_cbRxLop are also wrapped as RxRsTim, RxHopTim and
            // RxLopTim, so each of these check boxes ends up with two view items.
            RxRsStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxRs);
            RxHopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxHop);
            RxLopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxLop);

            LabelsStringLabel = applicationUIFactory.CreateTextViewItem(m_gbLabels);
            LabelsGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblLabelGeneratedMsg);
            LabelsExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblLabelExpectedMsg);
            TxHopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxHopOh);
            TxLopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxLopOh);
            // The PLM check boxes likewise get a caption item here and a boolean item in
            // WrapLabelsControls.
            RxHopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxHopLabel);
            RxLopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxLopLabel);

            TcmStringLabel = applicationUIFactory.CreateTextViewItem(m_gbTCMAccessPointIdentifier);
            TcmGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblAPIGeneratedMsg);
            TcmExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblAPIExpectedMsg);
            TcmPaddingGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTcmPaddingGenerated);
            TcmPaddingExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTcmPaddingExpected);
            TxTcmHopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxTcmHop);
            TxTcmLopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxTcmLop);
            // The TCM check boxes are shared the same way with RxTcmEnableHop and RxTcmEnableLop.
            RxTcmHopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxTcmHop);
            RxTcmLopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxTcmLop);
        }


        /// <summary>
        /// Clears exactly the 21 properties that WrapTracesControls sets.
        /// </summary>
        private void UnwrapTracesontrols()
        {
            TxRsFormat = null;
            TxRsGenerated = null;
            TxRsPadding = null;
            TxHopFormat = null;
            TxHopGenerated = null;
            TxHopPadding = null;
            TxLopFormat = null;
            TxLopGenerated = null;
            TxLopPadding = null;
            RxRsTim = null;
            RxRsFormat = null;
            RxRsExpected = null;
            RxRsPadding = null;
            RxHopTim = null;
            RxHopFormat = null;
            RxHopExpectedTrace = null;
            RxHopPadding = null;
            RxLopTim = null;
            RxLopFormat = null;
            RxLopExpectedTrace = null;
            RxLopPadding = null;
        }

        /// <summary>
        /// Clears the six Labels items set by WrapLabelsControls.
        /// </summary>
        private void UnwrapLabelsControls()
        {
            TxHopOh = null;
            TxLopOh = null;
            RxHopExpectedPlm = null;
            RxHopExpectedLabel = null;
            RxLopExpectedPlm = null;
            RxLopExpectedLabel = null;
        }

        /// <summary>
        /// Clears the ten TCM items set by WrapTcmAPIControls.
        /// </summary>
        private void UnwrapTcmAPIControls()
        {
            TxTcmHop = null;
            TxTcmLop = null;
            TxTcmHopPadding = null;
            TxTcmLopPadding = null;
            RxTcmHop = null;
            RxTcmLop = null;
            RxTcmHopPadding = null;
            RxTcmLopPadding = null;
            RxTcmEnableHop = null;
            RxTcmEnableLop = null;
        }

        /// <summary>
        /// Clears every caption item, including the three that have public setters.
        /// </summary>
        private void UnwrapStringControlLabels()
        {
            TracesStringLabel = null;
            TracesGeneratedStringLabel = null;
            TracesExpectedStringLabel = null;

            TxFormatStringLabel = null;
            TxPaddingStringLabel = null;
            TxRsStringLabel = null;
            TxHopStringLabel = null;
            TxLopStringLabel = null;

            RxFormatStringLabel = null;
            RxPaddingStringLabel = null;
            RxRsStringLabel = null;
            RxHopStringLabel = null;
            RxLopStringLabel = null;

            LabelsStringLabel = null;
            LabelsGeneratedStringLabel = null;
            LabelsExpectedStringLabel = null;
            TxHopOhStringLabel = null;
            TxLopOhStringLabel = null;
            RxHopOhStringLabel = null;
            RxLopOhStringLabel = null;

            TcmStringLabel = null;
            TcmGeneratedStringLabel = null;
            TcmExpectedStringLabel = null;
            TcmPaddingGeneratedStringLabel = null;
            TcmPaddingExpectedStringLabel = null;
            TxTcmHopStringLabel = null;
            TxTcmLopStringLabel = null;
            RxTcmHopStringLabel = null;
            RxTcmLopStringLabel = null;
        }
        #endregion

        #region Dispose Pattern implementation

        /// <summary>
        /// Disposes the designer's components container, then lets the base class finish disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is declared null in the designer part and is not assigned in
            // InitializeComponent, so the null check matters. When disposing is false, only the
            // base call runs.
            if (disposing && (null != components))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
