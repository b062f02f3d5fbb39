namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Drawing;

    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    /// <summary>
    /// Spare bits page: the transmit panel above the receive panel; Direction shows one or both.
    /// </summary>
    public class SpareBitsPage : ApplicationPage, ISpareBitsView
    {
        private readonly SpareBitsTxPage m_pnlTx = new SpareBitsTxPage();
        private readonly SpareBitsRxPage m_pnlRx = new SpareBitsRxPage();

        public SpareBitsPage()
        {
            m_pnlTx.Location = new Point(0, 0);
            m_pnlRx.Location = new Point(0, 156);
            Controls.Add(m_pnlTx);
            Controls.Add(m_pnlRx);
            BackColor = Color.FromArgb(242, 242, 242);
            Name = "SpareBitsPage";
            RegisterApplicationControl(m_pnlTx);
            RegisterApplicationControl(m_pnlRx);
        }

        public ISpareBitsRxView RxView { get { return m_pnlRx; } }

        public ISpareBitsTxView TxView { get { return m_pnlTx; } }

        public TransmissionDirection Direction
        {
            set
            {
                m_pnlTx.Visible = value != TransmissionDirection.Rx;
                m_pnlRx.Visible = value != TransmissionDirection.Tx;
                m_pnlRx.Location = new Point(0, value == TransmissionDirection.Rx ? 0 : 156);
            }
        }
    }
}
