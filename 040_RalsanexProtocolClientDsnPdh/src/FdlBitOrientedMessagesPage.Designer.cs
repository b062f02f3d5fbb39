using System.Windows.Forms;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	partial class FdlBitOrientedMessagesPage
	{
		#region [ Components ]

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region [ Windows Form-Designer Components ]

		private void InitializeComponent()
		{
			m_pnlRx = new FdlBitOrientedMessagesRxPage();
			m_pnlTx = new FdlBitOrientedMessagesTxPage();
			this.SuspendLayout();
			// 
			// m_pnlRx
			// 
			m_pnlRx.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_pnlRx.Location = new System.Drawing.Point(0, 170);
			m_pnlRx.Name = "m_pnlRx";
			m_pnlRx.Size = new System.Drawing.Size(675, 191);
			m_pnlRx.TabIndex = 0;
			// 
			// m_pnlTx
			// 
			m_pnlTx.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_pnlTx.Location = new System.Drawing.Point(0, 0);
			m_pnlTx.Name = "m_pnlTx";
			m_pnlTx.Size = new System.Drawing.Size(675, 164);
			m_pnlTx.TabIndex = 1;
			// 
			// FdlBitOrientedMessagesPage
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			Controls.Add(m_pnlTx);
			Controls.Add(m_pnlRx);
			Name = "FdlBitOrientedMessagesPage";
			Size = new System.Drawing.Size(675, 424);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
