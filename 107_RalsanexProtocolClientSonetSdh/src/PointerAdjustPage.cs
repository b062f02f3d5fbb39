using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Pointer adjustment page: the receive panels (HO, LO) on the left, the transmit side on the
    /// right, either the manual panels (HO, LO) or the shared sequence panel, chosen with the
    /// Manual and Sequence buttons.
    /// </summary>
    public class PointerAdjustPage : ApplicationPage, IPointerAdjustView, IApplicationViewContent
    {
        private readonly PointerAdjustControlRxAppControl m_hoRx = new PointerAdjustControlRxAppControl();
        private readonly PointerAdjustControlRxAppControl m_loRx = new PointerAdjustControlRxAppControl();
        private readonly PointerAdjustControlTxManualAppControl m_hoTxManual = new PointerAdjustControlTxManualAppControl();
        private readonly PointerAdjustControlTxManualAppControl m_loTxManual = new PointerAdjustControlTxManualAppControl();
        private readonly PointerAdjustControlTxSequenceGraphAppControl m_txSequence = new PointerAdjustControlTxSequenceGraphAppControl();
        private readonly Button m_btnManual = new Button();
        private readonly Button m_btnSequence = new Button();
        private readonly Label m_lblSequenceMapping = new Label();

        private TransmissionDirection m_transmissionDirection = TransmissionDirection.Both;
        private bool m_isLoTxPresent;
        private bool m_isLoRxPresent;
        private PointerAdjustManualSequencialMode m_mode = PointerAdjustManualSequencialMode.Manual;

        public PointerAdjustPage()
        {
            BackColor = Color.FromArgb(242, 242, 242);
            Size = new Size(650, 429);
            AutoScroll = true;

            m_btnManual.Text = LanguageResources.PtrAdjManual;
            m_btnSequence.Text = LanguageResources.PtrAdjSequence;
            m_btnManual.Click += (sender, e) => { PointerAdjustManualSequencialMode = PointerAdjustManualSequencialMode.Manual; OnButtonPushedDown(ManualButtonPushedDown); };
            m_btnSequence.Click += (sender, e) => { PointerAdjustManualSequencialMode = PointerAdjustManualSequencialMode.SequencialMode; OnButtonPushedDown(SequenceButtonPushedDown); };

            Controls.AddRange(new Control[] { m_hoRx, m_loRx, m_btnManual, m_btnSequence, m_lblSequenceMapping, m_hoTxManual, m_loTxManual, m_txSequence });

            // The controls exist from the field initialisers on, so all are registered here.
            RegisterApplicationControl(m_hoRx);
            RegisterApplicationControl(m_loRx);
            RegisterApplicationControl(m_hoTxManual);
            RegisterApplicationControl(m_loTxManual);
            RegisterApplicationControl(m_txSequence);
            UpdateLayout();
        }

        public event EventHandler ManualButtonPushedDown;
        public event EventHandler SequenceButtonPushedDown;

        public IPointerAdjustControlRxView HoRx { get { return m_hoRx; } }
        public IPointerAdjustControlRxView LoRx { get { return m_loRx; } }
        public IPointerAdjustControlTxManualView HoTxManual { get { return m_hoTxManual; } }
        public IPointerAdjustControlTxManualView LoTxManual { get { return m_loTxManual; } }
        public IPointerAdjustControlTxSequenceGraphView TxSequence { get { return m_txSequence; } }

        public TransmissionDirection TransmissionDirection
        {
            set { m_transmissionDirection = value; UpdateLayout(); }
        }

        public bool IsLoTxPresent
        {
            set { m_isLoTxPresent = value; UpdateLayout(); }
        }

        public bool IsLoRxPresent
        {
            set { m_isLoRxPresent = value; UpdateLayout(); }
        }

        public PointerAdjustManualSequencialMode PointerAdjustManualSequencialMode
        {
            set { m_mode = value; UpdateLayout(); }
        }

        public string SequenceMapping
        {
            set { m_lblSequenceMapping.Text = value; }
        }

        private void OnButtonPushedDown(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the panels of the directions in use: receive only, transmit only, or both side by
        /// side (receive left). The LO panels show only when that side has a lower order path. The
        /// sequence panel, wider than the room beside the receive panels, goes under them; the page
        /// scrolls to what its area does not show.
        /// </summary>
        private void UpdateLayout()
        {
            var showRx = m_transmissionDirection != TransmissionDirection.Tx;
            var showTx = m_transmissionDirection != TransmissionDirection.Rx;
            var txLeft = showRx ? m_hoRx.Width : 0;
            var manual = m_mode == PointerAdjustManualSequencialMode.Manual;
            var sequenceTop = showRx ? (m_isLoRxPresent ? m_hoRx.Height + 8 + m_loRx.Height : m_hoRx.Height) + 8 : 36;

            // The locations below are taken from the page's top left corner, not from where it is scrolled to.
            AutoScrollPosition = Point.Empty;

            m_hoRx.Visible = showRx;
            m_loRx.Visible = showRx && m_isLoRxPresent;
            m_hoRx.Location = new Point(0, 0);
            m_loRx.Location = new Point(0, m_hoRx.Height + 8);

            m_btnManual.Visible = m_btnSequence.Visible = showTx;
            m_btnManual.SetBounds(txLeft, 0, 120, 28);
            m_btnSequence.SetBounds(txLeft + 128, 0, 120, 28);
            m_btnManual.Enabled = !manual;
            m_btnSequence.Enabled = manual;

            m_hoTxManual.Visible = showTx && manual;
            m_loTxManual.Visible = showTx && manual && m_isLoTxPresent;
            m_hoTxManual.Location = new Point(txLeft, 36);
            m_loTxManual.Location = new Point(txLeft, 36 + m_hoTxManual.Height + 8);

            m_lblSequenceMapping.Visible = m_txSequence.Visible = showTx && !manual;
            m_lblSequenceMapping.SetBounds(0, sequenceTop, 400, 20);
            m_txSequence.Location = new Point(0, sequenceTop + 24);
        }
    }
}
