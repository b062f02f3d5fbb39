/*
 * Builds a setup page of three stacked group boxes for transmit settings: traces for the section,
 * STS path and VT path, path labels, and TCM access point identifiers. It exposes the page's
 * controls to the rest of the application as view items. The constructor restyles the popup text
 * boxes after the designer layout is built. OnWrapControlsInViewItems fills the public properties
 * by asking a UI factory to wrap each control, and OnUnwrapControlsFromViewItems sets them all
 * back to null, so the properties hold values only between those two calls. SetupLopAndTcmControls
 * shows or hides the VT path rows and the TCM rows, sizes each box to its last visible row and
 * restacks the boxes. The designer leaves all three boxes hidden, so the page shows nothing until
 * that method runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	/// Implements ITraceLabelTxSetupView through the wrapped properties below, which are the only
	/// route by which other code reaches these controls.
	/// </summary>
	internal class TraceLabelTxSetupPage : ApplicationPage, ITraceLabelTxSetupView, IApplicationViewContent
	{
        /// <summary>
        /// Vertical gap in pixels left between one group box's bottom edge and the top of the next.
        /// </summary>
        private const int Y_DELTA_BETWEEN_GROUP_BOX = 6;
        /// <summary>
        /// Added to the Y of a box's last visible row to get the box height; rows are 23 pixels
        /// tall, so about 10 pixels remain below the row. Example: the STS format row at Y 64 gives
        /// a Traces height of 97.
        /// </summary>
        private const int Y_DELTA = 33;
        private const float FONT_SIZE = 9f;
        /// <summary>
        /// Popup sizes for the three trace text boxes and the two TCM text boxes; because the
        /// constructor sets them after the designer code runs, they replace the 190 by 25 given
        /// there.
        /// </summary>
        private const int POPUP_WIDTH_TRACE = 360;
        private const int POPUP_HEIGHT_TRACE = 65;
        private const int POPUP_WIDTH_TCM = 200;
        private const int POPUP_HEIGHT_TCM = 55;

        private IContainer components;
        private Selnerix.Windows.Controls.XGroupBox m_gbTCMAccessPointIdentifier;
        private Kernos.Windows.Controls.XLabel m_lblTcmPaddingGenerated;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxTcmLopPadding;
        private PopupTextBox m_popupTxTcmLop;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxTcmHopPadding;
        private PopupTextBox m_popupTxTcmHop;
        private Kernos.Windows.Controls.XLabel m_lblTxTcmHop;
        private Kernos.Windows.Controls.XLabel m_lblTxTcmLop;
        private Kernos.Windows.Controls.XLabel m_lblAPIGeneratedMsg;
        private Selnerix.Windows.Controls.XGroupBox m_gbLabels;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxLopOh;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxHopOh;
        private Kernos.Windows.Controls.XLabel m_lblTxLopOh;
        private Kernos.Windows.Controls.XLabel m_lblTxHopOh;
        private Kernos.Windows.Controls.XLabel m_lblLabelGeneratedMsg;
        private Selnerix.Windows.Controls.XGroupBox m_gbTraces;
        private PopupTextBox m_popupTxLop;
        private PopupTextBox m_popupTxHop;
        private PopupTextBox m_popupTxRs;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxLopPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxHopPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxRsPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxLopFormat;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxHopFormat;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxRsFormat;
        private Kernos.Windows.Controls.XLabel m_lblTxLop;
        private Kernos.Windows.Controls.XLabel m_lblTxHop;
        private Kernos.Windows.Controls.XLabel m_lblTxRs;
        private Kernos.Windows.Controls.XLabel m_lblTraceGeneratedMsg;
        private Kernos.Windows.Controls.XLabel m_lblPadding;
        private Kernos.Windows.Controls.XLabel m_lblFormat;

        public TraceLabelTxSetupPage()
        {
            // Must run first, because every later step reads controls that it creates.
            InitializeComponent();
            // Each popup's inner TextBox gets the same custom font at FONT_SIZE, replacing the
            // Tahoma font set by the designer.
            m_popupTxRs.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupTxHop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupTxLop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupTxLop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupTxTcmHop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupTxTcmLop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            
            // Trace popups get the wider 360 by 65 popup, since their text boxes are 355 wide
            // against 148 for the TCM ones.
            m_popupTxRs.PopupHeight = POPUP_HEIGHT_TRACE;
            m_popupTxRs.PopupWidth = POPUP_WIDTH_TRACE;
            m_popupTxHop.PopupHeight = POPUP_HEIGHT_TRACE;
            m_popupTxHop.PopupWidth = POPUP_WIDTH_TRACE;
            m_popupTxLop.PopupHeight = POPUP_HEIGHT_TRACE;
            m_popupTxLop.PopupWidth = POPUP_WIDTH_TRACE;
            m_popupTxLop.PopupHeight = POPUP_HEIGHT_TRACE;
            m_popupTxLop.PopupWidth = POPUP_WIDTH_TRACE;
            m_popupTxTcmHop.PopupHeight = POPUP_HEIGHT_TCM;
            m_popupTxTcmHop.PopupWidth = POPUP_WIDTH_TCM;
            m_popupTxTcmLop.PopupHeight = POPUP_HEIGHT_TCM;
            m_popupTxTcmLop.PopupWidth = POPUP_WIDTH_TCM;

            // All popups open below and to the right of their text box.
            m_popupTxRs.Position = PopupTextBox.PopupPosition.BelowRight;
            m_popupTxHop.Position = PopupTextBox.PopupPosition.BelowRight;
            m_popupTxLop.Position = PopupTextBox.PopupPosition.BelowRight;
            m_popupTxLop.Position = PopupTextBox.PopupPosition.BelowRight;
            m_popupTxTcmHop.Position = PopupTextBox.PopupPosition.BelowRight;
            m_popupTxTcmLop.Position = PopupTextBox.PopupPosition.BelowRight;
        }

	    /// <summary>
	    /// Wraps captions first, then the trace, label and TCM controls; each helper only assigns
	    /// properties, so none of the four depends on another.
	    /// </summary>
	    protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
            WrapStringControlLabels(applicationUIFactory);
            WrapTracesControls(applicationUIFactory);
            WrapLabelsControls(applicationUIFactory);
            WrapTcmAPIControls(applicationUIFactory);
		}

	    /// <summary>
	    /// Unwrapping only clears the properties; the controls stay on the page and can be wrapped
	    /// again.
	    /// </summary>
	    protected override void OnUnwrapControlsFromViewItems()
	    {
	        UnwrapTracesontrols();
	        UnwrapLabelsControls();
	        UnwrapTcmAPIControls();
	        UnwrapStringControlLabels();
        }

        #region Wrap/Unwrap Controls

        /// <summary>
        /// Format and padding combo boxes become list items, while each generated trace is wrapped
        /// from the popup's inner TextBox rather than the popup control itself.
        /// </summary>
        private void WrapTracesControls(IApplicationUIFactory applicationUIFactory)
        {
            TxRsFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxRsFormat);
            TxRsGenerated = applicationUIFactory.CreateXTextViewItem(m_popupTxRs.TextBox);
            TxRsPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxRsPadding);
            TxHopFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxHopFormat);
            TxHopGenerated = applicationUIFactory.CreateXTextViewItem(m_popupTxHop.TextBox);
            TxHopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxHopPadding);
            TxLopFormat = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxLopFormat);
            TxLopGenerated = applicationUIFactory.CreateXTextViewItem(m_popupTxLop.TextBox);
            TxLopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxLopPadding);
        }

        /// <summary>
        /// The STS and VT path label selectors, each a combo box wrapped as a list item.
        /// </summary>
        private void WrapLabelsControls(IApplicationUIFactory applicationUIFactory)
        {
            TxHopOh = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxHopOh);
            TxLopOh = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxLopOh);
        }

        /// <summary>
        /// TCM identifiers are wrapped from the popups' inner TextBoxes, with their padding combo
        /// boxes as list items.
        /// </summary>
        private void WrapTcmAPIControls(IApplicationUIFactory applicationUIFactory)
        {
            TxTcmHop = applicationUIFactory.CreateXTextViewItem(m_popupTxTcmHop.TextBox);
            TxTcmLop = applicationUIFactory.CreateXTextViewItem(m_popupTxTcmLop.TextBox);
            TxTcmHopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxTcmHopPadding);
            TxTcmLopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTxTcmLopPadding);
        }

        /// <summary>
        /// Group boxes are wrapped here as text items beside the plain labels, so their captions
        /// are reached through the same item type.
        /// </summary>
        private void WrapStringControlLabels(IApplicationUIFactory applicationUIFactory)
        {
            TracesStringLabel = applicationUIFactory.CreateTextViewItem(m_gbTraces);
            TracesGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTraceGeneratedMsg);
            TxFormatStringLabel = applicationUIFactory.CreateTextViewItem(m_lblFormat);
            TxPaddingStringLabel = applicationUIFactory.CreateTextViewItem(m_lblPadding);
            TxRsStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxRs);
            TxHopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxHop);
            TxLopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxLop);

            LabelsStringLabel = applicationUIFactory.CreateTextViewItem(m_gbLabels);
            LabelsGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblLabelGeneratedMsg);
            TxHopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxHopOh);
            TxLopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxLopOh);

            TcmStringLabel = applicationUIFactory.CreateTextViewItem(m_gbTCMAccessPointIdentifier);
            TcmGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblAPIGeneratedMsg);
            TcmPaddingGeneratedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTcmPaddingGenerated);
            TxTcmHopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxTcmHop);
            TxTcmLopStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTxTcmLop);
        }

        /// <summary>
        /// Clears the trace items; reading them afterwards through the view interface yields null.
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
        }
        private void UnwrapLabelsControls()
        {
            TxHopOh = null;
            TxLopOh = null;
        }
        private void UnwrapTcmAPIControls()
        {
            TxTcmHop = null;
            TxTcmLop = null;
            TxTcmHopPadding = null;
            TxTcmLopPadding = null;
        }
        private void UnwrapStringControlLabels()
        {
            TracesStringLabel = null;
            TracesGeneratedStringLabel = null;
            TxFormatStringLabel = null;
            TxPaddingStringLabel = null;
            TxRsStringLabel = null;
            TxHopStringLabel = null;
            TxLopStringLabel = null;

            LabelsStringLabel = null;
            LabelsGeneratedStringLabel = null;
            TxHopOhStringLabel = null;
            TxLopOhStringLabel = null;

            TcmStringLabel = null;
            TcmGeneratedStringLabel = null;
            TcmPaddingGeneratedStringLabel = null;
            TxTcmHopStringLabel = null;
            TxTcmLopStringLabel = null;
        }

	    #endregion

		#region Console controls Wrap/Unwrap

		#region Traces Controls
		/// <summary>
		/// Each property is null until OnWrapControlsInViewItems runs and again after
		/// OnUnwrapControlsFromViewItems; the private setters leave assignment to those wrap and
		/// unwrap methods.
		/// </summary>
		public IListViewItem TxRsFormat { get; private set; }
        public ITextViewItem TxRsGenerated { get; private set; }
        public IListViewItem TxRsPadding { get; private set; }
        public IListViewItem TxHopFormat { get; private set; }
        public ITextViewItem TxHopGenerated { get; private set; }
		public IListViewItem TxHopPadding { get; private set; }
		public IListViewItem TxLopFormat { get; private set; }
		public ITextViewItem TxLopGenerated { get; private set; }
		public IListViewItem TxLopPadding { get; private set; }
		#endregion

		#region Labels Controls
		/// <summary>
		/// Label selectors for the STS and VT paths.
		/// </summary>
		public IListViewItem TxHopOh { get; private set; }
		public IListViewItem TxLopOh { get; private set; }
		#endregion

		#region TCM APIs Controls

        /// <summary>
        /// TCM identifier text and padding items.
        /// </summary>
        public ITextViewItem TxTcmHop { get; private set; }
        public ITextViewItem TxTcmLop { get; private set; }
        public IListViewItem TxTcmHopPadding { get; private set; }
        public IListViewItem TxTcmLopPadding { get; private set; }
		#endregion

		#region StringLabels

		#region Traces Labels

		/// <summary>
		/// Text items for the row captions of all three boxes.
		/// </summary>
		public ITextViewItem TxRsStringLabel { get; private set; }
		public ITextViewItem TxHopStringLabel { get; private set; }
		public ITextViewItem TxLopStringLabel { get; private set; }
		public ITextViewItem TxHopOhStringLabel { get; private set; }
		public ITextViewItem TxLopOhStringLabel { get; private set; }
		public ITextViewItem TxTcmHopStringLabel { get; private set; }
		public ITextViewItem TxTcmLopStringLabel { get; private set; }

		#endregion

        #region GroupBox Labels
        /// <summary>
        /// Text items for group box captions and column headings.
        /// </summary>
        public ITextViewItem TracesStringLabel { get; private set; }
        public ITextViewItem TxFormatStringLabel { get; private set; }
        public ITextViewItem TracesGeneratedStringLabel { get; private set; }
        public ITextViewItem TxPaddingStringLabel { get; private set; }

        public ITextViewItem LabelsStringLabel { get; private set; }
        public ITextViewItem LabelsGeneratedStringLabel { get; private set; }
        public ITextViewItem TcmStringLabel { get; private set; }
        public ITextViewItem TcmGeneratedStringLabel { get; private set; }
        public ITextViewItem TcmPaddingGeneratedStringLabel { get; private set; }

        #endregion
		#endregion Console controls Wrap/Unwrap
		#endregion
		
		/// <summary>
		/// Shows or hides the VT rows in Traces and Labels by lopVisible and each TCM row by its
		/// own flag, then sizes each box to its last shown row and stacks the boxes downward from
		/// Traces. Traces is 97 or 127 high and Labels 68 or 99, depending on lopVisible.
		/// </summary>
		public void SetupLopAndTcmControls(bool lopVisible, bool hopTcmEnable, bool lopTcmEnable)
		{
			// Layout is suspended while visibility, sizes and positions change, and resumed below
			// so the boxes are laid out once.
			m_gbTraces.SuspendLayout();
			m_gbLabels.SuspendLayout();

			// These six controls are the VT rows of Traces and Labels; the VT TCM row follows
			// lopTcmEnable instead.
			m_lblTxLop.Visible = lopVisible;
			m_cbTxLopFormat.Visible = lopVisible;
			m_popupTxLop.Visible = lopVisible;
			m_cbTxLopPadding.Visible = lopVisible;
			m_lblTxLopOh.Visible = lopVisible;
			m_cbTxLopOh.Visible = lopVisible;

			// Default heights end at the STS rows: 64 + 33 = 97 for Traces and 35 + 33 = 68 for
			// Labels.
			int tracesHeight = m_cbTxHopFormat.Location.Y + Y_DELTA;
			int labelsHeight = m_cbTxHopOh.Location.Y + Y_DELTA;

			if(lopVisible)
			{
				// With VT rows shown, 94 + 33 = 127 and 66 + 33 = 99.
				tracesHeight = m_cbTxLopFormat.Location.Y + Y_DELTA;
				labelsHeight = m_cbTxLopOh.Location.Y + Y_DELTA;
			}

			m_gbTraces.Height = tracesHeight;
			m_gbLabels.Height = labelsHeight;

			// Labels is moved to sit under Traces with a 6 pixel gap, at Y 108 or 138, so it
			// follows the height just set. Traces itself is never moved.
			m_gbLabels.Location = new System.Drawing.Point(m_gbTraces.Location.X, (m_gbTraces.Location.Y + tracesHeight + Y_DELTA_BETWEEN_GROUP_BOX));

        	// Suspended even when no TCM row is enabled, so the resume calls below always have a
        	// matching suspend.
        	m_gbTCMAccessPointIdentifier.SuspendLayout();

			// When neither TCM flag is set, the TCM box keeps its old size and place and is only
			// hidden at the end.
			if(hopTcmEnable || lopTcmEnable)
			{
				m_lblTxTcmLop.Visible = lopTcmEnable;
				m_popupTxTcmLop.Visible = lopTcmEnable;
				m_cbTxTcmLopPadding.Visible = lopTcmEnable;

				m_lblTxTcmHop.Visible = hopTcmEnable;
				m_popupTxTcmHop.Visible = hopTcmEnable;
				m_cbTxTcmHopPadding.Visible = hopTcmEnable;

				// 36 + 33 = 69 with only the STS TCM row, or 66 + 33 = 99 when the VT TCM row is
				// enabled, whatever lopVisible says.
				int tcmHeight = m_popupTxTcmHop.Location.Y + Y_DELTA;

				if (lopTcmEnable)
					tcmHeight = m_popupTxTcmLop.Location.Y + Y_DELTA;

				// The move below reads m_gbLabels.Location as set earlier in this call, so that
				// step must stay first. With VT rows shown the TCM box lands at Y 138 + 99 + 6 =
				// 243, and without them at 108 + 68 + 6 = 182.
				m_gbTCMAccessPointIdentifier.Height = tcmHeight;
				// The TCM box Y is taken from the bottom edge of Labels plus the same gap used
				// between the other group boxes.
				m_gbTCMAccessPointIdentifier.Location = new System.Drawing.Point(m_gbTraces.Location.X, (m_gbLabels.Location.Y + labelsHeight + Y_DELTA_BETWEEN_GROUP_BOX));
			}

			// ResumeLayout(false) skips an immediate layout, and PerformLayout then applies the
			// pending changes once per box.
			m_gbTraces.ResumeLayout(false);
			m_gbTraces.PerformLayout();
			m_gbLabels.ResumeLayout(false);
			m_gbLabels.PerformLayout();
			m_gbTCMAccessPointIdentifier.ResumeLayout(false);
			m_gbTCMAccessPointIdentifier.PerformLayout();

			// The designer creates all three boxes hidden, so this is where Traces and Labels
			// first appear; the TCM box is shown only while at least one TCM flag is set.
			m_gbTraces.Visible = true;
			m_gbLabels.Visible = true;
			m_gbTCMAccessPointIdentifier.Visible = hopTcmEnable || lopTcmEnable;
        }


		/// <summary>
		/// Disposes the components container when disposing and it exists, then always lets the
		/// base class release the page.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> Required method for Designer support - do not modify 
		///	the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
            this.m_gbTCMAccessPointIdentifier = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblTcmPaddingGenerated = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbTxTcmLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupTxTcmLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbTxTcmHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupTxTcmHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_lblTxTcmHop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxTcmLop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAPIGeneratedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbLabels = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_cbTxLopOh = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxHopOh = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblTxLopOh = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxHopOh = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLabelGeneratedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbTraces = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_popupTxLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupTxHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupTxRs = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbTxLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxRsPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxLopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxHopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxRsFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblTxLop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxHop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxRs = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTraceGeneratedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPadding = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblFormat = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbTCMAccessPointIdentifier.SuspendLayout();
            this.m_gbLabels.SuspendLayout();
            this.m_gbTraces.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbTCMAccessPointIdentifier
            // 
            this.m_gbTCMAccessPointIdentifier.AvsRegistrationName = "m_gbTCMAccessPointIdentifier";
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTcmPaddingGenerated);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbTxTcmLopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupTxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbTxTcmHopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupTxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblAPIGeneratedMsg);
            this.m_gbTCMAccessPointIdentifier.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTCMAccessPointIdentifier.Location = new System.Drawing.Point(5, 244);
            this.m_gbTCMAccessPointIdentifier.Name = "m_gbTCMAccessPointIdentifier";
            this.m_gbTCMAccessPointIdentifier.Size = new System.Drawing.Size(350, 100);
            this.m_gbTCMAccessPointIdentifier.TabIndex = 48;
            this.m_gbTCMAccessPointIdentifier.TabStop = false;
            this.m_gbTCMAccessPointIdentifier.Text = "TCM Access Point Identifier";
            this.m_gbTCMAccessPointIdentifier.Visible = false;
            // 
            // m_lblTcmPaddingGenerated
            // 
            this.m_lblTcmPaddingGenerated.AutoSize = true;
            this.m_lblTcmPaddingGenerated.AvsRegistrationName = "m_lblTcmPaddingGenerated";
            this.m_lblTcmPaddingGenerated.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTcmPaddingGenerated.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTcmPaddingGenerated.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTcmPaddingGenerated.Location = new System.Drawing.Point(259, 16);
            this.m_lblTcmPaddingGenerated.Name = "m_lblTcmPaddingGenerated";
            this.m_lblTcmPaddingGenerated.Size = new System.Drawing.Size(50, 14);
            this.m_lblTcmPaddingGenerated.TabIndex = 69;
            this.m_lblTcmPaddingGenerated.Text = "Padding";
            // 
            // m_cbTxTcmLopPadding
            // 
            this.m_cbTxTcmLopPadding.AvsRegistrationName = "m_cbTxTcmLopPadding";
            this.m_cbTxTcmLopPadding.DropDownHeight = 243;
            this.m_cbTxTcmLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxTcmLopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxTcmLopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxTcmLopPadding.FormattingEnabled = true;
            this.m_cbTxTcmLopPadding.Location = new System.Drawing.Point(259, 66);
            this.m_cbTxTcmLopPadding.Name = "m_cbTxTcmLopPadding";
            this.m_cbTxTcmLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxTcmLopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbTxTcmLopPadding.TabIndex = 64;
            // 
            // m_popupTxTcmLop
            // 
            this.m_popupTxTcmLop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxTcmLop.Location = new System.Drawing.Point(98, 66);
            this.m_popupTxTcmLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxTcmLop.Name = "m_popupTxTcmLop";
            this.m_popupTxTcmLop.PopupHeight = 25;
            this.m_popupTxTcmLop.PopupWidth = 190;
            this.m_popupTxTcmLop.Size = new System.Drawing.Size(148, 23);
            this.m_popupTxTcmLop.TabIndex = 63;
            // 
            // m_cbTxTcmHopPadding
            // 
            this.m_cbTxTcmHopPadding.AvsRegistrationName = "m_cbTxTcmHopPadding";
            this.m_cbTxTcmHopPadding.DropDownHeight = 243;
            this.m_cbTxTcmHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxTcmHopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxTcmHopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxTcmHopPadding.FormattingEnabled = true;
            this.m_cbTxTcmHopPadding.Location = new System.Drawing.Point(259, 36);
            this.m_cbTxTcmHopPadding.Name = "m_cbTxTcmHopPadding";
            this.m_cbTxTcmHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxTcmHopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbTxTcmHopPadding.TabIndex = 62;
            // 
            // m_popupTxTcmHop
            // 
            this.m_popupTxTcmHop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxTcmHop.Location = new System.Drawing.Point(98, 36);
            this.m_popupTxTcmHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxTcmHop.Name = "m_popupTxTcmHop";
            this.m_popupTxTcmHop.PopupHeight = 25;
            this.m_popupTxTcmHop.PopupWidth = 190;
            this.m_popupTxTcmHop.Size = new System.Drawing.Size(148, 23);
            this.m_popupTxTcmHop.TabIndex = 61;
            // 
            // m_lblTxTcmHop
            // 
            this.m_lblTxTcmHop.AutoSize = true;
            this.m_lblTxTcmHop.AvsRegistrationName = "m_lblTxTcmHop";
            this.m_lblTxTcmHop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxTcmHop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxTcmHop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxTcmHop.Location = new System.Drawing.Point(5, 41);
            this.m_lblTxTcmHop.Name = "m_lblTxTcmHop";
            this.m_lblTxTcmHop.Size = new System.Drawing.Size(87, 14);
            this.m_lblTxTcmHop.TabIndex = 53;
            this.m_lblTxTcmHop.Text = "STS Path (N1)";
            // 
            // m_lblTxTcmLop
            // 
            this.m_lblTxTcmLop.AutoSize = true;
            this.m_lblTxTcmLop.AvsRegistrationName = "m_lblTxTcmLop";
            this.m_lblTxTcmLop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxTcmLop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxTcmLop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxTcmLop.Location = new System.Drawing.Point(5, 64);
            this.m_lblTxTcmLop.Name = "m_lblTxTcmLop";
            this.m_lblTxTcmLop.Size = new System.Drawing.Size(80, 14);
            this.m_lblTxTcmLop.TabIndex = 57;
            this.m_lblTxTcmLop.Text = "VT Path (Z6)";
            // 
            // m_lblAPIGeneratedMsg
            // 
            this.m_lblAPIGeneratedMsg.AutoSize = true;
            this.m_lblAPIGeneratedMsg.AvsRegistrationName = "m_lblAPIGeneratedMsg";
            this.m_lblAPIGeneratedMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAPIGeneratedMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAPIGeneratedMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAPIGeneratedMsg.Location = new System.Drawing.Point(98, 16);
            this.m_lblAPIGeneratedMsg.Name = "m_lblAPIGeneratedMsg";
            this.m_lblAPIGeneratedMsg.Size = new System.Drawing.Size(65, 14);
            this.m_lblAPIGeneratedMsg.TabIndex = 51;
            this.m_lblAPIGeneratedMsg.Text = "Generated";
            // 
            // m_gbLabels
            // 
            this.m_gbLabels.AvsRegistrationName = "m_gbLabels";
            this.m_gbLabels.Controls.Add(this.m_cbTxLopOh);
            this.m_gbLabels.Controls.Add(this.m_cbTxHopOh);
            this.m_gbLabels.Controls.Add(this.m_lblTxLopOh);
            this.m_gbLabels.Controls.Add(this.m_lblTxHopOh);
            this.m_gbLabels.Controls.Add(this.m_lblLabelGeneratedMsg);
            this.m_gbLabels.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbLabels.Location = new System.Drawing.Point(5, 140);
            this.m_gbLabels.Name = "m_gbLabels";
            this.m_gbLabels.Size = new System.Drawing.Size(350, 97);
            this.m_gbLabels.TabIndex = 47;
            this.m_gbLabels.TabStop = false;
            this.m_gbLabels.Text = "Labels";
            this.m_gbLabels.Visible = false;
            // 
            // m_cbTxLopOh
            // 
            this.m_cbTxLopOh.AvsRegistrationName = "m_cbTxLopOh";
            this.m_cbTxLopOh.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbTxLopOh.DropDownHeight = 243;
            this.m_cbTxLopOh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxLopOh.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxLopOh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxLopOh.FormattingEnabled = true;
            this.m_cbTxLopOh.Location = new System.Drawing.Point(98, 66);
            this.m_cbTxLopOh.Name = "m_cbTxLopOh";
            this.m_cbTxLopOh.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxLopOh.Size = new System.Drawing.Size(241, 23);
            this.m_cbTxLopOh.TabIndex = 37;
            // 
            // m_cbTxHopOh
            // 
            this.m_cbTxHopOh.AvsRegistrationName = "m_cbTxHopOh";
            this.m_cbTxHopOh.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbTxHopOh.DropDownHeight = 243;
            this.m_cbTxHopOh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxHopOh.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxHopOh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxHopOh.FormattingEnabled = true;
            this.m_cbTxHopOh.Location = new System.Drawing.Point(98, 35);
            this.m_cbTxHopOh.Name = "m_cbTxHopOh";
            this.m_cbTxHopOh.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxHopOh.Size = new System.Drawing.Size(241, 23);
            this.m_cbTxHopOh.TabIndex = 33;
            // 
            // m_lblTxLopOh
            // 
            this.m_lblTxLopOh.AutoSize = true;
            this.m_lblTxLopOh.AvsRegistrationName = "m_lblTxLopOh";
            this.m_lblTxLopOh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxLopOh.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxLopOh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxLopOh.Location = new System.Drawing.Point(5, 69);
            this.m_lblTxLopOh.Name = "m_lblTxLopOh";
            this.m_lblTxLopOh.Size = new System.Drawing.Size(81, 14);
            this.m_lblTxLopOh.TabIndex = 36;
            this.m_lblTxLopOh.Text = "VT Path (V5)";
            // 
            // m_lblTxHopOh
            // 
            this.m_lblTxHopOh.AutoSize = true;
            this.m_lblTxHopOh.AvsRegistrationName = "m_lblTxHopOh";
            this.m_lblTxHopOh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxHopOh.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxHopOh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxHopOh.Location = new System.Drawing.Point(5, 39);
            this.m_lblTxHopOh.Name = "m_lblTxHopOh";
            this.m_lblTxHopOh.Size = new System.Drawing.Size(86, 14);
            this.m_lblTxHopOh.TabIndex = 32;
            this.m_lblTxHopOh.Text = "STS Path (C2)";
            // 
            // m_lblLabelGeneratedMsg
            // 
            this.m_lblLabelGeneratedMsg.AutoSize = true;
            this.m_lblLabelGeneratedMsg.AvsRegistrationName = "m_lblLabelGeneratedMsg";
            this.m_lblLabelGeneratedMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLabelGeneratedMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLabelGeneratedMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLabelGeneratedMsg.Location = new System.Drawing.Point(98, 12);
            this.m_lblLabelGeneratedMsg.Name = "m_lblLabelGeneratedMsg";
            this.m_lblLabelGeneratedMsg.Size = new System.Drawing.Size(65, 14);
            this.m_lblLabelGeneratedMsg.TabIndex = 30;
            this.m_lblLabelGeneratedMsg.Text = "Generated";
            // 
            // m_gbTraces
            // 
            this.m_gbTraces.AvsRegistrationName = "m_gbTraces";
            this.m_gbTraces.Controls.Add(this.m_popupTxLop);
            this.m_gbTraces.Controls.Add(this.m_popupTxHop);
            this.m_gbTraces.Controls.Add(this.m_popupTxRs);
            this.m_gbTraces.Controls.Add(this.m_cbTxLopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbTxHopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbTxRsPadding);
            this.m_gbTraces.Controls.Add(this.m_cbTxLopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbTxHopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbTxRsFormat);
            this.m_gbTraces.Controls.Add(this.m_lblTxLop);
            this.m_gbTraces.Controls.Add(this.m_lblTxHop);
            this.m_gbTraces.Controls.Add(this.m_lblTxRs);
            this.m_gbTraces.Controls.Add(this.m_lblTraceGeneratedMsg);
            this.m_gbTraces.Controls.Add(this.m_lblPadding);
            this.m_gbTraces.Controls.Add(this.m_lblFormat);
            this.m_gbTraces.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTraces.Location = new System.Drawing.Point(5, 5);
            this.m_gbTraces.Margin = new System.Windows.Forms.Padding(4);
            this.m_gbTraces.Name = "m_gbTraces";
            this.m_gbTraces.Size = new System.Drawing.Size(655, 128);
            this.m_gbTraces.TabIndex = 46;
            this.m_gbTraces.TabStop = false;
            this.m_gbTraces.Text = "Traces";
            this.m_gbTraces.Visible = false;
            // 
            // m_popupTxLop
            // 
            this.m_popupTxLop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxLop.Location = new System.Drawing.Point(200, 94);
            this.m_popupTxLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxLop.Name = "m_popupTxLop";
            this.m_popupTxLop.PopupHeight = 25;
            this.m_popupTxLop.PopupWidth = 190;
            this.m_popupTxLop.Size = new System.Drawing.Size(355, 23);
            this.m_popupTxLop.TabIndex = 40;
            // 
            // m_popupTxHop
            // 
            this.m_popupTxHop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxHop.Location = new System.Drawing.Point(200, 64);
            this.m_popupTxHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxHop.Name = "m_popupTxHop";
            this.m_popupTxHop.PopupHeight = 25;
            this.m_popupTxHop.PopupWidth = 190;
            this.m_popupTxHop.Size = new System.Drawing.Size(355, 23);
            this.m_popupTxHop.TabIndex = 36;
            // 
            // m_popupTxRs
            // 
            this.m_popupTxRs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxRs.Location = new System.Drawing.Point(200, 35);
            this.m_popupTxRs.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxRs.Name = "m_popupTxRs";
            this.m_popupTxRs.PopupHeight = 25;
            this.m_popupTxRs.PopupWidth = 190;
            this.m_popupTxRs.Size = new System.Drawing.Size(355, 23);
            this.m_popupTxRs.TabIndex = 35;
            // 
            // m_cbTxLopPadding
            // 
            this.m_cbTxLopPadding.AvsRegistrationName = "m_cbTxLopPadding";
            this.m_cbTxLopPadding.DropDownHeight = 243;
            this.m_cbTxLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxLopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxLopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxLopPadding.FormattingEnabled = true;
            this.m_cbTxLopPadding.Location = new System.Drawing.Point(563, 94);
            this.m_cbTxLopPadding.Name = "m_cbTxLopPadding";
            this.m_cbTxLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxLopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbTxLopPadding.TabIndex = 15;
            // 
            // m_cbTxHopPadding
            // 
            this.m_cbTxHopPadding.AvsRegistrationName = "m_cbTxHopPadding";
            this.m_cbTxHopPadding.DropDownHeight = 243;
            this.m_cbTxHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxHopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxHopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxHopPadding.FormattingEnabled = true;
            this.m_cbTxHopPadding.Location = new System.Drawing.Point(563, 64);
            this.m_cbTxHopPadding.Name = "m_cbTxHopPadding";
            this.m_cbTxHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxHopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbTxHopPadding.TabIndex = 11;
            // 
            // m_cbTxRsPadding
            // 
            this.m_cbTxRsPadding.AvsRegistrationName = "m_cbTxRsPadding";
            this.m_cbTxRsPadding.DropDownHeight = 243;
            this.m_cbTxRsPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxRsPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxRsPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxRsPadding.FormattingEnabled = true;
            this.m_cbTxRsPadding.Location = new System.Drawing.Point(563, 35);
            this.m_cbTxRsPadding.Name = "m_cbTxRsPadding";
            this.m_cbTxRsPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxRsPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbTxRsPadding.TabIndex = 7;
            // 
            // m_cbTxLopFormat
            // 
            this.m_cbTxLopFormat.AvsRegistrationName = "m_cbTxLopFormat";
            this.m_cbTxLopFormat.DropDownHeight = 243;
            this.m_cbTxLopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxLopFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxLopFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxLopFormat.FormattingEnabled = true;
            this.m_cbTxLopFormat.Location = new System.Drawing.Point(98, 94);
            this.m_cbTxLopFormat.Name = "m_cbTxLopFormat";
            this.m_cbTxLopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxLopFormat.Size = new System.Drawing.Size(95, 23);
            this.m_cbTxLopFormat.TabIndex = 13;
            // 
            // m_cbTxHopFormat
            // 
            this.m_cbTxHopFormat.AvsRegistrationName = "m_cbTxHopFormat";
            this.m_cbTxHopFormat.DropDownHeight = 243;
            this.m_cbTxHopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxHopFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxHopFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxHopFormat.FormattingEnabled = true;
            this.m_cbTxHopFormat.Location = new System.Drawing.Point(98, 64);
            this.m_cbTxHopFormat.Name = "m_cbTxHopFormat";
            this.m_cbTxHopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxHopFormat.Size = new System.Drawing.Size(95, 23);
            this.m_cbTxHopFormat.TabIndex = 9;
            // 
            // m_cbTxRsFormat
            // 
            this.m_cbTxRsFormat.AvsRegistrationName = "m_cbTxRsFormat";
            this.m_cbTxRsFormat.DropDownHeight = 243;
            this.m_cbTxRsFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxRsFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxRsFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTxRsFormat.FormattingEnabled = true;
            this.m_cbTxRsFormat.Location = new System.Drawing.Point(98, 35);
            this.m_cbTxRsFormat.Name = "m_cbTxRsFormat";
            this.m_cbTxRsFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxRsFormat.Size = new System.Drawing.Size(95, 23);
            this.m_cbTxRsFormat.TabIndex = 5;
            // 
            // m_lblTxLop
            // 
            this.m_lblTxLop.AutoSize = true;
            this.m_lblTxLop.AvsRegistrationName = "m_lblTxLop";
            this.m_lblTxLop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxLop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxLop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxLop.Location = new System.Drawing.Point(5, 99);
            this.m_lblTxLop.Name = "m_lblTxLop";
            this.m_lblTxLop.Size = new System.Drawing.Size(78, 14);
            this.m_lblTxLop.TabIndex = 12;
            this.m_lblTxLop.Text = "VT Path (J2)";
            // 
            // m_lblTxHop
            // 
            this.m_lblTxHop.AutoSize = true;
            this.m_lblTxHop.AvsRegistrationName = "m_lblTxHop";
            this.m_lblTxHop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxHop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxHop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxHop.Location = new System.Drawing.Point(5, 67);
            this.m_lblTxHop.Name = "m_lblTxHop";
            this.m_lblTxHop.Size = new System.Drawing.Size(84, 14);
            this.m_lblTxHop.TabIndex = 8;
            this.m_lblTxHop.Text = "STS Path (J1)";
            // 
            // m_lblTxRs
            // 
            this.m_lblTxRs.AutoSize = true;
            this.m_lblTxRs.AvsRegistrationName = "m_lblTxRs";
            this.m_lblTxRs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxRs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxRs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxRs.Location = new System.Drawing.Point(5, 38);
            this.m_lblTxRs.Name = "m_lblTxRs";
            this.m_lblTxRs.Size = new System.Drawing.Size(74, 14);
            this.m_lblTxRs.TabIndex = 4;
            this.m_lblTxRs.Text = "Section (J0)";
            // 
            // m_lblTraceGeneratedMsg
            // 
            this.m_lblTraceGeneratedMsg.AutoSize = true;
            this.m_lblTraceGeneratedMsg.AvsRegistrationName = "m_lblTraceGeneratedMsg";
            this.m_lblTraceGeneratedMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTraceGeneratedMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTraceGeneratedMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTraceGeneratedMsg.Location = new System.Drawing.Point(200, 12);
            this.m_lblTraceGeneratedMsg.Name = "m_lblTraceGeneratedMsg";
            this.m_lblTraceGeneratedMsg.Size = new System.Drawing.Size(65, 14);
            this.m_lblTraceGeneratedMsg.TabIndex = 2;
            this.m_lblTraceGeneratedMsg.Text = "Generated";
            // 
            // m_lblPadding
            // 
            this.m_lblPadding.AutoSize = true;
            this.m_lblPadding.AvsRegistrationName = "m_lblPadding";
            this.m_lblPadding.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPadding.Location = new System.Drawing.Point(563, 12);
            this.m_lblPadding.Name = "m_lblPadding";
            this.m_lblPadding.Size = new System.Drawing.Size(50, 14);
            this.m_lblPadding.TabIndex = 3;
            this.m_lblPadding.Text = "Padding";
            // 
            // m_lblFormat
            // 
            this.m_lblFormat.AutoSize = true;
            this.m_lblFormat.AvsRegistrationName = "m_lblFormat";
            this.m_lblFormat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFormat.Location = new System.Drawing.Point(98, 12);
            this.m_lblFormat.Name = "m_lblFormat";
            this.m_lblFormat.Size = new System.Drawing.Size(45, 14);
            this.m_lblFormat.TabIndex = 1;
            this.m_lblFormat.Text = "Format";
            // 
            // TraceLabelTxSetupPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbTCMAccessPointIdentifier);
            this.Controls.Add(this.m_gbLabels);
            this.Controls.Add(this.m_gbTraces);
            this.Name = "TraceLabelTxSetupPage";
            this.Size = new System.Drawing.Size(666, 408);
            this.m_gbTCMAccessPointIdentifier.ResumeLayout(false);
            this.m_gbTCMAccessPointIdentifier.PerformLayout();
            this.m_gbLabels.ResumeLayout(false);
            this.m_gbLabels.PerformLayout();
            this.m_gbTraces.ResumeLayout(false);
            this.m_gbTraces.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
