/*
 * Draws a caption with a horizontal rule whose position depends on where the caption is aligned.
 * OnPaint picks a text rectangle and the rule's two end points from TextAlign, draws the caption,
 * then passes the end points to the 3D or plain line helper chosen by LineType. For MiddleCenter
 * the end point marks only the left segment, and each helper mirrors it to draw the right one.
 * Property setters invalidate so the next paint reflects them, and the plain-line thickness and
 * colour only do so while a plain line is shown. The ShouldSerialize and Reset pairs let the
 * designer tell default values apart for TextAlign and LineType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// An advanced separator control that uses plain, 3D, or no lines and text labels
	/// </summary>
	public class Separator : Control
	{
		private System.ComponentModel.Container components = null;
		private System.Drawing.SolidBrush brushText = null;
		private BorderStyle borderStyle = BorderStyle.FixedSingle;
		private ContentAlignment textAlign = ContentAlignment.MiddleLeft;
		private LineType lineType;
		/// <summary>
		/// Used as the pen width for the plain line and as the vertical space OnPaint reserves for
		/// it; the 3D line always reserves 2 instead.
		/// </summary>
		private int lineThickness = 1;
		private Color lineColor = SystemColors.ControlDarkDark;

		/// <summary>
		/// Constructor
		/// </summary>
		public Separator()
		{
			InitializeComponent();

			brushText = new SolidBrush(this.ForeColor);
			// Replaces the inherited font, so text measurement and layout in OnPaint use Tahoma 9
			// unless a caller sets another Font.
			Font = new Font("Tahoma", 9, FontStyle.Regular);
		}

		/// <summary>
		/// Gets or sets which style bordering this control uses 
		/// </summary>
		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Found by name through designer serialization; TextAlign is written out only when it
		/// differs from MiddleLeft, the field's initial value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeTextAlign()
		{
			return textAlign != ContentAlignment.MiddleLeft;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetTextAlign()
		{
			textAlign = ContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// Gets or sets the alignment of the label
		/// </summary>
		public ContentAlignment TextAlign
		{
			get { return textAlign; }
			set
			{
				textAlign = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The designer treats Line3D as the default: LineType is written only when it differs from
		/// Line3D, and Reset restores Line3D.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeLineType()
		{
			return lineType != LineType.Line3D;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetLineType()
		{
			lineType = LineType.Line3D;
		}

		/// <summary>
		/// Get or sets which line sorting will be drawn
		/// </summary>
		public LineType LineType
		{
			get { return lineType; }
			set
			{
				lineType = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the width of the "plain" line
		/// </summary>
		public int PlainLineThickness
		{
			get { return lineThickness; }
			// Repaints only when the plain line is showing, since the 3D line ignores this value.
			set
			{
				lineThickness = value;
				if (lineType == LineType.LinePlain)
					Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the color of the "plain" line
		/// </summary>
		public Color PlainLineColor
		{
			get { return lineColor; }
			set
			{
				lineColor = value;
				if (lineType == LineType.LinePlain)
					Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (StringFormat format = new StringFormat())
			{
				// get the label dimensions
				SizeF size = e.Graphics.MeasureString(Text, Font);

				// calculate the bounding rectangle for the text
				Rectangle boundRect;
				Point startPoint;
				Point endPoint;

				// Height of the rule: the plain pen width, or 2 for the 3D line's dark and light
				// one-pixel lines. It offsets the rule from the text for the Top and Bottom
				// alignments.
				int lineTotalSize;
				if (lineType == LineType.LinePlain)
					lineTotalSize = lineThickness;
				else
					lineTotalSize = 2;

				switch (TextAlign)
				{
					// Top alignments put the caption in a band as tall as the text, with the rule
					// below it across the full width; with a text height of 14 and a 3D line, the
					// rule sits at 14 + 1 + 2 = 17.
					case ContentAlignment.TopLeft:
						boundRect = new Rectangle(0, 0, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Near;
						startPoint = new Point(0, (int)size.Height + (lineTotalSize / 2) + 2);
						endPoint = new Point(ClientSize.Width - 1, (int)size.Height + (lineTotalSize / 2) + 2);
						break;

					case ContentAlignment.TopCenter:
						boundRect = new Rectangle(0, 0, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Center;
						startPoint = new Point(0, (int)size.Height + (lineTotalSize / 2) + 2);
						endPoint = new Point(ClientSize.Width - 1, (int)size.Height + (lineTotalSize / 2) + 2);
						break;

					case ContentAlignment.TopRight:
						boundRect = new Rectangle(0, 0, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Far;
						startPoint = new Point(0, (int)size.Height + (lineTotalSize / 2) + 2);
						endPoint = new Point(ClientSize.Width - 1, (int)size.Height + (lineTotalSize / 2) + 2);
						break;

					// Middle alignments keep the caption and rule on the same row at half the text
					// height, with a 5-pixel gap between them.
					case ContentAlignment.MiddleLeft:
						boundRect = new Rectangle(0, 0, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Near;
						startPoint = new Point((int)size.Width + 5, (int)size.Height / 2);
						endPoint = new Point(ClientSize.Width - 1, (int)size.Height / 2);
						break;

					// Only the left segment is set here, ending 5 pixels before the centered text;
					// with ClientSize.Width 200 and a text width of 40, it runs from 0 to 75. The
					// helpers draw the mirrored right segment.
					case ContentAlignment.MiddleCenter:
						boundRect = new Rectangle(0, 0, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Center;
						startPoint = new Point(0, (int)size.Height / 2);
						endPoint = new Point(ClientSize.Width / 2 - (int)size.Width / 2 - 5, (int)size.Height / 2);
						break;

					case ContentAlignment.MiddleRight:
						boundRect = new Rectangle(0, 0, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Far;
						startPoint = new Point(0, (int)size.Height / 2);
						endPoint = new Point(ClientSize.Width - (int)size.Width - 5, (int)size.Height / 2);
						break;

					// Bottom alignments put the rule at the top and shift the caption down by the
					// rule height plus 2 pixels.
					case ContentAlignment.BottomLeft:
						boundRect = new Rectangle(0, 0 + lineTotalSize + 2, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Near;
						startPoint = new Point(0, lineTotalSize / 2);
						endPoint = new Point(ClientSize.Width - 1, lineTotalSize / 2);
						break;

					case ContentAlignment.BottomCenter:
						boundRect = new Rectangle(0, 0 + lineTotalSize + 2, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Center;
						startPoint = new Point(0, lineTotalSize / 2);
						endPoint = new Point(ClientSize.Width - 1, lineTotalSize / 2);
						break;

					case ContentAlignment.BottomRight:
						boundRect = new Rectangle(0, 0 + lineTotalSize + 2, ClientSize.Width, (int)size.Height);
						format.LineAlignment = StringAlignment.Center;
						format.Alignment = StringAlignment.Far;
						startPoint = new Point(0, lineTotalSize / 2);
						endPoint = new Point(ClientSize.Width - 1, lineTotalSize / 2);
						break;

					// Reached only for a value outside the nine ContentAlignment members: the
					// caption gets an empty rectangle and the rule runs along the top edge.
					default:
						boundRect = new Rectangle(0, 0, 0, 0);
						startPoint = new Point(0, 0);
						endPoint = new Point(ClientSize.Width - 1, 0);
						break;
				}

				// Output the label differently when the control is disabled
				if (Enabled)
					using (SolidBrush brushFore = new SolidBrush(ForeColor))
						e.Graphics.DrawString(Text, Font, brushFore, boundRect, format);
				else
				{
					// The disabled caption is drawn twice, a ControlLightLight copy offset one
					// pixel down and right and a ControlDark copy at the real spot, which gives an
					// embossed look. Rectangle is a struct, so the offsets change only this local
					// copy.
					Point labelLocation = boundRect.Location;
					Rectangle labelBoundRect = new Rectangle(labelLocation.X, boundRect.Location.Y, boundRect.Size.Width, boundRect.Size.Height);
					labelBoundRect.Offset(1, 1);
					e.Graphics.DrawString(Text, Font, SystemBrushes.ControlLightLight, labelBoundRect, format);
					labelBoundRect.Offset(-1, -1);
					e.Graphics.DrawString(Text, Font, SystemBrushes.ControlDark, labelBoundRect, format);
				}
				
				// draw the line on the control
				switch(lineType)
				{
					// A LineType other than these two draws no rule, though the caption has
					// already been drawn.
					case LineType.Line3D:
						Draw3DLineSep(e, startPoint, endPoint);
						break;
					case LineType.LinePlain:
						DrawPlainLineSep(e, startPoint, endPoint);
						break;
				}
			}

			base.OnPaint(e);
		}

		/// <summary>
		/// Drawing helper procedure. This draws a 3D Line, a dark line with a light line below it.
		/// Used in <see cref="System.Windows.Forms.PaintEventArgs"/>.
		/// </summary>
		/// <param name="e"><see cref="System.Windows.Forms.PaintEventArgs"/> object used to draw the control region.</param>
		/// <param name="startPoint">Left-most Line point.</param>
		/// <param name="endPoint">Right-most Line point.</param>
		private void Draw3DLineSep(PaintEventArgs e, Point startPoint, Point endPoint)
		{
			using(Pen penDarkDark = new Pen(SystemColors.ControlDark))
			{
				using(Pen penLightLight = new Pen(SystemColors.ControlLightLight))
				{
					e.Graphics.DrawLine(penDarkDark, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
					// The light line goes one pixel below the dark one, which is why lineTotalSize
					// is 2 for this style.
					e.Graphics.DrawLine(penLightLight, startPoint.X, startPoint.Y + 1, endPoint.X, endPoint.Y + 1);

					// For MiddleCenter the right segment starts at ClientSize.Width - endPoint.X -
					// 1 and runs to the right edge; with a width of 200 and an end point of 75, it
					// spans 124 to 199, the same length as the left segment.
					if(TextAlign == ContentAlignment.MiddleCenter)
					{
						e.Graphics.DrawLine(penDarkDark, ((ClientSize.Width / 2) - endPoint.X + (ClientSize.Width / 2)) - 1, startPoint.Y,
							ClientSize.Width - 1, endPoint.Y);
						e.Graphics.DrawLine(penLightLight, ((ClientSize.Width / 2) - endPoint.X + (ClientSize.Width / 2)) - 1, startPoint.Y + 1,
							ClientSize.Width - 1, endPoint.Y + 1);
					}
				}
			}
		}

		/// <summary>
		/// Drawing helper procedure. This draws a "plain" Line, a line with no 3D effects.
		/// Used in <see cref="PaintEventArgs"/>.
		/// </summary>
		/// <param name="e"><see cref="PaintEventArgs"/> object used to draw the control region.</param>
		/// <param name="startPoint">Left-most Line point.</param>
		/// <param name="endPoint">Right-most Line point.</param>
		private void DrawPlainLineSep(PaintEventArgs e, Point startPoint, Point endPoint)
		{
			using(Pen penCustom = new Pen(lineColor, lineThickness))
			{
				e.Graphics.DrawLine(penCustom, startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);

				// Same mirroring as the 3D helper, drawn with a single pen of lineColor and
				// lineThickness.
				if(TextAlign == ContentAlignment.MiddleCenter)
					e.Graphics.DrawLine(penCustom, ((ClientSize.Width / 2) - endPoint.X + (ClientSize.Width / 2)) - 1, startPoint.Y,
						ClientSize.Width - 1, endPoint.Y);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			Invalidate();
			base.OnResize (e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			Invalidate();
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
				if(components != null)
					components.Dispose();

			// The text brush is disposed separately from components, so it is released even when
			// components is null.
			if(disposing && brushText != null)
				brushText.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
