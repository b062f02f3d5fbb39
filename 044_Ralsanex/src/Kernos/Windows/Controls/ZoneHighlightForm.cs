/*
 * Shows a borderless frame with an icon over an activable zone's screen area without taking focus,
 * then hides it after a delay. HighlightZone sizes the form to the zone, cuts its region down to a
 * thin border plus the icon, shows it and restarts a timer whose tick hides it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
	class ZoneHighlightForm : System.Windows.Forms.Form
	{
		#region constructor
		public ZoneHighlightForm()
		{
			InitializeComponent();

			// The form hides 750 ms after the most recent HighlightZone call.
			m_closeTimer.Interval	= 750;
			m_closeTimer.Tick		+= new EventHandler(m_closeTimer_Tick);

			BackColor = RalsanexColors.DarkHoverBackColor;
			SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
		}

		#endregion

		#region event handlers

		private void m_closeTimer_Tick(object sender, EventArgs e)
		{
			Visible	= false;
			m_closeTimer.Stop();
		}

		#endregion

		#region private methods

		[DllImport( "user32.dll" )]
		private static extern bool ShowWindow( IntPtr hWnd, int nCmdShow );

		// This ShowWindow value displays the window without activating it (the active window keeps the focus)
		private const int SW_SHOWNOACTIVATE	= 4;

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_closeTimer.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_keyboardPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.m_keyboardPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// m_keyboardPictureBox
			// 
			this.m_keyboardPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.m_keyboardPictureBox.Image = global::Ralsanex.Kernos.Windows.Controls.Properties.Resources.ZoneHighlightIcon;
			this.m_keyboardPictureBox.Location = new System.Drawing.Point(188, 188);
			this.m_keyboardPictureBox.Name = "m_keyboardPictureBox";
			this.m_keyboardPictureBox.Size = new System.Drawing.Size(27, 27);
			this.m_keyboardPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_keyboardPictureBox.TabIndex = 0;
			this.m_keyboardPictureBox.TabStop = false;
			// 
			// ZoneHighlightForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 400);
			this.Controls.Add(this.m_keyboardPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ZoneHighlightForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ZoneHighlightForm";
			((System.ComponentModel.ISupportInitialize)(this.m_keyboardPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region public methods

		public void HighlightZone(IActivableZone activableZone)
		{
			Bounds									= activableZone.GetScreenNavigableArea();
			System.Drawing.Region	newRegion	= new System.Drawing.Region(ClientRectangle);

			// The region is the client area minus an inner rectangle inset by 4 pixels, plus the
			// icon's bounds; for a 200x100 zone the hole is 192x92, so only a 4-pixel frame and
			// the icon are drawn.
			newRegion.Exclude(new System.Drawing.Rectangle(4, 4, Width - 8, Height - 8));
			newRegion.Union(m_keyboardPictureBox.Bounds);

			Region = newRegion;

			ShowWindow(Handle, SW_SHOWNOACTIVATE);
			// Stop before Start restarts the countdown, so repeated highlights keep the form up.
			m_closeTimer.Stop();
			m_closeTimer.Start();
		}

		#endregion

		#region private members

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Timer	m_closeTimer	= new System.Windows.Forms.Timer();

		System.Windows.Forms.PictureBox m_keyboardPictureBox;

		#endregion
	}
}
