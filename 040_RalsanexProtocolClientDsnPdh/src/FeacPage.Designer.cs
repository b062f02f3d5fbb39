namespace Ralsanex.Protocol.Client.DsnPdh
{
	partial class FeacPage
	{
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			m_feacRx = new FeacSubPageRx();
			m_feacTx = new FeacSubPageTx();
			this.SuspendLayout();
			// 
			// m_feacRx
			// 
			this.m_feacRx.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_feacRx.Location = new System.Drawing.Point(0, 212);
			this.m_feacRx.Name = "m_feacRx";
			this.m_feacRx.Size = new System.Drawing.Size(691, 197);
			this.m_feacRx.TabIndex = 0;
			// 
			// m_feacTx
			// 
			this.m_feacTx.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_feacTx.Location = new System.Drawing.Point(0, 0);
			this.m_feacTx.Name = "m_feacTx";
			this.m_feacTx.Size = new System.Drawing.Size(691, 206);
			this.m_feacTx.TabIndex = 1;
			// 
			// FeacPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_feacTx);
			this.Controls.Add(this.m_feacRx);
			this.Name = "FeacPage";
			this.Size = new System.Drawing.Size(686, 412);
			this.ResumeLayout(false);

		}

		#endregion

		private FeacSubPageRx m_feacRx;
		private FeacSubPageTx m_feacTx;
	}
}
