/*
 * Draws a radio button as a single rounded, gradient-shaded tab, so a group of them behaves like
 * tabs in which the checked one looks raised. OnPaint clears the control and passes Checked to
 * DrawTab. DrawTab renders the same shape as a Normal top tab into an off-screen bitmap and copies
 * it to the client area. XTabButtonConverter gives the form designer an InstanceDescriptor for the
 * button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// The converter is named by type. The designer then serializes the button as a plain
	/// parameterless construction.
	/// </summary>
	[TypeConverter(typeof(XTabButtonConverter))]
	public class XTabButton : RadioButton
	{
		private System.ComponentModel.Container components = null;
		private Color m_SelColor = SystemColors.Control;
		
		public XTabButton()
		{
			InitializeComponent();

			// UserPaint routes all drawing to OnPaint, and DoubleBuffer with AllPaintingInWmPaint
			// draws each frame off-screen in one pass.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		// DESIGNER
		///////////
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		// DRAW	
		/////////
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(SystemColors.Control);
			// Checked takes the selected-tab role: checked buttons get SelectedTabColor and full
			// height, unchecked ones the control colour.
			Color tabColor = Checked ? m_SelColor : SystemColors.Control;
			this.DrawTab(Checked, tabColor, this.ClientRectangle, e.Graphics);
		}

		private void DrawTab(Boolean Selected, Color TabColor, Rectangle TabRect, Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Unchecked buttons are inset 2 px at the top and right; in a 60 x 24 button the top
			// edge moves to y = 2 and the right edge to x = 57.
			int Shrink = Selected ? 0 : 2;
			Rectangle rc;
			rc = new Rectangle(0, 0, TabRect.Width, TabRect.Height);

			Bitmap TextImage = new Bitmap(rc.Width, rc.Height);
			Graphics bmpGraphics = Graphics.FromImage(TextImage);
			bmpGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			GraphicsPath shape = new GraphicsPath();
			shape.AddLine(0, rc.Height - 1, 0, 5 + Shrink);
			shape.AddArc(0, Shrink, 10, 10, 180, 90);
			shape.AddLine(6, Shrink, rc.Width - 6 - Shrink, Shrink);
			shape.AddArc(rc.Width - 11 - Shrink, Shrink, 10, 10, 270, 90);
			shape.AddLine(rc.Width - 1 - Shrink, 5 + Shrink, rc.Width - 1 - Shrink, rc.Height - 1);
			shape.AddLine(0, rc.Height - 1, rc.Width - 1 - Shrink, rc.Height - 1);
			shape.CloseFigure();
			// The path becomes the clip so the colour and gradient fills take the rounded-tab
			// shape.
			Region rg = new Region(shape);

			bmpGraphics.Clip = rg;
			Brush b = new SolidBrush(TabColor);
			bmpGraphics.FillRectangle(b, new Rectangle(0, 0, rc.Width, rc.Height));
			
			// Gradients are added only when enabled: a white band fading out over the top 10 px,
			// then a wash rising to alpha 180 below.
			if (Enabled)
			{
				b.Dispose();
				b = new LinearGradientBrush(new Rectangle(0, 0, rc.Width, 11), Color.FromArgb(255, SystemColors.ControlLightLight), Color.FromArgb(0, SystemColors.ControlLightLight), 90);
				bmpGraphics.FillRectangle(b, new Rectangle(0, 1, rc.Width, 10));
				b.Dispose();
				b = new LinearGradientBrush(new Rectangle(0, 9, rc.Width, rc.Height - 9), Color.FromArgb(0, SystemColors.ControlLightLight), Color.FromArgb(180, SystemColors.ControlLightLight), 90);
				bmpGraphics.FillRectangle(b, new Rectangle(0, 10, rc.Width, rc.Height - 10));
			}
			// The clip is reset to the whole bitmap so the outline on the path's edge is drawn in
			// full.
			using (Region fullClip = new Region(new Rectangle(0, 0, rc.Width, rc.Height)))
				bmpGraphics.Clip = fullClip;
			// Painting the bottom row in the control colour leaves a checked button open at the
			// bottom; unchecked ones then get a dark bottom line.
			Pen p = new Pen(SystemBrushes.Control, 1);
			bmpGraphics.DrawLine(p, 0, rc.Height - 1, rc.Width - 1, rc.Height - 1);
			p.Dispose();
			p = new Pen(SystemBrushes.ControlDarkDark, 1);
			bmpGraphics.DrawLine(p, new Point(0, rc.Height - 1), new Point(0, 5 + Shrink));
			bmpGraphics.DrawArc(p, new Rectangle(0, Shrink, 10, 10), 180, 90);
			bmpGraphics.DrawLine(p, 5, Shrink, rc.Width - 6 - Shrink, Shrink);
			bmpGraphics.DrawArc(p, new Rectangle(rc.Width - 11 - Shrink, Shrink, 10, 10), 270, 90);
			bmpGraphics.DrawLine(p, rc.Width - 1 - Shrink, 5 + Shrink, rc.Width - 1 - Shrink, rc.Height - 1);
			
			if (!Selected)
				bmpGraphics.DrawLine(p, 0, rc.Height - 1, rc.Width - 1, rc.Height - 1);

			// No NoWrap flag is set here, so a long caption can wrap inside the shrunk rectangle.
			StringFormat drawFormat = new StringFormat();
			drawFormat.Alignment = StringAlignment.Center;
			drawFormat.LineAlignment = StringAlignment.Center;
			
			RectangleF rect = new RectangleF(rc.X, rc.Y + Shrink, rc.Width - Shrink, rc.Height - Shrink);
			
			bmpGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

			b.Dispose();

			if (Enabled)
				b = new SolidBrush(ForeColor);
			else
				b = new SolidBrush(SystemColors.ControlDark);

			bmpGraphics.DrawString(Text, Font, b, rect, drawFormat);

			g.DrawImageUnscaled(TextImage, TabRect.X, TabRect.Y, TabRect.Width, TabRect.Height);

			//Draw FocusRectangle
			if (this.Focused && this.ShowFocusCues)
			{
				if (Selected)
				{
					Rectangle focusRectangle = new Rectangle(TabRect.X + 3, TabRect.Y + 4, TabRect.Width - 6, TabRect.Height - 8);
					ControlPaint.DrawFocusRectangle(g, focusRectangle);
				}
			}

			b.Dispose();
			drawFormat.Dispose();
			bmpGraphics.Dispose();
			p.Dispose();
			TextImage.Dispose();
			rg.Dispose();
			shape.Dispose();
		}
		
		// PROPERTIES	
		/////////////////
		[Category("Appearance"), Description("Gets or sets the selected tab color. It is recommanded to use a light color.")]
		public Color SelectedTabColor		{ get{return m_SelColor;} set{m_SelColor = value; Invalidate();} }
	}

	// Converter
	///////////
	public class XTabButtonConverter : TypeConverter
	{
		/// <summary>
		/// Reporting InstanceDescriptor support is what makes the designer's code serializer ask
		/// ConvertTo for a constructor.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			if (destinationType == typeof(InstanceDescriptor)) 
			{
				ConstructorInfo cInfo = typeof(XTabButton).GetConstructor(Type.EmptyTypes);
				// isComplete is false, so the serializer still writes the button's property
				// assignments after the constructor call. The value passed in is not inspected.
				return new InstanceDescriptor(cInfo, null, false);
			}    
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
