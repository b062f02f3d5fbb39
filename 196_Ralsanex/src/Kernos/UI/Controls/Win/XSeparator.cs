/*
 * A label that draws a horizontal separator line beside, above or below its text, with TextAlign
 * choosing the layout. DrawSeparator measures the text and picks a text rectangle and the line's
 * start and end points from the alignment. It draws the text first, then passes those points to
 * Draw3DLineSep or DrawPlainLineSep according to LineType. For MiddleCenter, both of those methods
 * add a second segment that mirrors the first on the right of the text. Property setters
 * invalidate, so the next paint recomputes everything from the current size and font.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	public class XSeparator : System.Windows.Forms.Label
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//Type of line to draw
		private XLineType	m_lineType				= XLineType.Line3D;

		//thickness of line to draw (only when line type is set to linePlain)
		private int			m_lineThickness			= 1;

		//color of line to draw
		private System.Drawing.Color m_LineColor	= SystemColors.ControlDarkDark;

		public XSeparator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//control styles
			SetStyle(ControlStyles.UserPaint, true);
			// UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, and ResizeRedraw
			// reruns the layout whenever the control is resized.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);

			// MiddleLeft matches the DefaultValue on TextAlign, so the designer treats this
			// starting alignment as the default.
			base.TextAlign  = ContentAlignment.MiddleLeft;
		}

		#region "Base class overrides"
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Control events
		/// <summary>
		/// Ovveridden on paint method
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// base.OnPaint is not called, so the Label's own text drawing is replaced entirely by
			// DrawSeparator.
			DrawSeparator(pe);
		}

		#endregion
		#endregion
		#region "Properties"
		[
		DefaultValue(ContentAlignment.MiddleLeft),
		Description("Gets or sets the alignment of text in the separator.")
		]
		public override System.Drawing.ContentAlignment TextAlign
		{
			get { return base.TextAlign; }
			set
			{
				// Invalidate makes DrawSeparator redo the layout for the new alignment.
				base.TextAlign = value;
				Invalidate();
			}
		}
		#endregion

		#region "Implementation"
		private void DrawSeparator( PaintEventArgs pe )
		{
			// Get the size of the string in the current text and font
			SizeF stringSize		= pe.Graphics.MeasureString(Text, Font, (SizeF)ClientSize);
			Rectangle textRectangle = new Rectangle(0,0,0,0);
			StringFormat sf = new StringFormat();
			Point startPoint = new Point(0, 0);
			Point endPoint	= new Point(ClientSize.Width - 1, 0);

			// Line3D always uses 2, the height of its dark-plus-light pair of one-pixel lines,
			// while LinePlain uses the configured thickness.
			int lineWidth = 2;

			if (m_lineType == XLineType.LinePlain)
			{
				lineWidth = m_lineThickness;
			}

			// Every case gives the text the full width; only the row and the line points differ.
			// Top cases put the line below the text: text 13 pixels high with lineWidth 2 puts the
			// line at y = 13 + 1 + 2 = 16.
			switch ( TextAlign )
			{
				case ContentAlignment.TopLeft:
					textRectangle			= new Rectangle(0, 0, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Near;

					startPoint				= new Point(0, (int)stringSize.Height + lineWidth/2 + 2);
					endPoint				= new Point(ClientSize.Width - 1, (int)stringSize.Height + lineWidth/2 + 2);
					break;
				case ContentAlignment.TopCenter:
					textRectangle			= new Rectangle(0, 0, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Center;

					startPoint				= new Point(0, (int)stringSize.Height + lineWidth/2 + 2);
					endPoint				= new Point(ClientSize.Width - 1, (int)stringSize.Height + lineWidth/2 + 2);
					break;
				case ContentAlignment.TopRight:
					textRectangle			= new Rectangle(0, 0, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Far;

					startPoint				= new Point(0, (int)stringSize.Height + lineWidth/2 + 2);
					endPoint				= new Point(ClientSize.Width - 1, (int)stringSize.Height + lineWidth/2 + 2);
					break;
				// Middle cases put the text and the line on one row at half the text height; here
				// the line starts 5 pixels past the text's measured width.
				case ContentAlignment.MiddleLeft:
					textRectangle			= new Rectangle(0, 0, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Near;

					startPoint				= new Point((int)stringSize.Width + 5, (int)stringSize.Height / 2);
					endPoint				= new Point(ClientSize.Width - 1, (int)stringSize.Height / 2);
					break;
				// With a width of 200 and text 40 wide, endPoint.X = 100 - 20 - 5 = 75 ends the
				// left segment; the draw methods then add a right segment from 100 - 75 + 100 - 1
				// = 124 to 199.
				case ContentAlignment.MiddleCenter:
					textRectangle			= new Rectangle(0, 0, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Center;

					startPoint				= new Point(0, (int)stringSize.Height / 2);
					endPoint				= new Point(ClientSize.Width / 2 - (int)stringSize.Width / 2 - 5, (int)stringSize.Height / 2);
					break;
				case ContentAlignment.MiddleRight:
					textRectangle			= new Rectangle(0, 0, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Far;

					startPoint				= new Point(0, (int)stringSize.Height / 2);
					// The line runs from the left edge to 5 pixels short of the right-aligned
					// text.
					endPoint				= new Point(ClientSize.Width - (int)stringSize.Width - 5, (int)stringSize.Height / 2);
					break;
				// Bottom cases put the line at the top, centred on y = lineWidth/2, and move the
				// text down by lineWidth + 2 so it sits below the line.
				case ContentAlignment.BottomLeft:
					textRectangle			= new Rectangle(0, lineWidth + 2, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Near;

					startPoint				= new Point(0, lineWidth/2);
					endPoint				= new Point(ClientSize.Width - 1 , lineWidth/2);
					break;
				case ContentAlignment.BottomCenter:
					textRectangle			= new Rectangle(0, lineWidth + 2, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Center;

					startPoint				= new Point(0, lineWidth/2);
					endPoint				= new Point(ClientSize.Width - 1 , lineWidth/2);
					break;
				case ContentAlignment.BottomRight:
					textRectangle			= new Rectangle(0, lineWidth + 2, ClientSize.Width, (int)stringSize.Height);
					sf.LineAlignment		= StringAlignment.Center;
					sf.Alignment			= StringAlignment.Far;

					startPoint				= new Point(0, lineWidth/2);
					endPoint				= new Point(ClientSize.Width - 1, lineWidth/2);
					break;
			}

			//draw string first
			if (Enabled)
			{
				using (SolidBrush textBrush = new SolidBrush(ForeColor))
				{
					pe.Graphics.DrawString(Text, Font, textBrush, textRectangle, sf);
				}
			}
			else
			{
				// Disabled text is drawn twice for an embossed look: a ControlLightLight copy
				// offset one pixel down and right, then a ControlDark copy at the original place
				// on top.
				Rectangle	disabledTextRectangle = new Rectangle(textRectangle.Location, textRectangle.Size);
				//draw light shadow
				disabledTextRectangle.Offset(1,1);
				pe.Graphics.DrawString(Text, Font, SystemBrushes.ControlLightLight, disabledTextRectangle, sf);

				//draw dark text
				disabledTextRectangle.Offset(-1,-1);
				pe.Graphics.DrawString(Text, Font, SystemBrushes.ControlDark, disabledTextRectangle, sf);
			}

			// Text is drawn before the line; a LineType other than Line3D or LinePlain draws the
			// text only.
			switch(m_lineType)
			{
				case XLineType.Line3D:
					Draw3DLineSep(pe, startPoint, endPoint, textRectangle);
					break;
				case XLineType.LinePlain:
					DrawPlainLineSep(pe, startPoint, endPoint, textRectangle);
					break;
			}
			
			sf.Dispose();
		}

		private void Draw3DLineSep(PaintEventArgs pe, Point startPoint, Point endPoint, Rectangle textRect )
		{
			//single line
			pe.Graphics.DrawLine(SystemPens.ControlDark, startPoint, endPoint); 
			// This light line one pixel below the dark one gives the etched look, which is why
			// lineWidth is 2 for this type.
			pe.Graphics.DrawLine(SystemPens.ControlLightLight, startPoint.X, startPoint.Y + 1, endPoint.X, endPoint.Y + 1);	

			//double line
			if (this.TextAlign == ContentAlignment.MiddleCenter)
			{
				// The right segment starts as far right of the centre as endPoint.X is left of it,
				// minus one, so the gap is mirrored around the centred text.
				pe.Graphics.DrawLine(SystemPens.ControlDark, 
									ClientSize.Width / 2 - endPoint.X + ( ClientSize.Width / 2 ) - 1,
										startPoint.Y, ClientSize.Width - 1, endPoint.Y); 
				pe.Graphics.DrawLine(SystemPens.ControlLightLight, 
									ClientSize.Width / 2 - endPoint.X + (ClientSize.Width / 2 ) - 1,
											startPoint.Y + 1, ClientSize.Width - 1, endPoint.Y + 1);	
			}
		}

		/// <summary>
		/// Draws with a pen of m_LineColor and m_lineThickness, created on each paint and disposed
		/// at the end.
		/// </summary>
		private void DrawPlainLineSep(PaintEventArgs pe, Point startPoint, Point endPoint, Rectangle textRect )
		{
			//create pen
			Pen myPen = new Pen(m_LineColor, (float)m_lineThickness);

			//single line
			pe.Graphics.DrawLine(myPen, startPoint, endPoint); 

			//double line
			if (this.TextAlign == ContentAlignment.MiddleCenter)
			{
				pe.Graphics.DrawLine(myPen, ClientSize.Width / 2 - endPoint.X + (ClientSize.Width / 2 ) - 1, 
											startPoint.Y, ClientSize.Width - 1, endPoint.Y); 
			}

			//clean up
			myPen.Dispose();
		}
		#endregion

		#region "Class vars"

		[
		Description( "Gets or sets the line type for the separator." ),
		DefaultValue( XLineType.Line3D )
		]
		public XLineType LineType
		{
			get{ return this.m_lineType; }
			set
			{
				if ( m_lineType != value )
				{
					m_lineType	= value;
					Invalidate();
				}
			}
		}

		[
		DefaultValue(1),
		Description("Gets or sets the thickness of the line when the LineType property is set to LinePlain.")
		]
		public int PlainLineThickness
		{
			get{ return m_lineThickness; }
			set
			{
				// Only LinePlain draws with this thickness, so under Line3D a change is stored
				// without a repaint.
				if (value != m_lineThickness)
				{
					m_lineThickness = value;

					if (m_lineType == XLineType.LinePlain)
					{
						Invalidate();
					}
				}
			}
		}

		[
		Description( "Gets or sets the color of the line if the LineType property is set to LinePlain." )
		]
		public System.Drawing.Color PlainLineColor
		{
			get{ return this.m_LineColor; }
			set
			{
				// As with the thickness, the colour only shows under LinePlain, so a repaint is
				// requested only then.
				if ( m_LineColor != value )
				{
					m_LineColor	= value;

					if (m_lineType == XLineType.LinePlain)
					{
						Invalidate();
					}
				}
			}
		}
		#endregion
	}
}
