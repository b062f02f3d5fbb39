using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows;

namespace Ralsanex.Kernos.Windows.Controls
{
	#region class GraphicsHelper2D
	/// <summary>
	/// Provides convenience methods for filling/drawing rounded rectangles, rounded half rectangles, etc.
	/// </summary>
	/// <remarks>
	/// If any derived control overrides the OnPaint, These methods become handy.
	/// </remarks>
	public sealed class GraphicsHelper2D
	{
		#region fields
		private Graphics m_graphics;
		#endregion
	

		#region ctor
		/// <summary>
		/// Default constructor
		/// </summary>
		public GraphicsHelper2D(Graphics graphics)
		{
			this.Graphics = graphics;
		}
		#endregion
	
		
		#region properties
		/// <summary>
		/// Gets/sets the Graphics to manipulate.
		/// </summary>
		public Graphics Graphics
		{ get{ return m_graphics; } set{ m_graphics = value; } } 
		#endregion
	
		
		#region methods
		#region rounded rectangles
			#region rounded filled rectangles
		/// <summary>
		/// Fills a rectangle(with rounded corners), with the specified brush.
		/// </summary>
		/// <param name="brush" type="System.Drawing.Brush">
		/// <para>
		/// The brush to be used for manipulation.
		/// </para>
		/// </param>
		/// <param name="rc" type="RectangleF">
		/// <para>
		/// The rectangle to fill.
		/// </para>
		/// </param>
		/// <param name="radius" type="int">
		/// <para>
		/// A value specifying the roundness of the corners.
		/// </para>
		/// </param>
		/// <seealso cref ="GetRoundedRect"/>
		public void FillRoundRectangle(Brush brush, RectangleF rc,  int radius)
		{
			FillRoundRectangle(brush, rc.X, rc.Y, rc.Width, rc.Height, (float)radius);
		}
		/// <summary>
		/// Fills a (rounded) rectangle, with the specified brush.
		/// </summary>
		/// <param name="brush" type="System.Drawing.Brush">
		/// <para>
		/// The brush to be used for manipulation.
		/// </para>
		/// </param>
		/// <param name="rc" type="Rectangle">
		/// <para>
		/// The rectangle to fill.
		/// </para>
		/// </param>
		/// <param name="radius" type="int">
		/// <para>
		/// A value specifying the roundness of the corners.
		/// </para>
		/// </param>
		public void FillRoundRectangle(Brush brush,  Rectangle rc,  int radius)
		{
			FillRoundRectangle(brush, rc.X, rc.Y, rc.Width, rc.Height, radius);
		}
		/// <summary>
		/// Fills a rectangle(with rounded corners), with the specified brush.
		/// </summary>
		/// <param name="brush" type="Brush">
		/// <para>
		/// The brush to be used for manipulation.
		/// </para>
		/// </param>
		/// <param name="x" type="int">
		/// <para>
		/// Specifies the X value of the rectangle.
		/// </para>
		/// </param>
		/// <param name="y" type="int">
		/// <para>
		/// Specifies the Y value of the rectangle.
		/// </para>
		/// </param>
		/// <param name="width" type="int">
		/// <para>
		/// Specifies the width of the rectangle to fill.
		/// </para>
		/// </param>
		/// <param name="height" type="int">
		/// <para>
		/// Specifies the height of the rectangle to fill.
		/// </para>
		/// </param>
		/// <param name="radius" type="int">
		/// <para>
		/// A value specifying the roundness of the corners.
		/// </para>
		/// </param>
		/// <seealso cref ="GetRoundedRect"/>
		public void FillRoundRectangle(Brush brush, int x, int y, int width, int height, int radius)
		{
			FillRoundRectangle(brush, Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(width), Convert.ToSingle(height), Convert.ToSingle(radius));
		}
		/// <summary>
		/// Fills a rectangle(with rounded corners), with the specified brush.
		/// </summary>
		/// <seealso cref ="GetRoundedRect"/>
		public void FillRoundRectangle(Brush brush, float x, float y, float width, float height, float radius)
		{
			RectangleF baseRect = new RectangleF(x, y, width, height);
			using (GraphicsPath path = GetRoundedRect(baseRect, radius))
				Graphics.FillPath(brush, path);
		}

		public void DrawAndFillHalfRoundRectangle(Pen p, Brush fillBrush, Rectangle rc, int radius, RoundedEdgePosition roundedEdgePosition) 
		{
			DrawAndFillHalfRoundRectangle(fillBrush, p, rc.X, rc.Y, rc.Width, rc.Height, radius, roundedEdgePosition);
		}

		public void DrawAndFillHalfRoundRectangle(Brush brush, Pen pen, int x, int y, int width, int height, int radius, RoundedEdgePosition roundedEdgePosition) 
		{
			// Width and height are reduced by one so a one-pixel pen drawn on the right and bottom
			// edges stays inside the given bounds.
			Rectangle baseRect = new Rectangle(x, y, width - 1, height - 1);
			// Despite its name, diameter holds the radius here; the arc boxes are diameter*2 wide,
			// so a radius of 6 gives 12x12 arcs.
			int diameter = radius;

			GraphicsPath p = new GraphicsPath();
			if(roundedEdgePosition == RoundedEdgePosition.Top) 
			{
				
				//begin arc
				p.AddArc(baseRect.X,//x star
					baseRect.Y,//Y start
					diameter * 2,//widh
					diameter * 2,//height
					180,//angle start
					90);//end angle
				p.AddLine(baseRect.X + radius, baseRect.Y, baseRect.Right - diameter*2, baseRect.Y);
				//end arc
				p.AddArc(baseRect.X + baseRect.Width - diameter * 2,
					baseRect.Y,
					diameter * 2,
					diameter * 2,
					270, 90);
				p.AddLine(baseRect.Right, baseRect.Y + diameter * 2, baseRect.Right, baseRect.Y + baseRect.Height - radius);

				p.AddLine(baseRect.Right, baseRect.Bottom, baseRect.X, baseRect.Bottom);
				p.AddLine(baseRect.X, baseRect.Bottom, baseRect.X, baseRect.Y + radius);
				p.CloseFigure();

			}
			else if(roundedEdgePosition == RoundedEdgePosition.Bottom) 
			{
				p.AddLine(baseRect.X, baseRect.Y, baseRect.Right, baseRect.Y);
				p.AddLine(baseRect.Right, baseRect.Y, baseRect.Right, baseRect.Y + baseRect.Height - radius);

				//begin arc
				p.AddArc(baseRect.X + baseRect.Width- diameter * 2,
					baseRect.Y + baseRect.Height - diameter * 2, 
					diameter * 2,//width
					diameter * 2,//height
					0,//angle start
					90);//end
				//end arc
				p.AddLine(baseRect.Right - diameter * 2, baseRect.Bottom, baseRect.X + diameter * 2, baseRect.Bottom);
				//begin arc
				p.AddArc(baseRect.X, 
					baseRect.Bottom - diameter * 2, 
					diameter * 2,//width
					diameter * 2,//height
					90, 
					90);//end
				p.AddLine(baseRect.X, baseRect.Bottom - diameter * 2, baseRect.X, baseRect.Y + radius);
				//end arc

				p.CloseFigure();

			}

			// Anti-aliasing is switched on only for this fill and outline and then set to Default,
			// not to whatever mode the caller had before.
			Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			Graphics.FillPath(brush, p);
			Graphics.DrawPath(pen, p);
			Graphics.SmoothingMode = SmoothingMode.Default;
			p.Dispose();
		
		}
			#endregion

			#region roundDecorators
				#region rounded filled rectangles
		public void FillHalfRoundRectangle(Brush brush, Rectangle rc,  int radius, RoundedEdgePosition roundedEdgePosition)
		{
			FillHalfRoundRectangle(brush, rc.X, rc.Y, rc.Width, rc.Height, radius, roundedEdgePosition);
		}
		public void FillHalfRoundRectangle(Brush brush, int x, int y, int width, int height, int radius, RoundedEdgePosition roundedEdgePosition)
		{
			FillHalfRoundRectangle(brush, Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(width), Convert.ToSingle(height), Convert.ToSingle(radius), roundedEdgePosition);
		}
		public void FillHalfRoundRectangle(Brush brush, RectangleF rc,  int radius, RoundedEdgePosition roundedEdgePosition)
		{
			FillHalfRoundRectangle(brush, rc.X, rc.Y, rc.Width, rc.Height, (float)radius, roundedEdgePosition);
		}
		public void FillHalfRoundRectangle(Brush brush, float x, float y, float width, float height, float radius, RoundedEdgePosition roundedEdgePosition)
	{
		RectangleF baseRect = new RectangleF(x, y, width, height);
		using (GraphicsPath path = GetHalfRoundRect(baseRect, radius, roundedEdgePosition))
			Graphics.FillPath(brush, path);
	}

	#endregion

	#region draw
		#region rounded rectangles
		public void DrawRoundRectangle(Pen pen, Rectangle rc, int radius)
		{
			DrawRoundRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height, radius);
		}
		public void DrawRoundRectangle(Pen pen, int x, int y, int width, int height, int radius)
		{
			DrawRoundRectangle(pen, Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(width), Convert.ToSingle(height), Convert.ToSingle(radius));
		}
		public void DrawRoundRectangle(Pen pen, RectangleF rc, int radius)
		{
			DrawRoundRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height, (float)radius);
		}
		public void DrawRoundRectangle(Pen pen, float x, float y, float width, float height, float radius)
	{
		RectangleF baseRect = new RectangleF(x, y, width, height);
		using (GraphicsPath path = GetRoundedRect(baseRect, radius))
			Graphics.DrawPath(pen, path);
	}
		#endregion

		#region roundDecorators
		public void DrawHalfRoundRectangle(Pen pen, Rectangle rc,  int radius, RoundedEdgePosition roundedEdgePosition)
		{
			DrawHalfRoundRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height, radius, roundedEdgePosition);
		}
		public void DrawHalfRoundRectangle(Pen pen, int x, int y, int width, int height, int radius, RoundedEdgePosition roundedEdgePosition)
		{
			DrawHalfRoundRectangle(pen, Convert.ToSingle(x), Convert.ToSingle(y), Convert.ToSingle(width), Convert.ToSingle(height), Convert.ToSingle(radius), roundedEdgePosition);
		}
		public void DrawHalfRoundRectangle(Pen pen, RectangleF rc,  int radius, RoundedEdgePosition roundedEdgePosition)
			{
			DrawHalfRoundRectangle(pen, rc.X, rc.Y, rc.Width, rc.Height, (float)radius, roundedEdgePosition);
			}
		public void DrawHalfRoundRectangle(Pen pen, float x, float y, float width, float height, float radius, RoundedEdgePosition roundedEdgePosition)
	{
		RectangleF baseRect = new RectangleF(x, y, width, height);
		using (GraphicsPath path = GetHalfRoundRect(baseRect, radius, roundedEdgePosition))
			Graphics.DrawPath(pen, path);
	}
	#endregion

	#endregion
	#region get graphicspath
	/// <summary>
	/// Builds a path for a rectangle with all corners rounded.
	/// </summary>
	/// <param name="baseRect">The rectangle to outline.</param>
	/// <param name="radius">The radius of the corners.</param>
	public GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
	{
		// A zero or negative radius gives a plain rectangle path; GDI+ arcs with a zero-sized
		// bounding box are avoided this way.
		if (radius <= 0.0F)
		{
			GraphicsPath mPath = new GraphicsPath();
			mPath.AddRectangle(baseRect);
			mPath.CloseFigure();
			return mPath;
		}
		// A radius of at least half the shorter side would make the corner arcs overlap, so the
		// shape becomes a capsule instead. For a 40x20 rectangle any radius of 10 or more gives a
		// capsule.
		if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
			return GetCapsule(baseRect);
		// Each corner arc is drawn in a square of side 2*radius; radius 5 gives a 10x10 arc box
		// placed at each corner.
		float diameter = radius * 2.0F;
		SizeF sizeF = new SizeF(diameter, diameter);
		RectangleF arc = new RectangleF(baseRect.Location, sizeF);
		GraphicsPath path = new GraphicsPath();
		// Arcs are added clockwise from the top-left; GraphicsPath joins consecutive figures with
		// straight lines, so the straight edges come for free.
		path.AddArc(arc, 180, 90);
		arc.X = baseRect.Right - diameter;
		path.AddArc(arc, 270, 90);
		arc.X = baseRect.Right - diameter;
		arc.Y = baseRect.Bottom - diameter;
		path.AddArc(arc, 0, 90);
		arc.X = baseRect.Left;
		path.AddArc(arc, 90, 90);
		path.CloseFigure();
		return path;
	}
	public GraphicsPath GetHalfRoundRect(RectangleF baseRect, float radius, RoundedEdgePosition roundedEdgePosition)
	{
		if (radius <= 0.0F)
		{
			GraphicsPath mPath = new GraphicsPath();
			mPath.AddRectangle(baseRect);
			mPath.CloseFigure();
			return mPath;
		}
		// Only the corners named by roundedEdgePosition get an arc; the other corners come from
		// the straight lines added after the arcs and from CloseFigure.
		float diameter = radius * 2.0F;
		SizeF sizeF = new SizeF(diameter, diameter);
		GraphicsPath path = new GraphicsPath();
		if(roundedEdgePosition == RoundedEdgePosition.Top) 
		{
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			path.AddArc(arc, 180, 90);
			arc.X = baseRect.Right - diameter;
			path.AddArc(arc, 270, 90);
			// Line end points are truncated to whole pixels, so fractional rectangles can leave
			// the straight edges up to a pixel off the arcs.
			path.AddLine(new Point((int)baseRect.Right, (int)baseRect.Bottom),
				new Point((int)baseRect.X, (int)baseRect.Bottom));
		}
		else if(roundedEdgePosition == RoundedEdgePosition.Bottom) 
		{
			// The arc location set here is overwritten at once by the next two lines; only the
			// size matters.
			RectangleF arc = new RectangleF(new Point((int)baseRect.Right, (int)baseRect.Bottom), sizeF);
			arc.X = baseRect.Right - diameter;
			arc.Y = baseRect.Bottom - diameter;
			path.AddArc(arc, 0, 90);
			arc.X = baseRect.Left;
			path.AddArc(arc, 90, 90);
			path.AddLine(new Point((int)baseRect.X, (int)baseRect.Y), //from
				new Point((int)baseRect.Right, (int)baseRect.Y));//to
		}
		else if(roundedEdgePosition == RoundedEdgePosition.Left) 
		{
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			arc.X = baseRect.X;
			arc.Y = baseRect.Bottom - diameter;
			path.AddArc(arc, 90, 90);
			arc = new RectangleF(baseRect.Location, sizeF);
			path.AddArc(arc, 180, 90);
			path.AddLine(new Point((int)baseRect.Right, (int)baseRect.Y),//from
				new Point((int)baseRect.Right, (int)baseRect.Bottom));//to

		}
		else if(roundedEdgePosition == RoundedEdgePosition.Right) 
		{
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			arc.X = baseRect.Right - diameter;
			path.AddArc(arc, 270, 90);
			arc.X = baseRect.Right - diameter;
			arc.Y = baseRect.Bottom - diameter;
			path.AddArc(arc, 0, 90);
			path.AddLine(new Point((int)baseRect.X, (int)baseRect.Bottom),//from
				new Point((int)baseRect.X, (int)baseRect.Top)//to
				);
		}
		else if(roundedEdgePosition == RoundedEdgePosition.TopLeft) 
		{
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			path.AddArc(arc, 180, 90);
			path.AddLine(new Point((int)baseRect.Right, (int)baseRect.Top), //from
				new Point((int)baseRect.Right, (int)baseRect.Bottom)//to
				);
			path.AddLine(new Point((int)baseRect.Right, (int)baseRect.Bottom), //from
				new Point((int)baseRect.Left, (int)baseRect.Bottom)//to
				);
		}
		else if(roundedEdgePosition == RoundedEdgePosition.TopRight) 
		{
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			arc.X = baseRect.Right - diameter;
			path.AddArc(arc, 270, 90);
			path.AddLine(new Point((int)baseRect.Right, (int)baseRect.Bottom),//from
				new Point((int)baseRect.Left, (int)baseRect.Bottom)//to
				);
			path.AddLine(new Point((int)baseRect.Left, (int)baseRect.Bottom ), //from 
				new Point((int)baseRect.Left, (int)baseRect.Top)//to 
				);
		}	
		else if(roundedEdgePosition == RoundedEdgePosition.BottomLeft) 
		{
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			arc.X = baseRect.Left;
			arc.Y = baseRect.Bottom - diameter;
			path.AddArc(arc, 90, 90);
			path.AddLine(new Point((int)baseRect.Left, (int)baseRect.Top), 
				new Point((int)baseRect.Right, (int)baseRect.Top)
				);
			path.AddLine(new Point((int)baseRect.Right, (int)baseRect.Top ), 
				new Point((int)baseRect.Right, (int)baseRect.Bottom));
		}
		else if(roundedEdgePosition == RoundedEdgePosition.BottomRight) 
		{
			RectangleF arc = new RectangleF(baseRect.Location, sizeF);
			arc.X = baseRect.Right - diameter;
			arc.Y = baseRect.Bottom - diameter;
			path.AddArc(arc, 0, 90);

			path.AddLine(new Point((int)baseRect.Left, (int)baseRect.Bottom), 
				new Point((int)baseRect.Left, (int)baseRect.Top)
				);
			path.AddLine(new Point((int)baseRect.Left, (int)baseRect.Top), 
				new Point((int)baseRect.Right, (int)baseRect.Top)
				);
		}
		else if(roundedEdgePosition == RoundedEdgePosition.None) 
		{
			// None still yields a closed rectangle; any value not handled above returns an empty
			// closed path.
			path.AddRectangle(baseRect);
		}
		path.CloseFigure();
		
		return path;
	}
		#endregion

	#endregion

	#region static methods
		#region lighten, darken
	public static Color DarkenColor(Color colorIn, int percent)
	{
		// Percent must be 0 to 100; other values throw before any channel is touched.
		if (percent < 0 || percent > 100)
		{
			throw new ArgumentOutOfRangeException("percent");
		}
		int alpha = colorIn.A;
		// Each channel loses the given share of itself: R=200 at 25% becomes 200-50=150. Alpha is
		// kept unchanged.
		int red = colorIn.R - (int)((colorIn.R / 100.0f) * percent);
		int green = colorIn.G - (int)((colorIn.G / 100.0f) * percent);
		int blue = colorIn.B - (int)((colorIn.B / 100.0f) * percent);
		return Color.FromArgb(alpha, red, green, blue);
	}
	public static Color LightenColor(Color colorIn, int percent)
	{
		if (percent < 0 || percent > 100)
		{
			throw new ArgumentOutOfRangeException("percent");
		}
		int alpha = colorIn.A;
		// Each channel moves the given share toward 255: R=55 at 50% becomes 55+100=155. 100%
		// gives white with the original alpha.
		int red = colorIn.R + (int)(((255 - colorIn.R) / 100.0f) * percent);
		int green = colorIn.G + (int)(((255 - colorIn.G) / 100.0f) * percent);
		int blue = colorIn.B + (int)(((255 - colorIn.B) / 100.0f) * percent);
		return Color.FromArgb(alpha, red, green, blue);
	}
		#endregion

	#region build corners
	/// <summary>
	/// Builds a path for a rectangle with the selected corners rounded.
	/// </summary>
	/// <param name="r">Rectangle surface dimensions and location.</param>
	/// <param name="radius">This determines the smoothness of the corner.</param>
	/// <param name="corners">Which corner to round?</param>
	public static GraphicsPath GetRoundRectangle(Rectangle r, int radius, Corners corners)
	{
		// Shrinking by one keeps a one-pixel outline inside the control's bounds.
		r.Width -= 1;
		r.Height -= 1;

		// Here radius is the arc box size, not half of it, and is clamped to the shrunk width and
		// height so an arc never exceeds the rectangle.
		if (radius > r.Width)
		{
			radius = r.Width;
		}

		if (radius > r.Height)
		{
			radius = r.Height;
		}

		GraphicsPath gp = new GraphicsPath();

		// With radius zero or less the whole rectangle is added and returned at once.
		if (radius <= 0)
		{
			gp.AddRectangle(r);
			return gp;
		}
		else if ((corners & Corners.TopLeft) == Corners.TopLeft)
		{
			gp.AddArc(r.Left, r.Top, radius, radius, 180, 90);
		}
		else
		{
			// Square corners are added as zero-length lines so the path still visits that corner
			// and the next segment joins to it.
			gp.AddLine(r.Left, r.Top, r.Left, r.Top);
		}

		if ((corners & Corners.TopRight) == Corners.TopRight)
		{
			gp.AddArc(r.Right - radius, r.Top, radius, radius, 270, 90);
		}
		else
		{
			gp.AddLine(r.Right, r.Top, r.Right, r.Top);
		}

		if ((corners & Corners.BottomRight) == Corners.BottomRight)
		{
			gp.AddArc(r.Right - radius, r.Bottom - radius, radius, radius, 0, 90);
		}
		else
		{
			gp.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
		}

		if ((corners & Corners.BottomLeft) == Corners.BottomLeft)
		{
			gp.AddArc(r.Left, r.Bottom - radius, radius, radius, 90, 90);
		}
		else
		{
			gp.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
		}

		gp.CloseFigure();

		return gp;
	}
	private GraphicsPath GetCapsule(RectangleF baseRect)
	{
		float diameter;
		RectangleF arc;
		GraphicsPath path = new GraphicsPath();
		try
		{
			// The shorter side becomes the diameter of the two half-circle end caps; a 60x20
			// rectangle gets 20x20 caps at each end.
			if (baseRect.Width > baseRect.Height)
			{
				// Horizontal
				diameter = baseRect.Height;
				SizeF sizeF = new SizeF(diameter, diameter);
				arc = new RectangleF(baseRect.Location, sizeF);
				path.AddArc(arc, 90, 180);
				arc.X = baseRect.Right - diameter;
				path.AddArc(arc, 270, 180);
			}
			else if (baseRect.Width < baseRect.Height)
			{
				// Vertical
				diameter = baseRect.Width;
				SizeF sizeF = new SizeF(diameter, diameter);
				arc = new RectangleF(baseRect.Location, sizeF);
				path.AddArc(arc, 180, 180);
				arc.Y = baseRect.Bottom - diameter;
				path.AddArc(arc, 0, 180);
			}
			else // Circle
				path.AddEllipse(baseRect);
		}
		catch (Exception)
		{
			path.AddEllipse(baseRect);
		}
		finally
		{
			path.CloseFigure();
		}
		return path;
	}
	#endregion

	#endregion
	#endregion
	#endregion
	}
	#endregion
}
