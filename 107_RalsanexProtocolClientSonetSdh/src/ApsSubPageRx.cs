using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Receive half of the APS page: the switching mode, then the rows of the ring or of the linear protocol, as the
    /// switching mode chooses.
    /// </summary>
    // Declared nowhere; written from ApsPage (which hosts it) and IApsViewRx (what ApsViewRxPresenter reads).
    public class ApsSubPageRx : ApplicationControl, IApsViewRx, IApplicationViewContent
    {
        private readonly XLabel m_lblSwitchingMode = new XLabel();
        private readonly XTouchComboBox m_cbSwitchingMode = new XTouchComboBox();
        private readonly XLabel m_lblRingRequest = new XLabel();
        private readonly XTextBox m_tbRingRequest = new XTextBox();
        private readonly XLabel m_lblRingDestinationNodeId = new XLabel();
        private readonly XTextBox m_tbRingDestinationNodeId = new XTextBox();
        private readonly XLabel m_lblRingSourceNodeId = new XLabel();
        private readonly XTextBox m_tbRingSourceNodeId = new XTextBox();
        private readonly XLabel m_lblRingBridgeRequest = new XLabel();
        private readonly XTextBox m_tbRingBridgeRequest = new XTextBox();
        private readonly XLabel m_lblRingOperationMode = new XLabel();
        private readonly XTextBox m_tbRingOperationMode = new XTextBox();
        private readonly XLabel m_lblLinearRequest = new XLabel();
        private readonly XTextBox m_tbLinearRequest = new XTextBox();
        private readonly XLabel m_lblLinearChannel = new XLabel();
        private readonly XTextBox m_tbLinearChannel = new XTextBox();
        private readonly XLabel m_lblLinearProtectedChannel = new XLabel();
        private readonly XTextBox m_tbLinearProtectedChannel = new XTextBox();
        private readonly XLabel m_lblLinearArchitecture = new XLabel();
        private readonly XTextBox m_tbLinearArchitecture = new XTextBox();
        private readonly XLabel m_lblLinearOperationMode = new XLabel();
        private readonly XTextBox m_tbLinearOperationMode = new XTextBox();
        // Each protocol's rows lie on a panel of their own that the switching mode shows or hides: the rows' item
        // presenters show or hide each row by the state of its data.
        private readonly System.Windows.Forms.Panel m_ringRows = new System.Windows.Forms.Panel { Location = new Point(0, 40), Size = new Size(651, 170) };
        private readonly System.Windows.Forms.Panel m_linearRows = new System.Windows.Forms.Panel { Location = new Point(0, 40), Size = new Size(651, 170) };

        public ApsSubPageRx()
        {
            SuspendLayout();
            AddRow(this, m_lblSwitchingMode, m_cbSwitchingMode, "Switching Mode", 0);
            AddRow(m_ringRows, m_lblRingRequest, m_tbRingRequest, "Request", 1);
            AddRow(m_ringRows, m_lblRingDestinationNodeId, m_tbRingDestinationNodeId, "Destination Node ID", 2);
            AddRow(m_ringRows, m_lblRingSourceNodeId, m_tbRingSourceNodeId, "Source Node ID", 3);
            AddRow(m_ringRows, m_lblRingBridgeRequest, m_tbRingBridgeRequest, "Bridge Request", 4);
            AddRow(m_ringRows, m_lblRingOperationMode, m_tbRingOperationMode, "Operation Mode", 5);
            AddRow(m_linearRows, m_lblLinearRequest, m_tbLinearRequest, "Request", 1);
            AddRow(m_linearRows, m_lblLinearChannel, m_tbLinearChannel, "Channel", 2);
            AddRow(m_linearRows, m_lblLinearProtectedChannel, m_tbLinearProtectedChannel, "Protected Channel", 3);
            AddRow(m_linearRows, m_lblLinearArchitecture, m_tbLinearArchitecture, "Architecture", 4);
            AddRow(m_linearRows, m_lblLinearOperationMode, m_tbLinearOperationMode, "Operation Mode", 5);
            Controls.Add(m_ringRows);
            Controls.Add(m_linearRows);
            BackColor = Color.FromArgb(242, 242, 242);
            Size = new Size(651, 210);
            ResumeLayout(false);
            Mode = ApsSwitchingMode.Linear;
        }

        private void AddRow(System.Windows.Forms.Control parent, XLabel label, System.Windows.Forms.Control value, string text, int row)
        {
            label.Text = text;
            label.Location = new Point(10, 10 + row * 32 - (parent == this ? 0 : parent.Top));
            label.Size = new Size(200, 26);
            value.Location = new Point(220, 8 + row * 32 - (parent == this ? 0 : parent.Top));
            value.Size = new Size(300, 26);
            parent.Controls.Add(label);
            parent.Controls.Add(value);
        }

        /// <summary>Shows the rows of the chosen protocol and hides the other's.</summary>
        public ApsSwitchingMode Mode
        {
            set
            {
                bool ring = value == ApsSwitchingMode.Ring;
                m_ringRows.Visible = ring;
                m_linearRows.Visible = !ring;
            }
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            SwitchingModeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbSwitchingMode);
            SwitchingModeLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblSwitchingMode);
            RingRequestViewItem = applicationUIFactory.CreateXTextViewItem(m_tbRingRequest);
            RingRequestLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingRequest);
            RingDestinationNodeIdViewItem = applicationUIFactory.CreateXTextViewItem(m_tbRingDestinationNodeId);
            RingDestinationNodeIdLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingDestinationNodeId);
            RingSourceNodeIdViewItem = applicationUIFactory.CreateXTextViewItem(m_tbRingSourceNodeId);
            RingSourceNodeIdLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingSourceNodeId);
            RingBridgeRequestViewItem = applicationUIFactory.CreateXTextViewItem(m_tbRingBridgeRequest);
            RingBridgeRequestLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingBridgeRequest);
            RingOperationModeViewItem = applicationUIFactory.CreateXTextViewItem(m_tbRingOperationMode);
            RingOperationModelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRingOperationMode);
            LinearRequestViewItem = applicationUIFactory.CreateXTextViewItem(m_tbLinearRequest);
            LinearRequestLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearRequest);
            LinearChannelViewItem = applicationUIFactory.CreateXTextViewItem(m_tbLinearChannel);
            LinearChannelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearChannel);
            LinearProtectedChannelViewItem = applicationUIFactory.CreateXTextViewItem(m_tbLinearProtectedChannel);
            LinearProtectedChannelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearProtectedChannel);
            LinearArchitectureViewItem = applicationUIFactory.CreateXTextViewItem(m_tbLinearArchitecture);
            LinearArchitectureLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearArchitecture);
            LinearOperationModeViewItem = applicationUIFactory.CreateXTextViewItem(m_tbLinearOperationMode);
            LinearOperationModelLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblLinearOperationMode);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            SwitchingModeViewItem = null;
            SwitchingModeLabelViewItem = null;
            RingRequestViewItem = null;
            RingRequestLabelViewItem = null;
            RingDestinationNodeIdViewItem = null;
            RingDestinationNodeIdLabelViewItem = null;
            RingSourceNodeIdViewItem = null;
            RingSourceNodeIdLabelViewItem = null;
            RingBridgeRequestViewItem = null;
            RingBridgeRequestLabelViewItem = null;
            RingOperationModeViewItem = null;
            RingOperationModelLabelViewItem = null;
            LinearRequestViewItem = null;
            LinearRequestLabelViewItem = null;
            LinearChannelViewItem = null;
            LinearChannelLabelViewItem = null;
            LinearProtectedChannelViewItem = null;
            LinearProtectedChannelLabelViewItem = null;
            LinearArchitectureViewItem = null;
            LinearArchitectureLabelViewItem = null;
            LinearOperationModeViewItem = null;
            LinearOperationModelLabelViewItem = null;
        }

        public IListViewItem SwitchingModeViewItem { get; private set; }
        public ITextViewItem SwitchingModeLabelViewItem { get; private set; }
        public ITextViewItem RingRequestViewItem { get; private set; }
        public ITextViewItem RingRequestLabelViewItem { get; private set; }
        public ITextViewItem RingDestinationNodeIdViewItem { get; private set; }
        public ITextViewItem RingDestinationNodeIdLabelViewItem { get; private set; }
        public ITextViewItem RingSourceNodeIdViewItem { get; private set; }
        public ITextViewItem RingSourceNodeIdLabelViewItem { get; private set; }
        public ITextViewItem RingBridgeRequestViewItem { get; private set; }
        public ITextViewItem RingBridgeRequestLabelViewItem { get; private set; }
        public ITextViewItem RingOperationModeViewItem { get; private set; }
        public ITextViewItem RingOperationModelLabelViewItem { get; private set; }
        public ITextViewItem LinearRequestViewItem { get; private set; }
        public ITextViewItem LinearRequestLabelViewItem { get; private set; }
        public ITextViewItem LinearChannelViewItem { get; private set; }
        public ITextViewItem LinearChannelLabelViewItem { get; private set; }
        public ITextViewItem LinearProtectedChannelViewItem { get; private set; }
        public ITextViewItem LinearProtectedChannelLabelViewItem { get; private set; }
        public ITextViewItem LinearArchitectureViewItem { get; private set; }
        public ITextViewItem LinearArchitectureLabelViewItem { get; private set; }
        public ITextViewItem LinearOperationModeViewItem { get; private set; }
        public ITextViewItem LinearOperationModelLabelViewItem { get; private set; }
    }
}
