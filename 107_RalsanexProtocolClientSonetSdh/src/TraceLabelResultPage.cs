/*
 * Presents received and expected trace, label and TCM values on a Windows Forms page, and hands
 * each control to the presenter as a view item made by an IApplicationUIFactory. The constructor
 * styles the popup text boxes once. OnWrapControlsInViewItems fills the view-item properties and
 * OnUnwrapControlsFromViewItems sets them back to null, so the properties hold usable values only
 * between those two calls. SetupLopAndTcmControls shows or hides the LOP and TCM rows and
 * re-stacks the three group boxes. The SetForeColor methods turn received text red or black
 * depending on the match state the caller passes in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class TraceLabelResultPage : ApplicationPage,
                                          ITraceLabelResultView,
                                          ITraceLabelRxSetupView
    {
        #region Constants

        /// <summary>
        /// Font family for all ten popup text boxes in the constructor; each gets its own Font
        /// instance at FONT_SIZE.
        /// </summary>
        public const string T50_FONT_NAME = "RalsanexT50";
        /// <summary>
        /// Vertical gap in pixels between stacked group boxes, used when SetupLopAndTcmControls
        /// places the labels box and the TCM box below the box above them.
        /// </summary>
        private const int Y_DELTA_BETWEEN_GROUP_BOX = 4;
        /// <summary>
        /// Row pitch in pixels for SetupLopAndTcmControls; it also sets the bottom margin when a
        /// group box height is taken from its last row's Y.
        /// </summary>
        private const int Y_DELTA = 31;
        private const Single FONT_SIZE = 9F;
        /// <summary>
        /// Expected-trace popups are 360 x 65, taller and narrower than the 550 x 50 received-trace
        /// popups below.
        /// </summary>
        private const int POPUP_WIDTH_TRACE = 360;
        private const int POPUP_HEIGHT_TRACE = 65;
        private const int POPUP_WIDTH_RECEIVED_TRACE = 550;
        private const int POPUP_HEIGHT_RECEIVED_TRACE = 50;
        /// <summary>
        /// Size for the four TCM popups, received and expected alike.
        /// </summary>
        private const int POPUP_WIDTH_TCM = 200;
        private const int POPUP_HEIGHT_TCM = 55;

        #endregion


#region Construction/Destruction

        /// <summary>
        /// Configures every popup after the designer has built them; no view items exist until
        /// OnWrapControlsInViewItems runs.
        /// </summary>
        public TraceLabelResultPage()
        {
            // Must run first: it creates the m_ controls, and every later line in the constructor
            // dereferences them.
            InitializeComponent();

            m_popupReceivedRs.TextBox.Font   = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupReceivedHop.TextBox.Font  = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupReceivedLop.TextBox.Font  = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupRxRs.TextBox.Font         = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupRxHop.TextBox.Font        = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupRxLop.TextBox.Font        = new Font(T50_FONT_NAME, FONT_SIZE);

            m_popupReceivedTcmHop.TextBox.Font = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupReceivedTcmLop.TextBox.Font = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupRxTcmHop.TextBox.Font       = new Font(T50_FONT_NAME, FONT_SIZE);
            m_popupRxTcmLop.TextBox.Font       = new Font(T50_FONT_NAME, FONT_SIZE);

            // Received-trace popups take the wide, short size, while the expected-trace popups
            // (m_popupRx*) below take the 360 x 65 size.
            m_popupReceivedRs.PopupHeight = POPUP_HEIGHT_RECEIVED_TRACE;
            m_popupReceivedRs.PopupWidth  = POPUP_WIDTH_RECEIVED_TRACE;
            m_popupReceivedHop.PopupHeight = POPUP_HEIGHT_RECEIVED_TRACE;
            m_popupReceivedHop.PopupWidth  = POPUP_WIDTH_RECEIVED_TRACE;
            m_popupReceivedLop.PopupHeight = POPUP_HEIGHT_RECEIVED_TRACE;
            m_popupReceivedLop.PopupWidth  = POPUP_WIDTH_RECEIVED_TRACE;

            m_popupRxRs.PopupHeight      = POPUP_HEIGHT_TRACE;
            m_popupRxRs.PopupWidth       = POPUP_WIDTH_TRACE;
            m_popupRxHop.PopupHeight     = POPUP_HEIGHT_TRACE;
            m_popupRxHop.PopupWidth      = POPUP_WIDTH_TRACE;
            m_popupRxLop.PopupHeight     = POPUP_HEIGHT_TRACE;
            m_popupRxLop.PopupWidth      = POPUP_WIDTH_TRACE;

            m_popupReceivedTcmHop.PopupHeight = POPUP_HEIGHT_TCM;
            m_popupReceivedTcmHop.PopupWidth  = POPUP_WIDTH_TCM;
            m_popupReceivedTcmLop.PopupHeight = POPUP_HEIGHT_TCM;
            m_popupReceivedTcmLop.PopupWidth  = POPUP_WIDTH_TCM;
            m_popupRxTcmHop.PopupHeight       = POPUP_HEIGHT_TCM;
            m_popupRxTcmHop.PopupWidth        = POPUP_WIDTH_TCM;
            m_popupRxTcmLop.PopupHeight       = POPUP_HEIGHT_TCM;
            m_popupRxTcmLop.PopupWidth        = POPUP_WIDTH_TCM;

            // The six trace popups open TopLeft, while the four TCM popups open BottomLeft.
            m_popupReceivedRs.Position = PopupTextBox.PopupPosition.TopLeft;
            m_popupReceivedHop.Position = PopupTextBox.PopupPosition.TopLeft;
            m_popupReceivedLop.Position = PopupTextBox.PopupPosition.TopLeft;

            m_popupRxRs.Position = PopupTextBox.PopupPosition.TopLeft;
            m_popupRxHop.Position = PopupTextBox.PopupPosition.TopLeft;
            m_popupRxLop.Position = PopupTextBox.PopupPosition.TopLeft;

            m_popupReceivedTcmHop.Position = PopupTextBox.PopupPosition.BottomLeft;
            m_popupReceivedTcmLop.Position = PopupTextBox.PopupPosition.BottomLeft;

            m_popupRxTcmHop.Position = PopupTextBox.PopupPosition.BottomLeft;
            m_popupRxTcmLop.Position = PopupTextBox.PopupPosition.BottomLeft;

            // Only the five received popups (RS, HOP and LOP traces plus both received TCM values)
            // get this flag; the expected-value popups keep the default.
            m_popupReceivedRs.EnablePopupButtonWhenTextboxIsDisabled = true;
            m_popupReceivedHop.EnablePopupButtonWhenTextboxIsDisabled = true;
            m_popupReceivedLop.EnablePopupButtonWhenTextboxIsDisabled = true;

            m_popupReceivedTcmHop.EnablePopupButtonWhenTextboxIsDisabled = true;
            m_popupReceivedTcmLop.EnablePopupButtonWhenTextboxIsDisabled = true;
        }

#endregion

#region IApplicationViewBase methods

        /// <summary>
        /// Strings are wrapped first and data controls after. Several controls are wrapped twice: a
        /// check box or button is wrapped as its data item and again as a text item for its caption
        /// in WrapStringControlLabels.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            this.WrapStringControlLabels(applicationUIFactory);
            this.WrapTracesControls(applicationUIFactory);
            this.WrapLabelsControls(applicationUIFactory);
            this.WrapTcmAPIControls(applicationUIFactory);
        }

        /// <summary>
        /// Each helper only assigns null, so the order differs from wrapping without effect;
        /// afterwards every view-item property of this page is null.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            this.UnwrapTracesontrols();
            this.UnwrapLabelsControls();
            this.UnwrapTcmAPIControls();
            this.UnwrapStringControlLabels();
        }

        /// <summary>
        /// For popups, the inner TextBox is wrapped rather than the popup itself. Each expected row
        /// (RS, HOP, LOP) yields five items in the same pattern: TIM check box, format combo,
        /// expected text, padding combo and copy button.
        /// </summary>
        private void WrapTracesControls(IApplicationUIFactory applicationUIFactory)
        {
            // Received traces are text items over the popup text boxes, whose fore color
            // SetForeColor*TraceReceived also changes directly.
            this.RsTraceReceived        = applicationUIFactory.CreateXTextViewItem(m_popupReceivedRs.TextBox);
            this.HopTraceReceived       = applicationUIFactory.CreateXTextViewItem(m_popupReceivedHop.TextBox);
            this.LopTraceReceived       = applicationUIFactory.CreateXTextViewItem(m_popupReceivedLop.TextBox);

            this.RxRsTim                = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxRs);
            this.RxRsFormat             = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxRsFormat);
            this.RxRsExpected           = applicationUIFactory.CreateXTextViewItem(m_popupRxRs.TextBox);
            this.RxRsPadding            = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxRsPadding);
            this.RxRsCopyRx             = applicationUIFactory.CreateXButtonButtonViewItem(m_btnRxRs);
 
            this.RxHopTim               = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxHop);
            this.RxHopFormat            = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxHopFormat);
            this.RxHopExpectedTrace     = applicationUIFactory.CreateXTextViewItem(m_popupRxHop.TextBox);
            this.RxHopPadding           = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxHopPadding);
            this.RxHopCopyRx            = applicationUIFactory.CreateXButtonButtonViewItem(m_btnRxHop);

            this.RxLopTim               = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxLop);
            this.RxLopFormat            = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxLopFormat);
            this.RxLopExpectedTrace     = applicationUIFactory.CreateXTextViewItem(m_popupRxLop.TextBox);
            this.RxLopPadding           = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxLopPadding);
            this.RxLopCopyRx            = applicationUIFactory.CreateXButtonButtonViewItem(m_btnRxLop);
        }

        /// <summary>
        /// Received labels are plain text boxes, unlike traces and TCM values, which sit in popups.
        /// Each expected label pairs a PLM check box with a list combo.
        /// </summary>
        private void WrapLabelsControls(IApplicationUIFactory applicationUIFactory)
        {
            this.HopLabelReceived       = applicationUIFactory.CreateXTextViewItem(m_tbReceivedHop);
            this.LopLabelReceived       = applicationUIFactory.CreateXTextViewItem(m_tbReceivedLop);

            this.RxHopExpectedPlm       = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxHopLabel);
            this.RxHopExpectedLabel     = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxHopExpected);
 
            this.RxLopExpectedPlm       = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxLopLabel);
            this.RxLopExpectedLabel     = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxLopExpected);
        }

        /// <summary>
        /// TCM rows have no format combo. They consist of the expected text, a padding combo, an
        /// enable check box and a copy button for each of HOP and LOP.
        /// </summary>
        private void WrapTcmAPIControls(IApplicationUIFactory applicationUIFactory)
        {
            this.HopTcmReceived             = applicationUIFactory.CreateXTextViewItem(m_popupReceivedTcmHop.TextBox);
            this.LopTcmReceived             = applicationUIFactory.CreateXTextViewItem(m_popupReceivedTcmLop.TextBox);

            this.RxTcmHop                   = applicationUIFactory.CreateXTextViewItem(m_popupRxTcmHop.TextBox);
            this.RxTcmLop                   = applicationUIFactory.CreateXTextViewItem(m_popupRxTcmLop.TextBox);

            this.RxTcmHopPadding            = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxTcmHopPadding);
            this.RxTcmLopPadding            = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxTcmLopPadding);

            this.RxTcmEnableHop             = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxTcmHop);
            this.RxTcmEnableLop             = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxTcmLop);

            this.HopTcmCopyRx               = applicationUIFactory.CreateXButtonButtonViewItem(m_btnRxTcmHop);
            this.LopTcmCopyRx               = applicationUIFactory.CreateXButtonButtonViewItem(m_btnRxTcmLop);
        }

        /// <summary>
        /// Wraps captions as text items: group boxes, labels, the TIM/PLM/TCM check boxes and the
        /// five copy buttons. m_cbRxRs, for example, is both RxRsTim (its checked state) and
        /// RxRsStringLabel (its text).
        /// </summary>
        private void WrapStringControlLabels(IApplicationUIFactory applicationUIFactory)
        {
            this.TracesStringLabel                  = applicationUIFactory.CreateTextViewItem(m_gbTraces);
            this.TracesReceivedStringLabel          = applicationUIFactory.CreateTextViewItem(m_lblTraceReceivedMsg);
            this.RsReceivedStringLabel              = applicationUIFactory.CreateTextViewItem(m_lblRsTraceReceived);
            this.HopReceivedStringLabel             = applicationUIFactory.CreateTextViewItem(m_lblHopTraceReceived);
            this.LopReceivedStringLabel             = applicationUIFactory.CreateTextViewItem(m_lblLopTraceReceived);
            this.RxFormatStringLabel                = applicationUIFactory.CreateTextViewItem(m_lblRxTraceFormatExpected);
            this.RxPaddingStringLabel               = applicationUIFactory.CreateTextViewItem(m_lblRxTracePaddingExpected);
            this.RxRsStringLabel                    = applicationUIFactory.CreateTextViewItem(m_cbRxRs);
            this.RxHopStringLabel                   = applicationUIFactory.CreateTextViewItem(m_cbRxHop);
            this.RxLopStringLabel                   = applicationUIFactory.CreateTextViewItem(m_cbRxLop);
            this.TracesExpectedStringLabel          = applicationUIFactory.CreateTextViewItem(m_lblTraceExpectedMsg);
 
            this.LabelsStringLabel                  = applicationUIFactory.CreateTextViewItem(m_gbLabels);
            this.LabelsReceivedStringLabel          = applicationUIFactory.CreateTextViewItem(m_lblLabelReceivedMsg);
            this.LabelsExpectedStringLabel          = applicationUIFactory.CreateTextViewItem(m_lblLabelExpectedMsg);
            this.HopLabelReceivedStringLabel        = applicationUIFactory.CreateTextViewItem(m_lblHopLabelReceived);
            this.LopLabelReceivedStringLabel        = applicationUIFactory.CreateTextViewItem(m_lblLopLabelReceived);
            this.RxHopOhStringLabel                 = applicationUIFactory.CreateTextViewItem(m_cbRxHopLabel);
            this.RxLopOhStringLabel                 = applicationUIFactory.CreateTextViewItem(m_cbRxLopLabel);
 
            this.TcmStringLabel                     = applicationUIFactory.CreateTextViewItem(m_gbTCMAccessPointIdentifier);
            this.TcmReceivedStringLabel             = applicationUIFactory.CreateTextViewItem(m_lblAPIReceivedMsg);
            this.TcmExpectedStringLabel             = applicationUIFactory.CreateTextViewItem(m_lblAPIExpectedMsg);
            this.TcmPaddingExpectedStringLabel      = applicationUIFactory.CreateTextViewItem(m_lblTcmPaddingExpected);
            this.HopTcmReceivedStringLabel          = applicationUIFactory.CreateTextViewItem(m_lblHopTcmReceived);
            this.LopTcmReceivedStringLabel          = applicationUIFactory.CreateTextViewItem(m_lblLopTcmReceived);
            this.RxTcmHopStringLabel                = applicationUIFactory.CreateTextViewItem(m_cbRxTcmHop);
            this.RxTcmLopStringLabel                = applicationUIFactory.CreateTextViewItem(m_cbRxTcmLop);
            this.RxRsCopyRxStringLabel              = applicationUIFactory.CreateTextViewItem(m_btnRxRs);
            this.RxHopCopyRxStringLabel             = applicationUIFactory.CreateTextViewItem(m_btnRxHop);
            this.RxLopCopyRxStringLabel             = applicationUIFactory.CreateTextViewItem(m_btnRxLop);
            this.HopTcmCopyRxStringLabel            = applicationUIFactory.CreateTextViewItem(m_btnRxTcmHop);
            this.LopTcmCopyRxStringLabel            = applicationUIFactory.CreateTextViewItem(m_btnRxTcmLop);
        }

        /// <summary>
        /// Nulls exactly the nineteen properties set by WrapTracesControls; reading them before the
        /// next wrap yields null.
        /// </summary>
        private void UnwrapTracesontrols()
        {
            RsTraceReceived        = null;
            HopTraceReceived       = null;
            LopTraceReceived       = null;

            RxRsTim                = null;
            RxRsFormat             = null;
            RxRsExpected           = null;
            RxRsPadding            = null;
            RxRsCopyRx             = null;

            RxHopTim               = null;
            RxHopFormat            = null;
            RxHopExpectedTrace     = null;
            RxHopPadding           = null;
            RxHopCopyRx            = null;

            RxLopTim               = null;
            RxLopFormat            = null;
            RxLopExpectedTrace     = null;
            RxLopPadding           = null;
            RxLopCopyRx            = null;
        }

        /// <summary>
        /// Mirrors WrapLabelsControls: six properties back to null.
        /// </summary>
        private void UnwrapLabelsControls()
        {
            HopLabelReceived          = null;
            LopLabelReceived          = null;

            RxHopExpectedPlm          = null;
            RxHopExpectedLabel        = null;
 
            RxLopExpectedPlm          = null;
            RxLopExpectedLabel        = null;
        }

        /// <summary>
        /// Mirrors WrapTcmAPIControls: ten properties back to null.
        /// </summary>
        private void UnwrapTcmAPIControls()
        {
            HopTcmReceived                 = null;
            LopTcmReceived                 = null;

            RxTcmHop                       = null;
            RxTcmLop                       = null;

            RxTcmHopPadding                = null;
            RxTcmLopPadding                = null;

            RxTcmEnableHop                 = null;
            RxTcmEnableLop                 = null;

            HopTcmCopyRx                   = null;
            LopTcmCopyRx                   = null;
        }

        /// <summary>
        /// Mirrors WrapStringControlLabels; keep both lists in step when adding a caption so no
        /// stale item outlives the wrap cycle.
        /// </summary>
        private void UnwrapStringControlLabels()
        {
            TracesStringLabel                  = null;
            TracesReceivedStringLabel          = null;
            RsReceivedStringLabel              = null;
            HopReceivedStringLabel             = null;
            LopReceivedStringLabel             = null;
            RxFormatStringLabel                = null;
            RxPaddingStringLabel               = null;
            RxRsStringLabel                    = null;
            RxHopStringLabel                   = null;
            RxLopStringLabel                   = null;
            TracesExpectedStringLabel          = null;
 
            LabelsStringLabel                  = null;
            LabelsReceivedStringLabel          = null;
            LabelsExpectedStringLabel          = null;
            HopLabelReceivedStringLabel        = null;
            LopLabelReceivedStringLabel        = null;
            RxHopOhStringLabel                 = null;
            RxLopOhStringLabel                 = null;
 
            TcmStringLabel                     = null;
            TcmReceivedStringLabel             = null;
            TcmExpectedStringLabel             = null;
            TcmPaddingExpectedStringLabel      = null;
            HopTcmReceivedStringLabel          = null;
            LopTcmReceivedStringLabel          = null;
            RxTcmHopStringLabel                = null;
            RxTcmLopStringLabel                = null;
            RxRsCopyRxStringLabel              = null;
            RxHopCopyRxStringLabel             = null;
            RxLopCopyRxStringLabel             = null;
            HopTcmCopyRxStringLabel            = null;
            LopTcmCopyRxStringLabel            = null;
        }

        #endregion

        #region ITraceLabelResultView methods

        /// <summary>
        /// Data properties have private setters; only the wrap and unwrap helpers assign them.
        /// </summary>
        public IListViewItem RxRsFormat { get; private set; }
        public IBooleanViewItem RxRsTim { get; private set; }
        public ITextViewItem   RxRsExpected { get; private set; }
        public IListViewItem RxRsPadding { get; private set; }

        public IListViewItem RxHopFormat { get; private set; }
        public IBooleanViewItem RxHopTim { get; private set; }
        public ITextViewItem RxHopExpectedTrace { get; private set; }
        public IListViewItem RxHopPadding { get; private set; }

        public IListViewItem RxLopFormat { get; private set; }
        public IBooleanViewItem RxLopTim { get; private set; }
        public ITextViewItem RxLopExpectedTrace { get; private set; }
        public IListViewItem RxLopPadding { get; private set; }

        public IListViewItem RxHopExpectedLabel { get; private set; }
        public IBooleanViewItem RxHopExpectedPlm { get; private set; }
        public IListViewItem RxLopExpectedLabel { get; private set; }
        public IBooleanViewItem RxLopExpectedPlm { get; private set; }

        public ITextViewItem RxTcmHop { get; private set; }
        public ITextViewItem RxTcmLop { get; private set; }
        public IBooleanViewItem RxTcmEnableHop { get; private set; }
        public IBooleanViewItem RxTcmEnableLop { get; private set; }
        public IListViewItem RxTcmHopPadding { get; private set; }
        public IListViewItem RxTcmLopPadding { get; private set; }

        /// <summary>
        /// Re-lays the traces box from the fixed Y of m_popupReceivedLop, which this method never
        /// moves. All other rows get absolute positions from it, so repeated calls with the same
        /// flags give the same layout, and switching flags moves rows both ways. With Y0 as that Y
        /// and LOP visible, the expected headers sit at Y0+31 and the RS/HOP/LOP rows at
        /// Y0+52/83/114, with box height Y0+145. With LOP hidden, the headers sit at Y0 and RS/HOP
        /// at Y0+21/52, with height Y0+83.
        /// </summary>
        public void SetupLopAndTcmControls(bool lopVisible, bool hopTcmEnable, bool lopTcmEnable)
        {
            // Suspends layout so the many moves below are applied in one pass by the PerformLayout
            // calls at the end.
            m_gbTraces.SuspendLayout();
            m_gbLabels.SuspendLayout();

            var location = m_popupReceivedLop.Location.Y + Y_DELTA;
            // With LOP hidden, the expected block moves up into the slot of the hidden
            // received-LOP row instead of leaving a gap.
            if (lopVisible == false) location = m_popupReceivedLop.Location.Y;

            m_lblLopTraceReceived.Visible = lopVisible;
            m_popupReceivedLop.Visible = lopVisible;

            m_lblTraceExpectedMsg.Location = new Point(m_lblTraceExpectedMsg.Location.X, location);
            m_lblRxTraceFormatExpected.Location = new Point(m_lblRxTraceFormatExpected.Location.X, location);
            m_lblRxTracePaddingExpected.Location = new Point(m_lblRxTracePaddingExpected.Location.X, location);

            // The first expected row sits only 21 pixels (Y_DELTA - 10) below the header labels;
            // later rows use the full 31.
            location = location + Y_DELTA - 10;

            m_cbRxRs.Location = new Point(m_cbRxRs.Location.X, location);
            m_cbRxRsFormat.Location = new Point(m_cbRxRsFormat.Location.X, location);
            m_popupRxRs.Location = new Point(m_popupRxRs.Location.X, location);
            m_cbRxRsPadding.Location = new Point(m_cbRxRsPadding.Location.X, location);
            m_btnRxRs.Location = new Point(m_btnRxRs.Location.X, location);

            location = location + Y_DELTA;

            m_cbRxHop.Location = new Point(m_cbRxHop.Location.X, location);
            m_cbRxHopFormat.Location = new Point(m_cbRxHopFormat.Location.X, location);
            m_popupRxHop.Location = new Point(m_popupRxHop.Location.X, location);
            m_cbRxHopPadding.Location = new Point(m_cbRxHopPadding.Location.X, location);
            m_btnRxHop.Location = new Point(m_btnRxHop.Location.X, location);

            // Hiding LOP also hides the LOP controls in the labels box, which are not moved here;
            // they keep their designer positions.
            m_cbRxLop.Visible = lopVisible;
            m_cbRxLopFormat.Visible = lopVisible;
            m_popupRxLop.Visible = lopVisible;
            m_cbRxLopPadding.Visible = lopVisible;
            m_btnRxLop.Visible = lopVisible;
            m_lblLopLabelReceived.Visible = lopVisible;
            m_tbReceivedLop.Visible = lopVisible;
            m_cbRxLopLabel.Visible = lopVisible;
            m_cbRxLopExpected.Visible = lopVisible;

            // Default heights end one row pitch below the HOP row, for both the traces box and the
            // labels box; the branch below extends both to the LOP row.
            var height = m_cbRxHopFormat.Location.Y + Y_DELTA;
            // The labels box height comes from the designer Y of its HOP or LOP expected combo,
            // because this method never repositions those combos.
            var heightLabel = m_cbRxHopExpected.Location.Y + Y_DELTA;

            if (lopVisible)
            {
                location = location + Y_DELTA;

                m_cbRxLop.Location = new Point(m_cbRxLop.Location.X, location);
                m_cbRxLopFormat.Location = new Point(m_cbRxLopFormat.Location.X, location);
                m_popupRxLop.Location = new Point(m_popupRxLop.Location.X, location);
                m_cbRxLopPadding.Location = new Point(m_cbRxLopPadding.Location.X, location);
                m_btnRxLop.Location = new Point(m_btnRxLop.Location.X, location);

                height = m_cbRxLopFormat.Location.Y + Y_DELTA;
                heightLabel = m_cbRxLopExpected.Location.Y + Y_DELTA;
            }

            // Both heights are recomputed on every call, so a box can shrink as well as grow when
            // LOP visibility changes.
            m_gbTraces.Height = height;
            m_gbLabels.Height = heightLabel;
            // The labels box takes the traces box's X, and its Y is the new traces height plus 4.
            // For example, a traces height of 145 puts the labels box at Y 149.
            m_gbLabels.Location = new Point(m_gbTraces.Location.X, height + Y_DELTA_BETWEEN_GROUP_BOX);

            // Suspended separately, after the traces and labels changes, but resumed together with
            // them below.
            m_gbTCMAccessPointIdentifier.SuspendLayout();

            // When both flags are false, the TCM box keeps its previous size and position and is
            // only hidden at the end.
            if ((hopTcmEnable == true) || (lopTcmEnable == true))
            {

                m_lblLopTcmReceived.Visible = lopTcmEnable;
                m_popupReceivedTcmLop.Visible = lopTcmEnable;
                m_cbRxTcmLop.Visible = lopTcmEnable;
                m_popupRxTcmLop.Visible = lopTcmEnable;
                m_cbRxTcmLopPadding.Visible = lopTcmEnable;
                m_btnRxTcmLop.Visible = lopTcmEnable;

                m_lblHopTcmReceived.Visible = hopTcmEnable;
                m_popupReceivedTcmHop.Visible = hopTcmEnable;
                m_cbRxTcmHop.Visible = hopTcmEnable;
                m_popupRxTcmHop.Visible = hopTcmEnable;
                m_cbRxTcmHopPadding.Visible = hopTcmEnable;
                m_btnRxTcmHop.Visible = hopTcmEnable;

                // Height ends one row pitch below the last visible received-TCM popup: the LOP
                // popup when enabled, otherwise the HOP popup. The HOP popup's Y is used even when
                // only LOP is enabled, and then the LOP value overrides it.
                height = m_popupReceivedTcmHop.Location.Y + Y_DELTA;
                if (lopTcmEnable) height = m_popupReceivedTcmLop.Location.Y + Y_DELTA;
                m_gbTCMAccessPointIdentifier.Height = height;

                // Stacks the TCM box 4 pixels below the labels box, using the labels height just
                // set, so this must follow the labels layout above.
                location = m_gbLabels.Location.Y + m_gbLabels.Height + Y_DELTA_BETWEEN_GROUP_BOX;

                m_gbTCMAccessPointIdentifier.Location = new Point(m_gbTraces.Location.X, location);
            }


            // ResumeLayout(false) skips an immediate layout; the explicit PerformLayout then lays
            // out each box once with all new sizes and positions.
            m_gbTraces.ResumeLayout(false);
            m_gbTraces.PerformLayout();
            m_gbLabels.ResumeLayout(false);
            m_gbLabels.PerformLayout();
            m_gbTCMAccessPointIdentifier.ResumeLayout(false);
            m_gbTCMAccessPointIdentifier.PerformLayout();

            // The traces and labels boxes are shown after every setup call, whatever the flags.
            m_gbTraces.Visible = true;
            m_gbLabels.Visible = true;
            // Same as hopTcmEnable || lopTcmEnable: the TCM box is visible whenever at least one
            // TCM side is enabled.
            m_gbTCMAccessPointIdentifier.Visible = (hopTcmEnable==true) ? true : lopTcmEnable;
        }

        /// <summary>
        /// Caption items for the expected rows, filled by WrapStringControlLabels and nulled by
        /// UnwrapStringControlLabels.
        /// </summary>
        public ITextViewItem RxRsStringLabel { get; private set; }
        public ITextViewItem RxHopStringLabel { get; private set; }
        public ITextViewItem RxLopStringLabel { get; private set; }
        public ITextViewItem RxHopOhStringLabel { get; private set; }
        public ITextViewItem RxLopOhStringLabel { get; private set; }
        public ITextViewItem RxTcmHopStringLabel { get; private set; }
        public ITextViewItem RxTcmLopStringLabel { get; private set; }
        public ITextViewItem RxFormatStringLabel { get; private set; }
        public ITextViewItem RxPaddingStringLabel { get; private set; }

        public ITextViewItem TracesStringLabel { get; private set; }
        public ITextViewItem TracesExpectedStringLabel { get; private set; }
        public ITextViewItem LabelsStringLabel { get; private set; }
        public ITextViewItem LabelsExpectedStringLabel { get; private set; }
        public ITextViewItem TcmStringLabel { get; private set; }
        public ITextViewItem TcmExpectedStringLabel { get; private set; }
        public ITextViewItem TcmPaddingExpectedStringLabel { get; private set; }
        public ITextViewItem RxRsCopyRxStringLabel { get; private set; }
        public ITextViewItem RxHopCopyRxStringLabel { get; private set; }
        public ITextViewItem RxLopCopyRxStringLabel { get; private set; }
        public ITextViewItem HopTcmCopyRxStringLabel { get; private set; }
        public ITextViewItem LopTcmCopyRxStringLabel { get; private set; }

        /// <summary>
        /// Received-value and copy-button items; the received text items wrap text boxes whose fore
        /// color the methods below also set.
        /// </summary>
        public ITextViewItem RsTraceReceived { get; private set; }
        public ITextViewItem HopTraceReceived { get; private set; }
        public ITextViewItem LopTraceReceived { get; private set; }
        public IButtonViewItem RxRsCopyRx { get; private set; }
        public IButtonViewItem RxHopCopyRx { get; private set; }
        public IButtonViewItem RxLopCopyRx { get; private set; }
        public ITextViewItem HopLabelReceived { get; private set; }
        public ITextViewItem LopLabelReceived { get; private set; }
        public ITextViewItem HopTcmReceived { get; private set; }
        public ITextViewItem LopTcmReceived { get; private set; }
        public IButtonViewItem HopTcmCopyRx { get; private set; }
        public IButtonViewItem LopTcmCopyRx { get; private set; }
        public ITextViewItem RsReceivedStringLabel { get; private set; }
        public ITextViewItem HopReceivedStringLabel { get; private set; }
        public ITextViewItem LopReceivedStringLabel { get; private set; }
        public ITextViewItem TracesReceivedStringLabel { get; private set; }
        public ITextViewItem LabelsReceivedStringLabel { get; private set; }
        public ITextViewItem HopLabelReceivedStringLabel { get; private set; }
        public ITextViewItem LopLabelReceivedStringLabel { get; private set; }
        public ITextViewItem TcmReceivedStringLabel { get; private set; }
        public ITextViewItem HopTcmReceivedStringLabel { get; private set; }
        public ITextViewItem LopTcmReceivedStringLabel { get; private set; }

        /// <summary>
        /// TraceForeColor.Mismatch gives red; every other value resets to black, so a later
        /// non-mismatch call clears an earlier red.
        /// </summary>
        public void SetForeColorRsTraceReceived(TraceForeColor traceForeColor)
        {
            Color foreColor = Color.Black;
            if (traceForeColor == TraceForeColor.Mismatch) foreColor = Color.Red;
            m_popupReceivedRs.TextBox.ForeColor = foreColor;
        }

        /// <summary>
        /// Same mapping as for RS (Mismatch gives red, anything else black), applied to the
        /// received HOP trace text box.
        /// </summary>
        public void SetForeColorHopTraceReceived(TraceForeColor traceForeColor)
        {
            Color foreColor = Color.Black;
            if (traceForeColor == TraceForeColor.Mismatch) foreColor = Color.Red;
            m_popupReceivedHop.TextBox.ForeColor = foreColor;
        }

        /// <summary>
        /// Same mapping, applied to the received LOP trace text box; this has a visible effect only
        /// while SetupLopAndTcmControls shows that row.
        /// </summary>
        public void SetForeColorLopTraceReceived(TraceForeColor traceForeColor)
        {
            Color foreColor = Color.Black;
            if (traceForeColor == TraceForeColor.Mismatch) foreColor = Color.Red;
            m_popupReceivedLop.TextBox.ForeColor = foreColor;
        }

        /// <summary>
        /// Same mapping for the received HOP TCM text box, which appears only when HOP TCM is
        /// enabled in the layout setup.
        /// </summary>
        public void SetForeColorHopTcmTraceReceived(TraceForeColor traceForeColor)
        {
            Color foreColor = Color.Black;
            if (traceForeColor == TraceForeColor.Mismatch) foreColor = Color.Red;
            m_popupReceivedTcmHop.TextBox.ForeColor = foreColor;
        }

        /// <summary>
        /// Same mapping for the received LOP TCM text box, which appears only when LOP TCM is
        /// enabled in the layout setup.
        /// </summary>
        public void SetForeColorLopTcmTraceReceived(TraceForeColor traceForeColor)
        {
            Color foreColor = Color.Black;
            if (traceForeColor == TraceForeColor.Mismatch) foreColor = Color.Red;
            m_popupReceivedTcmLop.TextBox.ForeColor = foreColor;
        }

        #endregion
    }
}
