/*
 * Paints a panel's background as a horizontal gradient between two configurable colors. Changing
 * either color invalidates the panel, so it repaints with the new colors. Each background paint
 * draws the gradient into an off-screen bitmap the size of the control, then copies that bitmap
 * onto the screen in one step. The constructor also attaches a NavigableContainerManager to this
 * panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.MiniToolbox.Views
{
	public class GradientStrip : Panel
	{
		private IContainer components;

		private NavigableContainerManager m_navigableContainerManager;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		private Color m_gradientStartColor = Color.FromArgb(205, 220, 235);

		private Color m_gradientEndColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.WindowBackground;

		public GradientStrip()
		{
			InitializeComponent();
			m_navigableContainerManager = new NavigableContainerManager(this);

		}

		public Color GradientStartColor
		{
			get
			{
				return m_gradientStartColor;
			}
			set
			{
				m_gradientStartColor = value;
				Invalidate();
			}
		}

		public Color GradientEndColor
		{
			get
			{
				return m_gradientEndColor;
			}
			set
			{
				m_gradientEndColor = value;
				Invalidate();
			}
		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// A zero width or height is skipped because a Bitmap cannot be created with a zero
			// dimension.
			if (Width > 0 && Height > 0)
			{
            using (Bitmap bitmap = new Bitmap(Width, Height))
				{
            	using (Graphics localGraphics = Graphics.FromImage(bitmap))
                {
                    DrawGradient(localGraphics);

                    e.Graphics.DrawImage(bitmap, ClientRectangle);
                }
            }
			}
		}

		private void DrawGradient(Graphics graphics)
		{
			DrawBackground(graphics);
		}

		private void DrawBackground(Graphics graphics)
		{
			// Clearing to white gives partly transparent gradient colors a white base to blend
			// over.
			graphics.Clear(Color.White);

			Rectangle rect = new Rectangle(0, 0, Width, Height);
			Color startColor = GradientStartColor;
			Color endColor = GradientEndColor;
			// In horizontal mode the start color sits at the left edge and blends into the end
			// color at the right edge.
			Brush backgroundBrush = new LinearGradientBrush(rect, startColor, endColor,
			LinearGradientMode.Horizontal);
			graphics.FillRectangle(backgroundBrush, rect);
			backgroundBrush.Dispose();
		}
	}
}
