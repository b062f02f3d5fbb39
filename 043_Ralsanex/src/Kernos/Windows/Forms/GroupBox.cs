/*
 * Draws a framed container whose top border runs through the middle of its caption. OnPaint first
 * strokes the border for the chosen BorderStyle, then paints a BackColor rectangle over the part
 * of the border where the caption goes, and finally draws the caption on top, so the order of
 * these steps decides what stays visible. Changing BorderStyle, TextAlign or ForeColor, resizing,
 * or changing the text each invalidate the control so the next paint uses the new value. brushText
 * is the only drawing object kept between paints; it follows ForeColor and is used only while the
 * control is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// An advanced group box control with more styles
	/// </summary>
	public class GroupBox : ContainerControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Kept in step with ForeColor by the ForeColor setter, and created in the constructor so
		/// it exists before any paint.
		/// </summary>
		private SolidBrush brushText;
		private System.Windows.Forms.BorderStyle borderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		private System.Windows.Forms.HorizontalAlignment textAlign;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					brushText.Dispose();
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Gets or sets which border style this control uses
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
		/// Gets or sets the alignment of the text in this control
		/// </summary>
		public HorizontalAlignment TextAlign
		{
			get { return textAlign; }
			set
			{
				textAlign = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the color of the text in this control
		/// </summary>
		public override Color ForeColor
		{
			// Only the setter is overridden, so reading ForeColor still comes from the base
			// control. The cached brush must be updated here because OnPaint draws enabled text
			// with brushText, not with ForeColor directly.
			set
			{
				base.ForeColor = value;
				brushText.Color = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public GroupBox() : base()
		{
			brushText = new SolidBrush(ForeColor);
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The caption height places the top border at half that height, and Convert.ToInt32
			// rounds to the nearest even integer: a height of 15 gives 7.5 and a y of 8, while 13
			// gives 6.5 and a y of 6.
			SizeF size = e.Graphics.MeasureString(Text, Font);
			using (Pen light = new Pen(SystemColors.WindowFrame))
			{
				using (Pen dark = new Pen(SystemColors.ControlDark))
				{
					using (Pen light3D = new Pen(SystemColors.ControlLight))
					{
						// BorderStyle.None matches neither case, so no frame is drawn but the
						// caption is still painted below.
						switch (borderStyle)
						{
							case BorderStyle.FixedSingle:
								e.Graphics.DrawLine(light, 0, Convert.ToInt32(size.Height/2), Width - 1,
									Convert.ToInt32(size.Height/2));
								e.Graphics.DrawLine(light, Width - 1, Convert.ToInt32(size.Height / 2), Width - 1,
									Height - 1);
								e.Graphics.DrawLine(light, 0, Height - 1, Width - 1, Height - 1);
								e.Graphics.DrawLine(light, 0, Convert.ToInt32(size.Height / 2), 0, Height - 1);
								break;
							case BorderStyle.Fixed3D:
								// Each side is drawn twice, a ControlDark line and a ControlLight
								// line one pixel further right and down, which gives an etched
								// look; the dark lines stop at Width - 2 and Height - 2 to leave
								// room for the light ones.
								e.Graphics.DrawLine(dark, 0, Convert.ToInt32(size.Height / 2), Width - 2,
									Convert.ToInt32(size.Height / 2));
								e.Graphics.DrawLine(light3D, 1, Convert.ToInt32(size.Height / 2) + 1, Width - 1,
									Convert.ToInt32(size.Height / 2) + 1);

								e.Graphics.DrawLine(dark, Width - 2, Convert.ToInt32(size.Height / 2), Width - 2, Height - 2);
								e.Graphics.DrawLine(light3D, Width - 1, Convert.ToInt32(size.Height / 2) + 1, Width - 1,
									Height - 1);

								e.Graphics.DrawLine(dark, 0, Height - 2, Width - 2, Height - 2);
								e.Graphics.DrawLine(light3D, 1, Height - 1, Width - 1, Height - 1);

								e.Graphics.DrawLine(dark, 0, Convert.ToInt32(size.Height / 2), 0, Height - 2);
								e.Graphics.DrawLine(light3D, 1, Convert.ToInt32(size.Height / 2) + 1, 1, Height - 3);
								break;
						}
					}
				}
			}

			// Filling a BackColor rectangle behind the caption hides the stretch of top border
			// that was already drawn there.
			using(Brush brush = new SolidBrush(BackColor))
			{
				Rectangle textRect;

				using(Brush brushDisabled = new SolidBrush(SystemColors.GrayText))
				{
					if(Enabled)
					{
						// Each box starts 2 pixels left of the text and is 3 pixels wider than the
						// measured text; for Right with Width 200 and a text width of 50, the box
						// spans 144 to 197 and the text starts at 146.
						switch (textAlign)
						{
							case HorizontalAlignment.Left:
								// modify the rectangle to account for characters that dip below baseline (eg. 'y')
								textRect = new Rectangle(3, 0, (Int32)size.Width + 3, (Int32)size.Height);
								e.Graphics.FillRectangle(brush, textRect);
								e.Graphics.DrawString(Text, Font, brushText, 5, 0);
							break;
							case HorizontalAlignment.Center:
								textRect = new Rectangle(Width/2 - Convert.ToInt32(size.Width/2) + 3, 0,
									(Int32)size.Width + 3, (Int32)size.Height);
								e.Graphics.FillRectangle(brush, textRect);
								e.Graphics.DrawString(Text, Font, brushText, Width/2 - Convert.ToInt32(size.Width/2) + 5, 0);
								break;
							case HorizontalAlignment.Right:
								textRect = new Rectangle(Width - Convert.ToInt32(size.Width) - 6, 0,
									(Int32)size.Width + 3, (Int32)size.Height);
								e.Graphics.FillRectangle(brush, textRect);
								e.Graphics.DrawString(Text, Font, brushText, Width - Convert.ToInt32(size.Width) - 4, 0);
								break;
						}
					}
					else
					{
						// Same geometry as the enabled branch; only the brush changes to GrayText.
						switch (textAlign)
						{
							case HorizontalAlignment.Left:
								textRect = new Rectangle(3, 0, (Int32)size.Width + 3, (Int32)size.Height);
								e.Graphics.FillRectangle(brush, textRect);
								e.Graphics.DrawString(Text, Font, brushDisabled, 5, 0);
								break;
							case HorizontalAlignment.Center:
								textRect = new Rectangle(Width/2 - Convert.ToInt32(size.Width/2) + 3, 0,
									(Int32)size.Width + 3, (Int32)size.Height);
								e.Graphics.FillRectangle(brush, textRect);
								e.Graphics.DrawString(Text, Font, brushDisabled, Width/2 - Convert.ToInt32(size.Width/2) + 5,
									0);
								break;
							case HorizontalAlignment.Right:
								textRect = new Rectangle(Width - Convert.ToInt32(size.Width) - 6, 0,
									(Int32)size.Width + 3, (Int32)size.Height);
								e.Graphics.FillRectangle(brush, textRect);
								e.Graphics.DrawString(Text, Font, brushDisabled, Width - Convert.ToInt32(size.Width) - 4, 0);
								break;
						}
					}
				}
			}

			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			Invalidate();
			base.OnResize (e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged (e);
		}
	}
}
