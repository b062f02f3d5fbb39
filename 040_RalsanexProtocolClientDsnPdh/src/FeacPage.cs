using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public partial class FeacPage : ApplicationPage, IFeacView
	{
		public FeacPage()
		{
			InitializeComponent();
			// The page area beside the side bar is narrower than the sub-pages, whose controls grow with their font: the
			// sub-pages grow to them, and the page scrolls to what it does not show.
			AutoScroll = true;
			m_feacTx.AutoSize = m_feacRx.AutoSize = true;
			RegisterApplicationControl(m_feacTx);
			RegisterApplicationControl(m_feacRx);
		}

		public IFeacViewRx Rx { get { return m_feacRx; } }

		public IFeacViewTx Tx { get { return m_feacTx; } }

		/// <summary>
		/// Shows FEAC Tx and Rx panels only for sides whose mapping is Dsn, Dsn2 or DsnPdh.
		/// </summary>
		public void UpdateView(DsnPdhMapping dsnPdhMappingRx, DsnPdhMapping dsnPdhMappingTx)
		{
			// The locations below are taken from the page's top left corner, not from where it is scrolled to.
			AutoScrollPosition = System.Drawing.Point.Empty;
			if ((dsnPdhMappingRx == DsnPdhMapping.Ds3)
			    || (dsnPdhMappingRx == DsnPdhMapping.Ds3Ds1)
			    || (dsnPdhMappingRx == DsnPdhMapping.Ds3E1))
			{
				if ((dsnPdhMappingTx == DsnPdhMapping.Ds3)
				    || (dsnPdhMappingTx == DsnPdhMapping.Ds3Ds1)
				    || (dsnPdhMappingTx == DsnPdhMapping.Ds3E1))
				{
					// BOTH are visible
					m_feacTx.Visible = true;
					m_feacRx.Visible = true;
					m_feacTx.Location = new System.Drawing.Point(0, 0);
					// Rx below Tx.
					m_feacRx.Location = new System.Drawing.Point(0, m_feacTx.Height + 6);
				}
				else
				{
					// only Rx is visible
					m_feacTx.Visible = false;
					m_feacRx.Visible = true;
					m_feacRx.Location = new System.Drawing.Point(0, 0);
				}
			}
			else if ((dsnPdhMappingTx == DsnPdhMapping.Ds3)
			         || (dsnPdhMappingTx == DsnPdhMapping.Ds3Ds1)
			         || (dsnPdhMappingTx == DsnPdhMapping.Ds3E1))
			{
				// only Tx is visible
				m_feacTx.Visible = true;
				m_feacRx.Visible = false;
				m_feacTx.Location = new System.Drawing.Point(0, 0);
			}
			else
			{
				// neither is visible
				m_feacTx.Visible = false;
				m_feacRx.Visible = false;
			}
		}
	}
}
