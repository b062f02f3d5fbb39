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
			// The page area beside the side bar is narrower than the sub-pages, whose controls grow with their font: the
			// sub-pages grow to them, and the page scrolls to what it does not show.
			AutoScroll = true;
			m_pnlTx.AutoSize = m_pnlRx.AutoSize = true;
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
				// Other direction values change neither visibility nor position. The locations below are taken from the
				// page's top left corner, not from where it is scrolled to.
				AutoScrollPosition = System.Drawing.Point.Empty;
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
						// Rx sits below Tx.
						m_pnlRx.Location = new System.Drawing.Point(0, m_pnlTx.Height + 6);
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
