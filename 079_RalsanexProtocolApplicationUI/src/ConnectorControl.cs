/*
 * Draws a rounded black box with an optional image centred on it, and exposes the control through
 * IConnectorControl and IConnector. Setting Image resizes the control to the image plus Margins on
 * every side, then repaints it. OnPaint first clears the client rectangle with BackColor, then
 * draws the box, then draws the image on top, so the box never covers the image.
 */
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Summary description for ConnectorControl.
	/// </summary>
	public class ConnectorControl : UserControl, IConnectorControl, IConnector
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Padding in pixels that RecalculateSize adds on each side of the image; a 24x24 image
		/// gives a 40x40 control, the same as the constructor's starting size.
		/// </summary>
		private const int Margins = 8;

		private Image m_image;

		public ConnectorControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            Size = new Size(40,40);

			// User painting with double buffering, all done in WM_PAINT, so OnPaint draws every
			// pixel and its clear-then-draw sequence does not flicker.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
				

		#region Event Implementation

		protected override void OnPaint(PaintEventArgs e)
		{			
			using (Pen pen = new Pen(BackColor))
			{
				using (Brush	brush = new SolidBrush(BackColor))
				{
					e.Graphics.FillRectangle(brush,ClientRectangle);
					e.Graphics.DrawRectangle(pen, ClientRectangle);
				}
			}

			DrawBox(e);
			DrawImage(e);
		}
		#endregion

        [CoverageExcludeAttribute]
        private void DrawBox(PaintEventArgs e)
		{
			GraphicsHelper2D	g = new GraphicsHelper2D(e.Graphics);
			
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			using (Pen pen = new Pen(RalsanexColors.PanelBackColor))
			{
				using (Brush	brush = new SolidBrush(Color.Black))
				{
					g.FillRoundRectangle(brush, 0, 0, Width-1, Height-1, 7);		
					g.DrawRoundRectangle(pen,0,0,Width-1,Height-1, 7);
				}

			}

			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
		}
        
        [CoverageExcludeAttribute]
        private void DrawImage(PaintEventArgs e)
		{
			if (m_image != null)
			{
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				// Integer halves centre the image: a 40-pixel control and a 24-pixel image give 20
				// - 12 = 8, which equals the Margins offset.
				int			x = this.Width/2  - m_image.Width/2;
				int			y = this.Height/2 - m_image.Height/2;				
				e.Graphics.DrawImage(m_image,x,y);				
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
			}
		}

		private void RecalculateSize()
		{
			if (m_image != null)
				Size = new Size(m_image.Width + 2*Margins, m_image.Height + 2*Margins);
		}


        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion


        #region IConnectorControl Members

        /// <summary>The image to display on the connector</summary>
        public Image Image
		{
			get { return m_image; }
			set
			{
				// Only a different reference resizes and repaints; setting null keeps the current
				// size because RecalculateSize ignores a null image.
				if (m_image != value)
				{
					m_image = value;
					RecalculateSize();
					Invalidate();
				}
			}
		}

		public System.Windows.Forms.Control GetControl()
		{
			return this;
		}
		
		#endregion

		#region IConnector Members

		/// <summary>
		/// Explicit interface property that forwards to Control.Bounds, so setting it moves and
		/// resizes the control directly without going through RecalculateSize.
		/// </summary>
		Rectangle IConnector.Bounds
		{
			get { return Bounds; }
			set { Bounds = value; }
		}

		#endregion
	}

}
