/*
 * Builds a page that holds one transmit and one receive overhead control for SONET and hands them
 * out through the view interface. The constructor creates both controls and then registers them
 * with the base page. Setting Mode stores the direction and at once moves and shows or hides the
 * two controls, so Tx, Rx or both fill the page.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	internal class OhSonetPage : ApplicationPage, IOhSonetView
	{
		#region Life cycle management

		public OhSonetPage()
		{
			InitializeComponent();
			// Registration must follow InitializeComponent, because both control fields are null
			// until it runs.
			RegisterApplicationControl(m_rxView);
			RegisterApplicationControl(m_txView);
		}

		#endregion

		#region Disposal of managed resources

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Sets the mode of the view.
		/// </summary>
		/// <value>The <see cref="Direction"/> of the view.</value>
		public Direction Mode
		{
			set
			{
				m_mode = value;
				// The layout is reapplied on every set, even when the value is unchanged.
				AdjustViewMode();
			}
		}

		public IOhSonetTxView TxView
		{
			get
			{
				return m_txView;
			}
		}

		public IOhSonetRxView RxView
		{
			get
			{
				return m_rxView;
			}
		}	

		#endregion

		#region Control management

		/// <summary>
		/// Determines the correct layout of the controls on the UI depending on the mode.
		/// </summary>
		private void AdjustViewMode()
		{
			// Any value other than the three cases below leaves positions and visibility as they
			// were.
			switch ( m_mode )
			{
				case Direction.Both:
					m_txView.Location = new System.Drawing.Point(5, 5);
					// Rx begins at x 292, just past the Tx control, which is 283 wide and starts
					// at x 5.
					m_rxView.Location = new System.Drawing.Point(292, 5);
					m_rxView.Visible = true;
					m_txView.Visible = true;
					break;
				case Direction.Tx:
					m_txView.Location = new System.Drawing.Point(5, 5);
					m_txView.Visible = true;
					m_rxView.Visible = false;
					break;
				case Direction.Rx:
					// Rx alone moves to the left edge, into the place Tx takes in the other modes.
					m_rxView.Location = new System.Drawing.Point(5, 5);
					m_rxView.Visible = true;
					m_txView.Visible = false;
					break;
			}
		}

		#endregion

		#region fields

		private Direction m_mode;

		#endregion

		#region designer stuff

		private System.ComponentModel.IContainer components;
		private OhControlSonetRx m_rxView;
		private OhControlSonetTx m_txView;

		/// <summary>
		/// The positions set here hold only until Mode is first set.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_txView = new OhControlSonetTx();
			this.m_rxView = new OhControlSonetRx();
			this.SuspendLayout();
			// 
			// m_txView
			// 
			this.m_txView.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_txView.Location = new System.Drawing.Point(6, 6);
			this.m_txView.Name = "m_txView";
			this.m_txView.Size = new System.Drawing.Size(283, 411);
			this.m_txView.TabIndex = 1;
			// 
			// m_rxView
			// 
			this.m_rxView.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_rxView.Location = new System.Drawing.Point(294, 6);
			this.m_rxView.Name = "m_rxView";
			this.m_rxView.Size = new System.Drawing.Size(373, 411);
			this.m_rxView.TabIndex = 0;
			// 
			// OhSonetPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_txView);
			this.Controls.Add(this.m_rxView);
			this.Name = "OhSonetPage";
			this.Size = new System.Drawing.Size(680, 408);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
