using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public partial class FdlBitOrientedMessagesPage : ApplicationPage, IFdlBitOrientedMessagesView
	{
		private FdlBitOrientedMessagesRxPage m_pnlRx;
		private FdlBitOrientedMessagesTxPage m_pnlTx;

		public FdlBitOrientedMessagesPage()
		{
			InitializeComponent();
			RegisterApplicationControl(m_pnlRx);
			RegisterApplicationControl(m_pnlTx);
		}

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{}

		protected override void OnUnwrapControlsFromViewItems()
		{}

		/// <summary>
		/// Shows only the panels for the chosen direction and moves the first visible one to the
		/// top.
		/// </summary>
		public TransmissionDirection Mode
		{
			set
			{
				// Other direction values change neither visibility nor position.
				switch (value)
				{
					// TX only
					case TransmissionDirection.Tx:
						m_pnlTx.Visible = true;
						m_pnlRx.Visible = false;
						m_pnlTx.Location = new System.Drawing.Point(0, 0);
						break;
					// RX only
					case TransmissionDirection.Rx:
						m_pnlTx.Visible = false;
						m_pnlRx.Visible = true;
						m_pnlRx.Location = new System.Drawing.Point(0, 0);
						break;
					// BOTH
					case TransmissionDirection.Both:
						m_pnlTx.Visible = true;
						m_pnlRx.Visible = true;
						m_pnlTx.Location = new System.Drawing.Point(0, 0);
						// Rx sits below Tx: 170 is Tx height 164 plus a gap.
						m_pnlRx.Location = new System.Drawing.Point(0, 170);
						break;
				}
			}
		}

		public IFdlBitOrientedMessagesRxView Rx
		{
			get { return m_pnlRx; }
		}

		public IFdlBitOrientedMessagesTxView Tx
		{
			get { return m_pnlTx; }
		}
	}
}
