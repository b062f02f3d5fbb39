namespace Ralsanex.Kernos.MiniShell
{
	partial class VncFloatingWindow
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_PctVnc = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.m_PctVnc)).BeginInit();
			this.SuspendLayout();
			// 
			// m_PctVnc
			// 
			this.m_PctVnc.Location = new System.Drawing.Point(0, 0);
			this.m_PctVnc.Name = "m_PctVnc";
			this.m_PctVnc.Size = new System.Drawing.Size(32, 16);
			this.m_PctVnc.TabIndex = 0;
			this.m_PctVnc.TabStop = false;
			this.m_PctVnc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_PctVnc_MouseMove);
			this.m_PctVnc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_PctVnc_MouseDown);
			this.m_PctVnc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_PctVnc_MouseUp);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(32, 16);
			this.Controls.Add(this.m_PctVnc);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MainForm";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.SystemColors.Control;
			((System.ComponentModel.ISupportInitialize)(this.m_PctVnc)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.PictureBox m_PctVnc;
	}
}
