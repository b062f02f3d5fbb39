/*
 * Toolbar button that switches between an expand look and a collapse look. The Expanded property
 * swaps the image and picks ExpandText or CollapseText as the caption, and each real state change
 * repaints the control. Up and down drawing share one routine. That routine paints the parent
 * underneath, renders a vertical-gradient shape rounded on the left corners into an off-screen
 * bitmap, and copies it onto the control. The selection highlight, the keypad focus border and the
 * pressed state change that routine's colors and rectangles.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Ralsanex.Selnerix.UI.Framework.Controls.Properties;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.Controls
{
[ToolboxItem(true)]
[DesignTimeVisible(true)]
public class ExpandCollapseToolbarButton : XButton, ISelectionPainter
{
	public ExpandCollapseToolbarButton()
	{
		ButtonKeypadManager.SetManagers(
			ButtonKeypadManager,
			this,
			null,
			null);

		BackColor = RalsanexColors.LightButtonColor;
		TextMargins = new Margins(16, 0, 0, 0);
		ImageMargins = new Margins(4, 0, 0, 0);
		ImageAlign = ContentAlignment.MiddleLeft;
		TextAlign = ContentAlignment.MiddleLeft;
		Text = "Less";
		// m_expanded is still false here, so the button starts with s_moreImage and the ExpandText
		// caption "More".
		Image = m_expanded ? s_lessImage : s_moreImage;
		Text = m_expanded ? CollapseText : ExpandText;
	}

	protected override void DrawUpButton(Graphics g)
	{
		DrawExpandableCollapseToolBarButton(g, false);
	}

	protected override void DrawDownButton(Graphics g)
	{
		DrawExpandableCollapseToolBarButton(g, true);
	}

	private static Image s_moreImage = NonLocalizedResources.Collapse;
	private static Image s_lessImage = NonLocalizedResources.Expand;

	/// <summary>
	/// isPressed is true from DrawDownButton and false from DrawUpButton. With a selection on a
	/// 100x30 button, the bitmap is 96x26 and is drawn at (2,2). This leaves a 2-pixel rim where
	/// the highlight, filled over the full client rectangle, shows through.
	/// </summary>
	public void DrawExpandableCollapseToolBarButton(Graphics graphicsObject, bool isPressed)
	{
		Rectangle clientRectangle = ClientRectangle;
		Rectangle centerRectangle = new Rectangle(2, 2, Width - 4, Height - 4);
		Rectangle clientAdjustedRectangle = new Rectangle(0, 0, Width - 4, Height - 4);
		Color bcolor = BackColor;
		// The dotted focus border appears only when the control has focus, keypad navigation is
		// off and no selection highlight is painted.
		bool paintKeypadEnabledBorder = !m_keypadNavigationEnabled && !m_paintSelection && Focused;

		// Painting the parent first makes the area outside the rounded corners show the parent
		// instead of a flat fill.
		DrawParentBackground(graphicsObject);
		if (PaintSelection == true && Enabled == true)
		{
			using (Brush brush = new SolidBrush(RalsanexColors.FocusBackColor))
			using (Pen pen = new Pen(RalsanexColors.FocusBackColor))
			{
				GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(clientRectangle, 12, m_roundedCorners);
				graphicsObject.SmoothingMode = SmoothingMode.AntiAlias;
				graphicsObject.FillPath(brush, path);
				graphicsObject.DrawPath(pen, path);
				path.Dispose();
			}
		}

		Rectangle paintableRectangle = (PaintSelection == true) ? clientAdjustedRectangle : clientRectangle;
		Rectangle drawerRectangle = (PaintSelection == true) ? centerRectangle : clientRectangle;

		using (Bitmap bmp = new Bitmap(paintableRectangle.Width, paintableRectangle.Height))
		using (Graphics g = Graphics.FromImage(bmp))
		{

			using (Brush brush = new SolidBrush(Color.Transparent))
			using (Pen pen = new Pen(Color.Transparent))
			{
				g.FillRectangle(brush, paintableRectangle);
				g.DrawRectangle(pen, paintableRectangle);
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;
			Color crayone = GraphicsHelper2D.DarkenColor(bcolor, 10);
			Color cray3 = GraphicsHelper2D.DarkenColor(bcolor, 25);
			Color cray4 = GraphicsHelper2D.DarkenColor(bcolor, 25);
			Color cray6 = GraphicsHelper2D.LightenColor(bcolor, 25);

			Color colorone;
			Color colortwo;
			// Pressed gives a flat fill in the back color. Selected stretches the gradient a
			// further 25 beyond the normal one. Otherwise the top is 25 lighter and the bottom 25
			// darker than BackColor.
			if (isPressed)
			{
				colortwo = bcolor;
				colorone = bcolor;
			}
			else if (PaintSelection == true)
			{
				colortwo = GraphicsHelper2D.LightenColor(cray6, 25);
				colorone = GraphicsHelper2D.DarkenColor(cray4, 25);
			}
			else
			{
				colortwo = cray6;
				colorone = cray4;
			}

			GraphicsPath path = GraphicsHelper2D.GetRoundRectangle(paintableRectangle, 12, m_roundedCorners);
			LinearGradientBrush lbr = new LinearGradientBrush(paintableRectangle, colortwo, colorone, LinearGradientMode.Vertical);
			// The blend keeps the top 40% near the light color (factor 0.2) and the bottom 40%
			// near the dark color (0.8), with the steep change between 45% and 55%.
			Blend colorBlend = new Blend();
			colorBlend.Positions = new float[] { 0.0f, 0.2f, 0.4f, 0.45f, 0.55f, 0.6f, 0.8f, 1.0f };
			colorBlend.Factors = new float[] { 0f, 0.2f, 0.2f, 0.3f, 0.7f, 0.8f, 0.8f, 1f };
			lbr.Blend = colorBlend;
			g.FillPath(lbr, path);
			lbr.Dispose();
			Pen pen2;
			Color borderColor = RalsanexColors.BorderColor;
			// The border uses the theme border color with alpha 180 when disabled and 150 when
			// enabled.
			if (!Enabled)
			{
				pen2 = new Pen(Color.FromArgb(180, borderColor.R, borderColor.G, borderColor.B));
			} else
			{
				pen2 = new Pen(Color.FromArgb(150, borderColor.R, borderColor.G, borderColor.B));
			}
			g.DrawPath(pen2, path);
			path.Dispose();
			pen2.Dispose();
			if (paintKeypadEnabledBorder == true && Enabled)
			{
				using (Pen keypadBorderPen = new Pen(RalsanexColors.HeaderForeground))
				{
					g.SmoothingMode = SmoothingMode.Default;
					keypadBorderPen.DashStyle = DashStyle.Dot;
					// The dotted border sits 2 pixels inside the bitmap. It is drawn without
					// antialiasing so the dots stay crisp, and antialiasing is switched back on
					// afterwards.
					GraphicsPath kepdapBorderPath = GraphicsHelper2D.GetRoundRectangle(new Rectangle(2,2,paintableRectangle.Width-4,paintableRectangle.Height-4), 12, m_roundedCorners);
					g.DrawPath(keypadBorderPen, kepdapBorderPath);
					kepdapBorderPath.Dispose();
					g.SmoothingMode = SmoothingMode.AntiAlias;
				}
			}
			// Copies from the bitmap origin. With a selection, both the bitmap and the target are
			// Width-4 by Height-4; without one, both are the full client size.
			graphicsObject.DrawImage(bmp, drawerRectangle, 0, 0, drawerRectangle.Width, drawerRectangle.Height, GraphicsUnit.Pixel);
		}
	}
		
	/// <summary>
	/// Shifts the origin by minus this control's location so the parent paints its background and
	/// content at the offset lying under this control. The container restores the caller's graphics
	/// state afterwards.
	/// </summary>
	private void DrawParentBackground(Graphics g)
	{
		GraphicsContainer gc = g.BeginContainer();
		Rectangle r = Bounds;
		g.TranslateTransform(-Left, -Top);
		PaintEventArgs e = new PaintEventArgs(g, r);
		InvokePaintBackground(Parent, e);
		InvokePaint(Parent, e);
		g.ResetTransform();
		g.EndContainer(gc);
	}

	#region ISelectionPainter Members

	private bool m_paintSelection;

	public bool PaintSelection
	{
		get
		{
			return m_paintSelection;
		}
		set
		{
			// Only a real change repaints, so setting the same value again does nothing.
			if (m_paintSelection != value)
			{
				m_paintSelection = value;
				Invalidate();
			}
		}
	}
	#endregion

	private bool m_expanded;

	public bool Expanded
	{
		get
		{
			return m_expanded;
		}
		set
		{
			// Image and caption are refreshed together, so they always match the new state.
			if (m_expanded != value)
			{
				m_expanded = value;
				Image = m_expanded ? s_lessImage : s_moreImage;
				Text = m_expanded ? CollapseText : ExpandText;
				Invalidate();
			}
		}
	}

	/// <summary>
	/// Only the left corners are rounded, for every shape drawn by this button.
	/// </summary>
	private Corners m_roundedCorners = Corners.TopLeft | Corners.BottomLeft;

	private bool m_keypadNavigationEnabled;

	/// <summary>
	/// When true, the dotted focus border is not drawn, even while the button has focus.
	/// </summary>
	internal bool KeypadNavigationEnabled
	{
		get
		{
			return m_keypadNavigationEnabled;
		}
		set
		{
			if (m_keypadNavigationEnabled != value)
			{
				m_keypadNavigationEnabled = value;
				Invalidate();
			}
		}
	}

	private string m_moreText = "More";
	private string m_lessText = "Less";

	public string ExpandText
	{
		get
		{
			return m_moreText;
		}
		// The caption is refreshed on every set, so a new text shows at once if it belongs to the
		// current state.
		set
		{
			m_moreText = value;
			Text = m_expanded ? CollapseText : ExpandText;
		}
	}

	public string CollapseText
	{
		get
		{
			return m_lessText;
		}
		set
		{
			m_lessText = value;
			Text = m_expanded ? CollapseText : ExpandText;
		}
	}
	}
}
