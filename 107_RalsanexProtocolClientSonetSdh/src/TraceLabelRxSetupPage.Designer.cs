using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	internal class TraceLabelRxSetupPage : ApplicationPage, ITraceLabelRxSetupView
	{
	    const int Y_DELTA_BETWEEN_GROUP_BOX = 6;
        const int Y_DELTA = 33;
        const float FONT_SIZE = 9.0f;
        const int POPUP_WIDTH_TRACE = 360;
        const int POPUP_HEIGHT_TRACE = 65;
        const int POPUP_WIDTH_TCM = 200;
        const int POPUP_HEIGHT_TCM = 55;

		#region Construction
		public TraceLabelRxSetupPage()
		{
			InitializeComponent();

            // It is necessary to change fonts here, or else fonts don't change properly and lose alignment (TCM6 style).
            m_popupRxRs.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupRxHop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupRxLop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupRxTcmHop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);
            m_popupRxTcmLop.TextBox.Font = new System.Drawing.Font("RalsanexT50", FONT_SIZE);

            //Set Popup Sizes
            m_popupRxRs.PopupHeight = POPUP_HEIGHT_TRACE;
            m_popupRxRs.PopupWidth = POPUP_WIDTH_TRACE;
            m_popupRxHop.PopupHeight = POPUP_HEIGHT_TRACE;
            m_popupRxHop.PopupWidth = POPUP_WIDTH_TRACE;
            m_popupRxLop.PopupHeight = POPUP_HEIGHT_TRACE;
            m_popupRxLop.PopupWidth = POPUP_WIDTH_TRACE;
            m_popupRxTcmHop.PopupHeight = POPUP_HEIGHT_TCM;
            m_popupRxTcmHop.PopupWidth = POPUP_WIDTH_TCM;
            m_popupRxTcmLop.PopupHeight = POPUP_HEIGHT_TCM;
            m_popupRxTcmLop.PopupWidth = POPUP_WIDTH_TCM;

            m_popupRxRs.Position = PopupTextBox.PopupPosition.Right;
            m_popupRxHop.Position = PopupTextBox.PopupPosition.Right;
            m_popupRxLop.Position = PopupTextBox.PopupPosition.Right;
            m_popupRxTcmHop.Position = PopupTextBox.PopupPosition.Right;
            m_popupRxTcmLop.Position = PopupTextBox.PopupPosition.Right;
        }
        #endregion Construction

        #region Wrapping/Unwrapping

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
            WrapStringControlLabels(applicationUIFactory);
			WrapTracesControls(applicationUIFactory);			
			WrapLabelsControls(applicationUIFactory);

            WrapTcmAPIControls(applicationUIFactory);
		}

        protected override void OnUnwrapControlsFromViewItems()
		{				
			UnwrapTracesontrols();
		    UnwrapLabelsControls();

            UnwrapTcmAPIControls();
            UnwrapStringControlLabels();
		}

        private void WrapTracesControls(IApplicationUIFactory applicationUIFactory)
        {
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

        private void WrapLabelsControls(IApplicationUIFactory applicationUIFactory)
        {
            RxHopExpectedPlm = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxHopLabel);
            RxHopExpectedLabel = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxHopExpected);

            RxLopExpectedPlm = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxLopLabel);
            RxLopExpectedLabel = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxLopExpected);
        }

        private void WrapTcmAPIControls(IApplicationUIFactory applicationUIFactory)
        {
            RxTcmHop = applicationUIFactory.CreateXTextViewItem(m_popupRxTcmHop.TextBox);
            RxTcmLop = applicationUIFactory.CreateXTextViewItem(m_popupRxTcmLop.TextBox);

            RxTcmHopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxTcmHopPadding);
            RxTcmLopPadding = applicationUIFactory.CreateXComboBoxListViewItem(m_cbRxTcmLopPadding);

            RxTcmEnableHop = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxTcmHop);
            RxTcmEnableLop = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_cbRxTcmLop);
        }

        private void WrapStringControlLabels(IApplicationUIFactory applicationUIFactory)
        {
            TracesStringLabel = applicationUIFactory.CreateTextViewItem(m_gbTraces);
            TracesExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTraceExpectedMsg);
            RxFormatStringLabel = applicationUIFactory.CreateTextViewItem(m_lblRxTraceFormatExpected);
            RxPaddingStringLabel = applicationUIFactory.CreateTextViewItem(m_lblRxTracePaddingExpected);
            RxRsStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxRs);
            RxHopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxHop);
            RxLopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxLop);

            LabelsStringLabel = applicationUIFactory.CreateTextViewItem(m_gbLabels);
            LabelsExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblLabelExpectedMsg);
            RxHopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxHopLabel);
            RxLopOhStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxLopLabel);

            TcmStringLabel = applicationUIFactory.CreateTextViewItem(m_gbTCMAccessPointIdentifier);
            TcmExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblAPIExpectedMsg);
            TcmPaddingExpectedStringLabel = applicationUIFactory.CreateTextViewItem(m_lblTcmPaddingExpected);
            RxTcmHopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxTcmHop);
            RxTcmLopStringLabel = applicationUIFactory.CreateTextViewItem(m_cbRxTcmLop);
        }

        private void UnwrapTracesontrols()
        {            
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

        private void UnwrapLabelsControls()
        {
            RxHopExpectedPlm = null;
		    RxHopExpectedLabel = null;

		    RxLopExpectedPlm = null;
		    RxLopExpectedLabel = null;
        }

        private void UnwrapTcmAPIControls()
        {
            RxTcmHop = null;
            RxTcmLop = null;

            RxTcmHopPadding = null;
            RxTcmLopPadding = null;

            RxTcmEnableHop = null;
            RxTcmEnableLop = null;
        }

        private void UnwrapStringControlLabels()
        {
            TracesStringLabel = null;
            TracesExpectedStringLabel = null;
            RxFormatStringLabel = null;
            RxPaddingStringLabel = null;
            RxRsStringLabel = null;
            RxHopStringLabel = null;
            RxLopStringLabel = null;

            LabelsStringLabel = null;
            LabelsExpectedStringLabel = null;
            RxHopOhStringLabel = null;
            RxLopOhStringLabel = null;

            TcmStringLabel = null;
            TcmExpectedStringLabel = null;
            TcmPaddingExpectedStringLabel = null;
            RxTcmHopStringLabel = null;
            RxTcmLopStringLabel = null;
        }

        #endregion Wrapping/Unwrapping

        #region View Implementation

        public IListViewItem RxRsFormat { get; private set; }

        public IBooleanViewItem RxRsTim { get; private set; }

        public ITextViewItem RxRsExpected { get; private set; }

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


        public void SetupLopAndTcmControls(bool lopVisible, bool hopTcmEnable, bool lopTcmEnable)
        {
            m_gbTraces.SuspendLayout();
            m_gbLabels.SuspendLayout();

            m_cbRxLop.Visible = lopVisible;
            m_cbRxLopFormat.Visible = lopVisible;
            m_popupRxLop.Visible = lopVisible;
            m_cbRxLopPadding.Visible = lopVisible;
            m_cbRxLopLabel.Visible = lopVisible;
            m_cbRxLopExpected.Visible = lopVisible;

            int GroupTraceHeight;
            int GroupLabelHeight;

            if (lopVisible)
            {
                GroupTraceHeight = m_cbRxLopFormat.Location.Y + Y_DELTA;
                GroupLabelHeight = m_cbRxLopExpected.Location.Y + Y_DELTA;
            }
            else
            {
                GroupTraceHeight = m_cbRxHopFormat.Location.Y + Y_DELTA;
                GroupLabelHeight = m_cbRxHopExpected.Location.Y + Y_DELTA;
            }

            m_gbTraces.Height = GroupTraceHeight;
            m_gbLabels.Height = GroupLabelHeight;
            m_gbLabels.Location = new System.Drawing.Point(m_gbTraces.Location.X, m_gbTraces.Location.Y + GroupTraceHeight + Y_DELTA_BETWEEN_GROUP_BOX);

            m_gbTCMAccessPointIdentifier.SuspendLayout();
            if (hopTcmEnable || lopTcmEnable)
            {                
                m_cbRxTcmLop.Visible = lopTcmEnable;
                m_popupRxTcmLop.Visible = lopTcmEnable;
                m_cbRxTcmLopPadding.Visible = lopTcmEnable;

                m_cbRxTcmHop.Visible = hopTcmEnable;
                m_popupRxTcmHop.Visible = hopTcmEnable;
                m_cbRxTcmHopPadding.Visible = hopTcmEnable;

                int GroupTCMHeight;
                if (lopTcmEnable)
                {
                    GroupTCMHeight = m_popupRxTcmLop.Location.Y + Y_DELTA;
                }
                else
                {
                    GroupTCMHeight = m_popupRxTcmHop.Location.Y + Y_DELTA;
                }

                m_gbTCMAccessPointIdentifier.Height = GroupTCMHeight;
                m_gbTCMAccessPointIdentifier.Location = new System.Drawing.Point(m_gbTraces.Location.X, m_gbLabels.Location.Y + GroupLabelHeight + Y_DELTA_BETWEEN_GROUP_BOX);
            }

            m_gbTraces.ResumeLayout(false);
            m_gbTraces.PerformLayout();
            m_gbLabels.ResumeLayout(false);
            m_gbLabels.PerformLayout();
            m_gbTCMAccessPointIdentifier.ResumeLayout(false);
            m_gbTCMAccessPointIdentifier.PerformLayout();

            m_gbTraces.Visible = true;
            m_gbLabels.Visible = true;
            m_gbTCMAccessPointIdentifier.Visible = hopTcmEnable ? true : (lopTcmEnable ? true : false);
        }

        #endregion View Implementation

        #region String Label Implementation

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

        #endregion String Labels

        #region Cleanup
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_cbRxLopLabel;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_cbRxHopLabel;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbTCMAccessPointIdentifier;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTcmPaddingExpected;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxTcmLopPadding;
        private Ralsanex.Protocol.Application.UI.PopupTextBox m_popupRxTcmLop;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxTcmHopPadding;
        private Ralsanex.Protocol.Application.UI.PopupTextBox m_popupRxTcmHop;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_cbRxTcmLop;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_cbRxTcmHop;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblAPIExpectedMsg;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxLopExpected;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxHopExpected;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbLabels;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblLabelExpectedMsg;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblRxTracePaddingExpected;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbTraces;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblRxTraceFormatExpected;
        private Ralsanex.Protocol.Application.UI.PopupTextBox m_popupRxLop;
        private Ralsanex.Protocol.Application.UI.PopupTextBox m_popupRxHop;
        private Ralsanex.Protocol.Application.UI.PopupTextBox m_popupRxRs;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_cbRxLop;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_cbRxHop;
        private Ralsanex.Kernos.Windows.Controls.XCheckBox m_cbRxRs;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxLopPadding;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxHopPadding;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxRsPadding;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxLopFormat;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxHopFormat;
        private Ralsanex.Kernos.Windows.Controls.XTouchComboBox m_cbRxRsFormat;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTraceExpectedMsg;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.m_cbRxLopLabel = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxHopLabel = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_gbTCMAccessPointIdentifier = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblTcmPaddingExpected = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbRxTcmLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupRxTcmLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbRxTcmHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupRxTcmHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbRxTcmLop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxTcmHop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblAPIExpectedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbRxLopExpected = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxHopExpected = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_gbLabels = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblLabelExpectedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblRxTracePaddingExpected = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbTraces = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblRxTraceFormatExpected = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_popupRxLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupRxHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupRxRs = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbRxLop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxHop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxRs = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxRsPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxLopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxHopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxRsFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblTraceExpectedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbTCMAccessPointIdentifier.SuspendLayout();
            this.m_gbLabels.SuspendLayout();
            this.m_gbTraces.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cbRxLopLabel
            // 
            this.m_cbRxLopLabel.AvsRegistrationName = "m_cbRxLopLabel";
            this.m_cbRxLopLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbRxLopLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxLopLabel.Location = new System.Drawing.Point(7, 69);
            this.m_cbRxLopLabel.Name = "m_cbRxLopLabel";
            this.m_cbRxLopLabel.PaintSelection = false;
            this.m_cbRxLopLabel.Size = new System.Drawing.Size(123, 20);
            this.m_cbRxLopLabel.TabIndex = 38;
            this.m_cbRxLopLabel.Text = "PLM-V/UNEQ-V";
            this.m_cbRxLopLabel.UseVisualStyleBackColor = false;
            // 
            // m_cbRxHopLabel
            // 
            this.m_cbRxHopLabel.AvsRegistrationName = "m_cbRxHopLabel";
            this.m_cbRxHopLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbRxHopLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxHopLabel.Location = new System.Drawing.Point(7, 38);
            this.m_cbRxHopLabel.Name = "m_cbRxHopLabel";
            this.m_cbRxHopLabel.PaintSelection = false;
            this.m_cbRxHopLabel.Size = new System.Drawing.Size(123, 20);
            this.m_cbRxHopLabel.TabIndex = 34;
            this.m_cbRxHopLabel.Text = "PLM-P/UNEQ-P";
            this.m_cbRxHopLabel.UseVisualStyleBackColor = false;
            // 
            // m_gbTCMAccessPointIdentifier
            // 
            this.m_gbTCMAccessPointIdentifier.AvsRegistrationName = "m_gbTCMAccessPointIdentifier";
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTcmPaddingExpected);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmLopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupRxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmHopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupRxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblAPIExpectedMsg);
            this.m_gbTCMAccessPointIdentifier.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTCMAccessPointIdentifier.Location = new System.Drawing.Point(5, 242);
            this.m_gbTCMAccessPointIdentifier.Name = "m_gbTCMAccessPointIdentifier";
            this.m_gbTCMAccessPointIdentifier.Size = new System.Drawing.Size(353, 100);
            this.m_gbTCMAccessPointIdentifier.TabIndex = 48;
            this.m_gbTCMAccessPointIdentifier.TabStop = false;
            this.m_gbTCMAccessPointIdentifier.Text = "TCM Access Point Identifier";
            this.m_gbTCMAccessPointIdentifier.Visible = false;
            // 
            // m_lblTcmPaddingExpected
            // 
            this.m_lblTcmPaddingExpected.AutoSize = true;
            this.m_lblTcmPaddingExpected.AvsRegistrationName = "m_lblTcmPaddingExpected";
            this.m_lblTcmPaddingExpected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTcmPaddingExpected.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTcmPaddingExpected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTcmPaddingExpected.Location = new System.Drawing.Point(260, 17);
            this.m_lblTcmPaddingExpected.Name = "m_lblTcmPaddingExpected";
            this.m_lblTcmPaddingExpected.Size = new System.Drawing.Size(50, 14);
            this.m_lblTcmPaddingExpected.TabIndex = 70;
            this.m_lblTcmPaddingExpected.Text = "Padding";
            // 
            // m_cbRxTcmLopPadding
            // 
            this.m_cbRxTcmLopPadding.AvsRegistrationName = "m_cbRxTcmLopPadding";
            this.m_cbRxTcmLopPadding.DropDownHeight = 243;
            this.m_cbRxTcmLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxTcmLopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxTcmLopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxTcmLopPadding.FormattingEnabled = true;
            this.m_cbRxTcmLopPadding.Location = new System.Drawing.Point(260, 68);
            this.m_cbRxTcmLopPadding.Name = "m_cbRxTcmLopPadding";
            this.m_cbRxTcmLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxTcmLopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbRxTcmLopPadding.TabIndex = 68;
            // 
            // m_popupRxTcmLop
            // 
            this.m_popupRxTcmLop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxTcmLop.Location = new System.Drawing.Point(105, 68);
            this.m_popupRxTcmLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxTcmLop.Name = "m_popupRxTcmLop";
            this.m_popupRxTcmLop.PopupHeight = 25;
            this.m_popupRxTcmLop.PopupWidth = 190;
            this.m_popupRxTcmLop.Size = new System.Drawing.Size(140, 23);
            this.m_popupRxTcmLop.TabIndex = 67;
            // 
            // m_cbRxTcmHopPadding
            // 
            this.m_cbRxTcmHopPadding.AvsRegistrationName = "m_cbRxTcmHopPadding";
            this.m_cbRxTcmHopPadding.DropDownHeight = 243;
            this.m_cbRxTcmHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxTcmHopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxTcmHopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxTcmHopPadding.FormattingEnabled = true;
            this.m_cbRxTcmHopPadding.Location = new System.Drawing.Point(260, 38);
            this.m_cbRxTcmHopPadding.Name = "m_cbRxTcmHopPadding";
            this.m_cbRxTcmHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxTcmHopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbRxTcmHopPadding.TabIndex = 66;
            // 
            // m_popupRxTcmHop
            // 
            this.m_popupRxTcmHop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxTcmHop.Location = new System.Drawing.Point(105, 38);
            this.m_popupRxTcmHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxTcmHop.Name = "m_popupRxTcmHop";
            this.m_popupRxTcmHop.PopupHeight = 25;
            this.m_popupRxTcmHop.PopupWidth = 190;
            this.m_popupRxTcmHop.Size = new System.Drawing.Size(140, 23);
            this.m_popupRxTcmHop.TabIndex = 65;
            // 
            // m_cbRxTcmLop
            // 
            this.m_cbRxTcmLop.AvsRegistrationName = "m_cbRxTcmLop";
            this.m_cbRxTcmLop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbRxTcmLop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxTcmLop.Location = new System.Drawing.Point(7, 70);
            this.m_cbRxTcmLop.Name = "m_cbRxTcmLop";
            this.m_cbRxTcmLop.PaintSelection = false;
            this.m_cbRxTcmLop.Size = new System.Drawing.Size(88, 20);
            this.m_cbRxTcmLop.TabIndex = 59;
            this.m_cbRxTcmLop.Text = "TC-TIM-V";
            this.m_cbRxTcmLop.UseVisualStyleBackColor = false;
            // 
            // m_cbRxTcmHop
            // 
            this.m_cbRxTcmHop.AvsRegistrationName = "m_cbRxTcmHop";
            this.m_cbRxTcmHop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbRxTcmHop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxTcmHop.Location = new System.Drawing.Point(7, 40);
            this.m_cbRxTcmHop.Name = "m_cbRxTcmHop";
            this.m_cbRxTcmHop.PaintSelection = false;
            this.m_cbRxTcmHop.Size = new System.Drawing.Size(88, 20);
            this.m_cbRxTcmHop.TabIndex = 55;
            this.m_cbRxTcmHop.Text = "TC-TIM-P";
            this.m_cbRxTcmHop.UseVisualStyleBackColor = false;
            // 
            // m_lblAPIExpectedMsg
            // 
            this.m_lblAPIExpectedMsg.AutoSize = true;
            this.m_lblAPIExpectedMsg.AvsRegistrationName = "m_lblAPIExpectedMsg";
            this.m_lblAPIExpectedMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAPIExpectedMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAPIExpectedMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAPIExpectedMsg.Location = new System.Drawing.Point(105, 17);
            this.m_lblAPIExpectedMsg.Name = "m_lblAPIExpectedMsg";
            this.m_lblAPIExpectedMsg.Size = new System.Drawing.Size(59, 14);
            this.m_lblAPIExpectedMsg.TabIndex = 52;
            this.m_lblAPIExpectedMsg.Text = "Expected";
            // 
            // m_cbRxLopExpected
            // 
            this.m_cbRxLopExpected.AvsRegistrationName = "m_cbRxLopExpected";
            this.m_cbRxLopExpected.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbRxLopExpected.DropDownHeight = 243;
            this.m_cbRxLopExpected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxLopExpected.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxLopExpected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxLopExpected.FormattingEnabled = true;
            this.m_cbRxLopExpected.Location = new System.Drawing.Point(138, 66);
            this.m_cbRxLopExpected.Name = "m_cbRxLopExpected";
            this.m_cbRxLopExpected.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxLopExpected.Size = new System.Drawing.Size(202, 23);
            this.m_cbRxLopExpected.TabIndex = 39;
            // 
            // m_cbRxHopExpected
            // 
            this.m_cbRxHopExpected.AvsRegistrationName = "m_cbRxHopExpected";
            this.m_cbRxHopExpected.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbRxHopExpected.DropDownHeight = 243;
            this.m_cbRxHopExpected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxHopExpected.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxHopExpected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxHopExpected.FormattingEnabled = true;
            this.m_cbRxHopExpected.Location = new System.Drawing.Point(138, 35);
            this.m_cbRxHopExpected.Name = "m_cbRxHopExpected";
            this.m_cbRxHopExpected.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxHopExpected.Size = new System.Drawing.Size(202, 23);
            this.m_cbRxHopExpected.TabIndex = 35;
            // 
            // m_gbLabels
            // 
            this.m_gbLabels.AvsRegistrationName = "m_gbLabels";
            this.m_gbLabels.Controls.Add(this.m_cbRxLopLabel);
            this.m_gbLabels.Controls.Add(this.m_cbRxHopLabel);
            this.m_gbLabels.Controls.Add(this.m_cbRxLopExpected);
            this.m_gbLabels.Controls.Add(this.m_cbRxHopExpected);
            this.m_gbLabels.Controls.Add(this.m_lblLabelExpectedMsg);
            this.m_gbLabels.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbLabels.Location = new System.Drawing.Point(5, 135);
            this.m_gbLabels.Name = "m_gbLabels";
            this.m_gbLabels.Size = new System.Drawing.Size(353, 99);
            this.m_gbLabels.TabIndex = 47;
            this.m_gbLabels.TabStop = false;
            this.m_gbLabels.Text = "Labels";
            this.m_gbLabels.Visible = false;
            // 
            // m_lblLabelExpectedMsg
            // 
            this.m_lblLabelExpectedMsg.AutoSize = true;
            this.m_lblLabelExpectedMsg.AvsRegistrationName = "m_lblLabelExpectedMsg";
            this.m_lblLabelExpectedMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLabelExpectedMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLabelExpectedMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLabelExpectedMsg.Location = new System.Drawing.Point(138, 12);
            this.m_lblLabelExpectedMsg.Name = "m_lblLabelExpectedMsg";
            this.m_lblLabelExpectedMsg.Size = new System.Drawing.Size(59, 14);
            this.m_lblLabelExpectedMsg.TabIndex = 31;
            this.m_lblLabelExpectedMsg.Text = "Expected";
            // 
            // m_lblRxTracePaddingExpected
            // 
            this.m_lblRxTracePaddingExpected.AutoSize = true;
            this.m_lblRxTracePaddingExpected.AvsRegistrationName = "m_lblRxTracePaddingExpected";
            this.m_lblRxTracePaddingExpected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRxTracePaddingExpected.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRxTracePaddingExpected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRxTracePaddingExpected.Location = new System.Drawing.Point(563, 12);
            this.m_lblRxTracePaddingExpected.Name = "m_lblRxTracePaddingExpected";
            this.m_lblRxTracePaddingExpected.Size = new System.Drawing.Size(50, 14);
            this.m_lblRxTracePaddingExpected.TabIndex = 42;
            this.m_lblRxTracePaddingExpected.Text = "Padding";
            // 
            // m_gbTraces
            // 
            this.m_gbTraces.AvsRegistrationName = "m_gbTraces";
            this.m_gbTraces.Controls.Add(this.m_lblRxTracePaddingExpected);
            this.m_gbTraces.Controls.Add(this.m_lblRxTraceFormatExpected);
            this.m_gbTraces.Controls.Add(this.m_popupRxLop);
            this.m_gbTraces.Controls.Add(this.m_popupRxHop);
            this.m_gbTraces.Controls.Add(this.m_popupRxRs);
            this.m_gbTraces.Controls.Add(this.m_cbRxLop);
            this.m_gbTraces.Controls.Add(this.m_cbRxHop);
            this.m_gbTraces.Controls.Add(this.m_cbRxRs);
            this.m_gbTraces.Controls.Add(this.m_cbRxLopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbRxHopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbRxRsPadding);
            this.m_gbTraces.Controls.Add(this.m_cbRxLopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbRxHopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbRxRsFormat);
            this.m_gbTraces.Controls.Add(this.m_lblTraceExpectedMsg);
            this.m_gbTraces.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTraces.Location = new System.Drawing.Point(5, 5);
            this.m_gbTraces.Margin = new System.Windows.Forms.Padding(4);
            this.m_gbTraces.Name = "m_gbTraces";
            this.m_gbTraces.Size = new System.Drawing.Size(655, 125);
            this.m_gbTraces.TabIndex = 46;
            this.m_gbTraces.TabStop = false;
            this.m_gbTraces.Text = "Traces";
            this.m_gbTraces.Visible = false;
            // 
            // m_lblRxTraceFormatExpected
            // 
            this.m_lblRxTraceFormatExpected.AutoSize = true;
            this.m_lblRxTraceFormatExpected.AvsRegistrationName = "m_lblRxTraceFormatExpected";
            this.m_lblRxTraceFormatExpected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRxTraceFormatExpected.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRxTraceFormatExpected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRxTraceFormatExpected.Location = new System.Drawing.Point(98, 12);
            this.m_lblRxTraceFormatExpected.Name = "m_lblRxTraceFormatExpected";
            this.m_lblRxTraceFormatExpected.Size = new System.Drawing.Size(45, 14);
            this.m_lblRxTraceFormatExpected.TabIndex = 41;
            this.m_lblRxTraceFormatExpected.Text = "Format";
            // 
            // m_popupRxLop
            // 
            this.m_popupRxLop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxLop.Location = new System.Drawing.Point(200, 93);
            this.m_popupRxLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxLop.Name = "m_popupRxLop";
            this.m_popupRxLop.PopupHeight = 25;
            this.m_popupRxLop.PopupWidth = 190;
            this.m_popupRxLop.Size = new System.Drawing.Size(355, 23);
            this.m_popupRxLop.TabIndex = 40;
            // 
            // m_popupRxHop
            // 
            this.m_popupRxHop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxHop.Location = new System.Drawing.Point(200, 64);
            this.m_popupRxHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxHop.Name = "m_popupRxHop";
            this.m_popupRxHop.PopupHeight = 25;
            this.m_popupRxHop.PopupWidth = 190;
            this.m_popupRxHop.Size = new System.Drawing.Size(355, 23);
            this.m_popupRxHop.TabIndex = 39;
            // 
            // m_popupRxRs
            // 
            this.m_popupRxRs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxRs.Location = new System.Drawing.Point(200, 35);
            this.m_popupRxRs.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxRs.Name = "m_popupRxRs";
            this.m_popupRxRs.PopupHeight = 25;
            this.m_popupRxRs.PopupWidth = 190;
            this.m_popupRxRs.Size = new System.Drawing.Size(355, 23);
            this.m_popupRxRs.TabIndex = 38;
            // 
            // m_cbRxLop
            // 
            this.m_cbRxLop.AvsRegistrationName = "m_cbRxLop";
            this.m_cbRxLop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbRxLop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxLop.Location = new System.Drawing.Point(7, 95);
            this.m_cbRxLop.Name = "m_cbRxLop";
            this.m_cbRxLop.PaintSelection = false;
            this.m_cbRxLop.Size = new System.Drawing.Size(75, 20);
            this.m_cbRxLop.TabIndex = 25;
            this.m_cbRxLop.Text = "TIM-V";
            this.m_cbRxLop.UseVisualStyleBackColor = false;
            // 
            // m_cbRxHop
            // 
            this.m_cbRxHop.AvsRegistrationName = "m_cbRxHop";
            this.m_cbRxHop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbRxHop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxHop.Location = new System.Drawing.Point(7, 66);
            this.m_cbRxHop.Name = "m_cbRxHop";
            this.m_cbRxHop.PaintSelection = false;
            this.m_cbRxHop.Size = new System.Drawing.Size(75, 20);
            this.m_cbRxHop.TabIndex = 21;
            this.m_cbRxHop.Text = "TIM-P";
            this.m_cbRxHop.UseVisualStyleBackColor = false;
            // 
            // m_cbRxRs
            // 
            this.m_cbRxRs.AvsRegistrationName = "m_cbRxRs";
            this.m_cbRxRs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbRxRs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxRs.Location = new System.Drawing.Point(7, 37);
            this.m_cbRxRs.Name = "m_cbRxRs";
            this.m_cbRxRs.PaintSelection = false;
            this.m_cbRxRs.Size = new System.Drawing.Size(75, 20);
            this.m_cbRxRs.TabIndex = 17;
            this.m_cbRxRs.Text = "TIM-S";
            this.m_cbRxRs.UseVisualStyleBackColor = false;
            // 
            // m_cbRxLopPadding
            // 
            this.m_cbRxLopPadding.AvsRegistrationName = "m_cbRxLopPadding";
            this.m_cbRxLopPadding.DropDownHeight = 243;
            this.m_cbRxLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxLopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxLopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxLopPadding.FormattingEnabled = true;
            this.m_cbRxLopPadding.Location = new System.Drawing.Point(563, 93);
            this.m_cbRxLopPadding.Name = "m_cbRxLopPadding";
            this.m_cbRxLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxLopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbRxLopPadding.TabIndex = 28;
            // 
            // m_cbRxHopPadding
            // 
            this.m_cbRxHopPadding.AvsRegistrationName = "m_cbRxHopPadding";
            this.m_cbRxHopPadding.DropDownHeight = 243;
            this.m_cbRxHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxHopPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxHopPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxHopPadding.FormattingEnabled = true;
            this.m_cbRxHopPadding.Location = new System.Drawing.Point(563, 64);
            this.m_cbRxHopPadding.Name = "m_cbRxHopPadding";
            this.m_cbRxHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxHopPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbRxHopPadding.TabIndex = 24;
            // 
            // m_cbRxRsPadding
            // 
            this.m_cbRxRsPadding.AvsRegistrationName = "m_cbRxRsPadding";
            this.m_cbRxRsPadding.DropDownHeight = 243;
            this.m_cbRxRsPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxRsPadding.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxRsPadding.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxRsPadding.FormattingEnabled = true;
            this.m_cbRxRsPadding.Location = new System.Drawing.Point(563, 35);
            this.m_cbRxRsPadding.Name = "m_cbRxRsPadding";
            this.m_cbRxRsPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxRsPadding.Size = new System.Drawing.Size(80, 23);
            this.m_cbRxRsPadding.TabIndex = 20;
            // 
            // m_cbRxLopFormat
            // 
            this.m_cbRxLopFormat.AvsRegistrationName = "m_cbRxLopFormat";
            this.m_cbRxLopFormat.DropDownHeight = 243;
            this.m_cbRxLopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxLopFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxLopFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxLopFormat.FormattingEnabled = true;
            this.m_cbRxLopFormat.Location = new System.Drawing.Point(98, 93);
            this.m_cbRxLopFormat.Name = "m_cbRxLopFormat";
            this.m_cbRxLopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxLopFormat.Size = new System.Drawing.Size(95, 23);
            this.m_cbRxLopFormat.TabIndex = 26;
            // 
            // m_cbRxHopFormat
            // 
            this.m_cbRxHopFormat.AvsRegistrationName = "m_cbRxHopFormat";
            this.m_cbRxHopFormat.DropDownHeight = 243;
            this.m_cbRxHopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxHopFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxHopFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxHopFormat.FormattingEnabled = true;
            this.m_cbRxHopFormat.Location = new System.Drawing.Point(98, 64);
            this.m_cbRxHopFormat.Name = "m_cbRxHopFormat";
            this.m_cbRxHopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxHopFormat.Size = new System.Drawing.Size(95, 23);
            this.m_cbRxHopFormat.TabIndex = 22;
            // 
            // m_cbRxRsFormat
            // 
            this.m_cbRxRsFormat.AvsRegistrationName = "m_cbRxRsFormat";
            this.m_cbRxRsFormat.DropDownHeight = 243;
            this.m_cbRxRsFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxRsFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxRsFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRxRsFormat.FormattingEnabled = true;
            this.m_cbRxRsFormat.Location = new System.Drawing.Point(98, 35);
            this.m_cbRxRsFormat.Name = "m_cbRxRsFormat";
            this.m_cbRxRsFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxRsFormat.Size = new System.Drawing.Size(95, 23);
            this.m_cbRxRsFormat.TabIndex = 18;
            // 
            // m_lblTraceExpectedMsg
            // 
            this.m_lblTraceExpectedMsg.AutoSize = true;
            this.m_lblTraceExpectedMsg.AvsRegistrationName = "m_lblTraceExpectedMsg";
            this.m_lblTraceExpectedMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTraceExpectedMsg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTraceExpectedMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTraceExpectedMsg.Location = new System.Drawing.Point(200, 12);
            this.m_lblTraceExpectedMsg.Name = "m_lblTraceExpectedMsg";
            this.m_lblTraceExpectedMsg.Size = new System.Drawing.Size(59, 14);
            this.m_lblTraceExpectedMsg.TabIndex = 16;
            this.m_lblTraceExpectedMsg.Text = "Expected";
            // 
            // TraceLabelRxSetupPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbTCMAccessPointIdentifier);
            this.Controls.Add(this.m_gbLabels);
            this.Controls.Add(this.m_gbTraces);
            this.Name = "TraceLabelRxSetupPage";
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
        #endregion Cleanup
    }
}
