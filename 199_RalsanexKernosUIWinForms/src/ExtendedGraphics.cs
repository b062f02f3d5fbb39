using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms {
	/// <summary>
	/// Provides higher-level functions on top of the default <see cref="System.Drawing.Graphics"/> class.
	/// </summary>
	public sealed class ExtendedGraphics {
		/// <summary>
		/// Initializes a new instance of the <see cref="Ralsanex.Kernos.UI.WinForms.ExtendedGraphics"/> class.
		/// </summary>
		/// <param name="graphics">The graphics with which we are tasked with modifying.</param>
		public ExtendedGraphics(Graphics graphics) {
			// The surface is neither checked nor disposed here. A null value fails only when a
			// draw or fill method uses it.
			this.Graphics = graphics;
		}
		/// <summary>
		/// Gets or sets the graphics the object should be using when drawing and filling.
		/// </summary>
		/// <value>The graphics with which we should operate on.</value>
		public Graphics Graphics {
			get { return this.graphics; }
			set { this.graphics = value; }
		}

		#region Private Variables
		private Graphics graphics;
		#endregion

		#region FillHalfRoundRectangle
		/// <summary>
		/// Fills a section of the current drawing area with another brush.
		/// </summary>
		/// <param name="brush">The brush to use when filling shape.</param>
		/// <param name="pen">The outline color of the filled in area.</param>
		/// <param name="x">The x-origin of the outline/fill rectangle.</param>
		/// <param name="y">The y-origin of the outline/fill rectangle.</param>
		/// <param name="width">The width of the outline/fill.</param>
		/// <param name="height">The height of the outline/fill rectangle.</param>
		/// <param name="radius">The radius of the non-squared off edges.</param>
		/// <param name="anchor">The side that the radius should be displayed on. If anchor is not top or bottom, nothing is drawn.</param>
		public void DrawFillHalfRoundedRect(Brush brush, Pen pen, int x, int y, int width, int height, int radius, AnchorStyles anchor) {
			// Width and height are reduced by one so the outline at Right and Bottom falls on the
			// last pixel of the requested area. For x 0 and width 10, Right is 9.
			Rectangle rect = new Rectangle(x, y, width - 1, height - 1);
			GraphicsPath roundedRect = new GraphicsPath();
			// Only exactly Top or Bottom builds a figure. Any other value, including combined
			// flags such as Top | Left, leaves the path empty, and nothing is filled or outlined.
			switch(anchor) {
				case AnchorStyles.Top:
					rect = DrawRectangleAnchorTop(rect, radius, roundedRect);
					break;
				case AnchorStyles.Bottom:
					rect = DrawRectangleAnchorBottom(rect, radius, roundedRect);
					break;
			}
			this.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			this.Graphics.FillPath(brush, roundedRect);
			this.Graphics.DrawPath(pen, roundedRect);
			roundedRect.Dispose();
			// Resets to Default, not to the mode the surface had before the call.
			this.Graphics.SmoothingMode = SmoothingMode.Default;
		}

		/// <summary>
		/// Helps create a rounded rectangle using the bottom side as the moot point.
		/// </summary>
		/// <returns>The calculated rectangle to draw.</returns>
		/// <param name="rect">Initial rect sample.</param>
		/// <param name="cornerRadius">Radius of the corners to un-rope.</param>
		/// <param name="roundedRect">Starting path to be used when drawing the rectangle.</param>
		private static Rectangle DrawRectangleAnchorBottom(Rectangle rect, int cornerRadius, GraphicsPath roundedRect) {
			// Goes clockwise from the square top-left corner: top edge, right side, bottom-right
			// arc, bottom edge, bottom-left arc, left side.
			roundedRect.AddLine(rect.X, rect.Y, rect.Right, rect.Y);
			roundedRect.AddLine(rect.Right, rect.Y, rect.Right, rect.Y + rect.Height - cornerRadius);
			roundedRect.AddArc(rect.X + rect.Width - (cornerRadius * 2), rect.Y + rect.Height - (cornerRadius * 2), (cornerRadius * 2), (cornerRadius * 2), 0, 90);
			// This line and the neighbouring arcs do not meet exactly. The path connects the gaps
			// with straight segments, so the outline stays closed.
			roundedRect.AddLine(rect.Right - (cornerRadius * 2), rect.Bottom, rect.X + (cornerRadius * 2), rect.Bottom);
			roundedRect.AddArc(rect.X, rect.Bottom - (cornerRadius * 2), (cornerRadius * 2), (cornerRadius * 2), 90, 90);
			roundedRect.AddLine(rect.X, rect.Bottom - (cornerRadius * 2), rect.X, rect.Y + cornerRadius);
			roundedRect.CloseFigure();
			// END Draw
			return rect;
		}

		/// <summary>
		/// Helps create a rounded rectangle using the top side as the moot point.
		/// </summary>
		/// <returns>The calculated rectangle to draw.</returns>
		/// <param name="rect">Initial rect sample.</param>
		/// <param name="cornerRadius">Radius of the corners to un-rope.</param>
		/// <param name="roundedRect">Starting path to be used when drawing the rectangle.</param>
		private static Rectangle DrawRectangleAnchorTop(Rectangle rect, int cornerRadius, GraphicsPath roundedRect) {
			// Goes clockwise from the top-left corner: top-left arc, top edge, top-right arc,
			// right side, square bottom, left side.
			roundedRect.AddArc(rect.X, rect.Y, (cornerRadius * 2), (cornerRadius * 2), 180, 90);
			roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - (cornerRadius * 2), rect.Y);
			roundedRect.AddArc(rect.X + rect.Width - (cornerRadius * 2), rect.Y, (cornerRadius * 2), (cornerRadius * 2), 270, 90);
			roundedRect.AddLine(rect.Right, rect.Y + (cornerRadius * 2), rect.Right, rect.Y + rect.Height - cornerRadius);
			roundedRect.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom);
			roundedRect.AddLine(rect.X, rect.Bottom, rect.X, rect.Y + cornerRadius);
			roundedRect.CloseFigure();
			return rect;
		}

		/// <summary>
		/// Fills a section of the current drawing area with another brush.
		/// </summary>
		/// <param name="brush">The brush to use when filling shape.</param>
		/// <param name="x">The x-origin of the outline/fill rectangle.</param>
		/// <param name="y">The y-origin of the outline/fill rectangle.</param>
		/// <param name="width">The width of the outline/fill.</param>
		/// <param name="height">The height of the outline/fill rectangle.</param>
		/// <param name="radius">The radius of the non-squared off edges.</param>
		/// <param name="anchor">The side that the radius should be displayed on. If anchor is not top, bottom or left, use right as default.</param>
		public void FillHalfRoundRectangle(Brush brush, int x, int y, int width, int height, int radius, AnchorStyles anchor) {
			// The integer overload converts to float so that both overloads share the float path
			// building.
			float floatRadius = Convert.ToSingle(radius);
			float floatX = Convert.ToSingle(x);
			float floatHeight = Convert.ToSingle(height);
			float floatY = Convert.ToSingle(y);
			float floatWidth = Convert.ToSingle(width);
			FillHalfRoundRectangle(brush, floatX, floatY, floatWidth, floatHeight, floatRadius, anchor);
		}

		/// <summary>
		/// Fills a section of the current drawing area with another brush.
		/// </summary>
		/// <param name="brush">The brush to use when filling shape.</param>
		/// <param name="x">The x-origin of the outline/fill rectangle.</param>
		/// <param name="y">The y-origin of the outline/fill rectangle.</param>
		/// <param name="width">The width of the outline/fill.</param>
		/// <param name="height">The height of the outline/fill rectangle.</param>
		/// <param name="radius">The radius of the non-squared off edges.</param>
		/// <param name="anchor">The side that the radius should be displayed on. If anchor is not top, bottom or left, use right as default.</param>
		public void FillHalfRoundRectangle(Brush brush, float x, float y, float width, float height, float radius, AnchorStyles anchor) {
			RectangleF component = new RectangleF(x, y, width, height);
			GraphicsPath path = GetHalfRoundedRect(component, radius, anchor);
			// Unlike DrawFillHalfRoundedRect, the full width and height are used, and the
			// surface's current SmoothingMode is left as it is.
			this.Graphics.FillPath(brush, path);
			path.Dispose();
		}
		#endregion

		#region DrawRoundRectangle
		/// <summary>
		/// Outlines a rectangle with another brush and rounded corners.
		/// </summary>
		/// <param name="usedPen">The brush to use when outlining.</param>
		/// <param name="x">The x-origin of the fill/outline rectangle.</param>
		/// <param name="y">The y-origin of the fill/outline rectangle.</param>
		/// <param name="width">The width of the fill/outline.</param>
		/// <param name="height">The height of the fill/outline rectangle.</param>
		/// <param name="radius">The radius of the rounded corners.</param>
		public void DrawRoundRectangle(Pen usedPen, int x, int y, int width, int height, int radius) {
			// Get all neccessary float values for roundedRectangle
			float floatRadius = Convert.ToSingle(radius);
			float floatX = Convert.ToSingle(x);
			float floatWidth = Convert.ToSingle(width);
			float floatY = Convert.ToSingle(y);
			float floatHeight = Convert.ToSingle(height);
			// Draw the rectangle
			this.DrawRoundedRectangle(usedPen, floatX, floatY, floatWidth, floatHeight, floatRadius);
		}

		/// <summary>
		/// Outlines a rectangle with another brush and rounded corners.
		/// </summary>
		/// <param name="pen">The brush to use when outlining.</param>
		/// <param name="x">The x-origin of the fill/outline rectangle.</param>
		/// <param name="y">The y-origin of the fill/outline rectangle.</param>
		/// <param name="width">The width of the fill/outline.</param>
		/// <param name="height">The height of the fill/outline rectangle.</param>
		/// <param name="radius">The radius of the rounded corners.</param>
		public void DrawRoundedRectangle(Pen pen, float x, float y, float width, float height, float radius) {
			RectangleF component = new RectangleF(x, y, width, height);
			// The rectangle and radius pass through GetRoundedRect, which truncates them to whole
			// pixels.
			GraphicsPath path = GetRoundedRect(component, radius);
			this.Graphics.DrawPath(pen, path);
			path.Dispose();
		}
		#endregion

		#region DrawHalfRoundedRectangle
		/// <summary>
		/// Calculates half rounded rectangle.
		/// </summary>
		/// <param name="pen">The brush to use when outlining.</param>
		/// <param name="x">The x-origin of the fill/outline rectangle.</param>
		/// <param name="y">The y-origin of the fill/outline rectangle.</param>
		/// <param name="width">The width of the fill/outline rectangle.</param>
		/// <param name="height">The height of the fill/outline rectangle.</param>
		/// <param name="radius">The radius of the rounded corners.</param>
		/// <param name="anchor">The side that the radius should be displayed on. If anchor is not top, bottom or left, use right as default.</param>
		public void DrawHalfRoundedRectangle(Pen pen, int x, int y, int width, int height, int radius, AnchorStyles anchor) {
			// Get all neccessary float values for roundedRectangle
			float floatRadius = Convert.ToSingle(radius);
			float floatHeight = Convert.ToSingle(height);
			float floatX = Convert.ToSingle(x);
			float floatWidth = Convert.ToSingle(width);
			float floatY = Convert.ToSingle(y);
			// Draw the rectangle
			this.DrawHalfRoundedRectangle(pen, floatX, floatY, floatWidth, floatHeight, floatRadius, anchor);
		}

		/// <summary>
		/// Calculates half rounded rectangle.
		/// </summary>
		/// <param name="pen">The brush to use when outlining.</param>
		/// <param name="x">The x-origin of the fill/outline rectangle.</param>
		/// <param name="y">The y-origin of the fill/outline rectangle.</param>
		/// <param name="width">The width of the fill/outline rectangle.</param>
		/// <param name="height">The height of the fill/outline rectangle.</param>
		/// <param name="radius">The radius of the rounded corners.</param>
		/// <param name="anchor">The side that the radius should be displayed on. If anchor is not top, bottom or left, use right as default.</param>
		public void DrawHalfRoundedRectangle(Pen pen, float x, float y, float width, float height, float radius, AnchorStyles anchor) {
			RectangleF component = new RectangleF(x, y, width, height);
			GraphicsPath path = GetHalfRoundedRect(component, radius, anchor);
			this.Graphics.DrawPath(pen, path);
			path.Dispose();
		}
		#endregion

		#region GetRoundedRect
		/// <summary>
		/// Converts the desired rectangle into a graphics path. Adds rounded corners to said path.
		/// </summary>
		/// <returns>The graphical path created by this method.</returns>
		/// <param name="baseRectF">The rectangle to use as a base.</param>
		/// <param name="radius">The radius of the rounded corners of the output.</param>
		public GraphicsPath GetRoundedRect(RectangleF baseRectF, float radius) {
			// Every value is cut toward zero, so an X of 2.9 becomes 2 and a radius of 4.5 becomes
			// 4.
			Rectangle rect = new Rectangle((int)baseRectF.X, (int)baseRectF.Y, (int)baseRectF.Width, (int)baseRectF.Height);
			return GraphicsHelper2D.GetRoundRectangle(rect, (int)radius, Corners.All);
		}
		#endregion

		#region GetHalfRoundedRect
		/// <summary>
		/// Converts the desired rectangle into a graphics path. Adds a single rounded corner to said path.
		/// </summary>
		/// <returns>The graphics path created by this methods.</returns>
		/// <param name="baseRectF">The rectangle to use as a base.</param>
		/// <param name="radius">The radius of the rounded corners of the output.</param>
		/// <param name="anchor">Side on which to add the rounded edge on.</param>
		public GraphicsPath GetHalfRoundedRect(RectangleF baseRectF, float radius, AnchorStyles anchor) {
			// A zero or negative radius gives a plain rectangle for every anchor.
			if(radius <= 0F) {
				GraphicsPath path = new GraphicsPath();
				path.AddRectangle(baseRectF);
				path.CloseFigure();
				return path;
			}
			// This is half the shorter side, which is the largest radius that fits, not a
			// diameter. For 100 x 40 it is 20, so a radius of 20 or more gives a capsule and a
			// radius of 19 gives arcs of diameter 38.
			double minimalDiameter = Math.Min(baseRectF.Width, baseRectF.Height) / 2;
			// At or above this limit the anchor is ignored and both ends are rounded.
			if(radius >= minimalDiameter) {
				return GetCapsule(baseRectF);
			}
			float diameter = radius * 2.0F;
			SizeF sizeF = new SizeF(diameter, diameter);
			GraphicsPath path2 = new GraphicsPath();
			// Right, None and any combination of flags all fall through to the right-rounded
			// shape.
			switch (anchor) {
				case AnchorStyles.Top:
					GetHalfAnchorTop(baseRectF, diameter, sizeF, path2);
					break;
				case AnchorStyles.Bottom:
					GetHalfAnchorBottom(baseRectF, diameter, sizeF, path2);
					break;
				case AnchorStyles.Left:
					GetHalfAnchorLeft(baseRectF, diameter, sizeF, path2);
					break;
				default:
					GetHalfAnchorDefault(baseRectF, diameter, sizeF, path2);
					break;
			}
			// Each helper adds only the arcs and one straight side. GDI+ joins consecutive
			// segments of an open figure with a straight line, and CloseFigure draws the last edge
			// back to the first point. The two remaining straight sides come from these joins.
			path2.CloseFigure();
			return path2;
		}

		/// <summary>
		/// Generates path with a right-sided curve.
		/// </summary>
		/// <param name="baseRectF">The base rectangle to start off with.</param>
		/// <param name="diameter">The amount to warp the edges for the curves.</param>
		/// <param name="sizeF">The sizeF to expand off of initiated points.</param>
		/// <param name="path">The initial path value before drawing occurs.</param>
		/// <precondition>radius is greater than 0 and less than min(width, height) divided by 2.</precondition>
		private static void GetHalfAnchorDefault(RectangleF baseRectF, float diameter, SizeF sizeF, GraphicsPath path) {
			// Right rounded corners
			RectangleF rectF = new RectangleF(baseRectF.Location, sizeF);
			rectF.X = baseRectF.Right - diameter;
			// This is the top-right quarter, from 270 to 360 degrees. The next arc continues from
			// 0 to 90 down the right side.
			path.AddArc(rectF, 270, 90);
			rectF.X = baseRectF.Right - diameter;
			rectF.Y = baseRectF.Bottom - diameter;
			path.AddArc(rectF, 0, 90);
			// The end points are cast to int, so a fractional left, top or bottom is cut toward
			// zero for this edge, while the arcs keep float positions.
			path.AddLine(new Point((int)baseRectF.Left, (int)baseRectF.Bottom), new Point((int)baseRectF.Left, (int)baseRectF.Top));
		}

		/// <summary>
		/// Generates path with a left-sided curve.
		/// </summary>
		/// <param name="baseRectF">The base rectangle to start off with.</param>
		/// <param name="diameter">The amount to warp the edges for the curves.</param>
		/// <param name="sizeF">The sizeF to expand off of initiated points.</param>
		/// <param name="path">The initial path value before drawing occurs.</param>
		/// <precondition>radius is greater than 0 and less than min(width, height) divided by 2.</precondition>
		private static void GetHalfAnchorLeft(RectangleF baseRectF, float diameter, SizeF sizeF, GraphicsPath path) {
			// Left rounded corners.
			RectangleF rectLeft = new RectangleF(baseRectF.Location, sizeF);
			rectLeft.X = baseRectF.Left;
			rectLeft.Y = baseRectF.Bottom - diameter;
			// Bottom-left is drawn first, from 90 to 180 degrees, then top-left from 180 to 270,
			// so the path runs up the left side.
			path.AddArc(rectLeft, 90, 90);
			rectLeft = new RectangleF(baseRectF.Location, sizeF);// Top left corner
			path.AddArc(rectLeft, 180, 90);
			// As with the right-rounded shape, these end points are truncated to int. The join
			// from the top-left arc forms the top edge, and closing forms the bottom edge.
			path.AddLine(new Point((int)baseRectF.Right, (int)baseRectF.Top), new Point((int)baseRectF.Right, (int)baseRectF.Bottom));
		}

		/// <summary>
		/// Generates path with a bottom-sided curve.
		/// </summary>
		/// <param name="baseRectF">The base rectangle to start off with.</param>
		/// <param name="diameter">The amount to warp the edges for the curves.</param>
		/// <param name="sizeF">The sizeF to expand off of initiated points.</param>
		/// <param name="path">The initial path value before drawing occurs.</param>
		/// <precondition>radius is greater than 0 and less than min(width, height) divided by 2.</precondition>
		private static void GetHalfAnchorBottom(RectangleF baseRectF, float diameter, SizeF sizeF, GraphicsPath path) {
			RectangleF rectF = new RectangleF(new Point((int)baseRectF.Right, (int)baseRectF.Bottom), sizeF);
			rectF.X = baseRectF.Right - diameter;
			rectF.Y = baseRectF.Bottom - diameter;
			// Bottom-right then bottom-left keeps the path moving in one direction along the
			// bottom. The join after the second arc forms the left side, and closing forms the
			// right side.
			path.AddArc(rectF, 0, 90);
			rectF.X = baseRectF.Left;
			path.AddArc(rectF, 90, 90);
			path.AddLine(new Point((int)baseRectF.Left, (int)baseRectF.Top), new Point((int)baseRectF.Right, (int)baseRectF.Top));
		}

		/// <summary>
		/// Generates path with a top-sided curve.
		/// </summary>
		/// <param name="baseRectF">The base rectangle to start off with.</param>
		/// <param name="diameter">The amount to warp the edges for the curves.</param>
		/// <param name="sizeF">The sizeF to expand off of initiated points.</param>
		/// <param name="path">The initial path value before drawing occurs.</param>
		/// <precondition>radius is greater than 0 and less than min(width, height) divided by 2.</precondition>
		private static void GetHalfAnchorTop(RectangleF baseRectF, float diameter, SizeF sizeF, GraphicsPath path) {
			// Top
			RectangleF rectF = new RectangleF(baseRectF.Location, sizeF);
			// Top-left then top-right. The join to the bottom line forms the right side, and
			// closing forms the left.
			path.AddArc(rectF, 180, 90);
			rectF.X = baseRectF.Right - diameter;
			path.AddArc(rectF, 270, 90);
			path.AddLine(new Point((int)baseRectF.Right, (int)baseRectF.Bottom), new Point((int)baseRectF.Left, (int)baseRectF.Bottom));
		}

		/// <summary>
		/// Generates graphical path with a capsuled fill.
		/// </summary>
		/// <returns>The resulting graphical path.</returns>
		/// <param name="baseRectF">The baseline rectangle to draw off of.</param>
		private GraphicsPath GetCapsule(RectangleF baseRectF) {
			GraphicsPath path = new GraphicsPath();
			try {
				float diameter;
				RectangleF arc;
				// For 100 x 40 the diameter is 40. The left half-circle sits in (X, Y, 40, 40) and
				// the right one at X = Right - 40. The join between them draws the top edge, and
				// CloseFigure draws the bottom edge.
				if(baseRectF.Width > baseRectF.Height) {
					// Horizontal
					diameter = baseRectF.Height;
					arc = getRectF(baseRectF, diameter);
					path.AddArc(arc, 90, 180);
					arc.X = baseRectF.Right - diameter;
					path.AddArc(arc, 270, 180);
				} else if(baseRectF.Width < baseRectF.Height) {
					// Vertical
					diameter = baseRectF.Width;
					arc = getRectF(baseRectF, diameter);
					// The top half-circle runs from 180 to 360 degrees, then the bottom one from 0
					// to 180. The joins form the two long sides.
					path.AddArc(arc, 180, 180);
					arc.Y = baseRectF.Bottom - diameter;
					path.AddArc(arc, 0, 180);
				} else {
					// Circle
					path.AddEllipse(baseRectF);
				}
			} catch(Exception) {
				// If building the arcs throws, an ellipse over the whole rectangle is added to the
				// same path.
				path.AddEllipse(baseRectF);
			} finally {
				// Runs after both the normal and the exception branch, so the returned figure is
				// always closed.
				path.CloseFigure();
			}
			return path;
		}

		/// <summary>
		/// Gets RectF information from base and size information.
		/// </summary>
		/// <returns>The resulting rect of base and size.</returns>
		/// <param name="baseRectF">The rectangular size to start from.</param>
		/// <param name="diameter">The desired diameter to use.</param>
		private static RectangleF getRectF(RectangleF baseRectF, float diameter) {
			var sizeF = new SizeF(diameter, diameter);
			return new RectangleF(baseRectF.Location, sizeF);
		}
		#endregion
	}
}
