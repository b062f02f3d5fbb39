using System;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
	/// <summary>
	/// Scroll class variation that allows for graph redrawing in intervals.
	/// </summary>
	public class ScrollCustom : IDisposable
	{
		#region "constructors"

		[CLSCompliant(false)]
		public ScrollCustom(Steema.TeeChart.Scroll scrollBase)
		{
			this.scrollBase = scrollBase;

			timerRedraw = new System.Windows.Forms.Timer();

			timerRedraw.Tick += new EventHandler(this.timerRedraw_Tick);

			// The chart's parent must be a Graph, or this cast throws.
			this.parentGraph = (Graph) this.scrollBase.Chart.Parent;
		}

		#endregion

		#region "fields"

		private readonly object syncRoot = new object();

		private System.Drawing.Rectangle correctChartRect = Rectangle.Empty;
		private System.Drawing.Point panDestinationPoint = Point.Empty;
		private System.Drawing.Point panOriginalPoint = Point.Empty;
		private readonly Steema.TeeChart.Scroll scrollBase;
		private readonly System.Windows.Forms.Timer timerRedraw;

		private System.Drawing.Brush backBrush;
		private System.Drawing.Bitmap bitmapForPanning;
		private PanningMode panningMode;

		private Graph parentGraph;
		private int redrawInterval = 500;
		private Graphics3D currentGraphic;

		#endregion

		#region "properties"

		public Bitmap BitmapForPanning
		{
			get { return this.bitmapForPanning; }
			// Setting a new bitmap disposes the old one, so this object owns whatever bitmap it is
			// given.
			set
			{
				lock (this.syncRoot)
				{
					if (this.bitmapForPanning != null)
					{
						this.bitmapForPanning.Dispose();
					}

					this.bitmapForPanning = value;
				}
			}
		}

		public Rectangle CorrectChartRect
		{
			get { return this.correctChartRect; }
			set
			{
				lock (this.syncRoot)
				{
					this.correctChartRect = value;
				}
			}
		}

		public Point PanDestinationPoint
		{
			get { return this.panDestinationPoint; }
		}

		public PanningMode PanningMode
		{
			get { return this.panningMode; }
			set { this.panningMode = value; }
		}

		public Point PanOriginalPoint
		{
			get { return this.panOriginalPoint; }
		}

		public int RedrawInterval
		{
			get { return this.redrawInterval; }
			set
			{
				// Negative values are ignored; 0 switches off the interval scroll.
				if (value >= 0)
				{
					this.redrawInterval = value;
				}
			}
		}

		#endregion

		#region "methods"

		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.bitmapForPanning != null)
				{
					this.bitmapForPanning.Dispose();
				}

				if (this.backBrush != null)
				{
					this.backBrush.Dispose();
				}

				this.timerRedraw.Dispose();
			}

			GC.SuppressFinalize(this);
		}

		#endregion

		/// <summary>
		/// Called when the mouse is down.
		/// </summary>
		/// <param name="isDoubleClick">Is this a double click?.</param>
		/// <param name="e">Mouse event.</param>
		/// <param name="shift">Key modifiers.</param>
		public void DoMouseDown(bool isDoubleClick, System.Windows.Forms.MouseEventArgs e, System.Windows.Forms.Keys shift)
		{
			if (isDoubleClick)
			{
				return;
			}

			lock (this.syncRoot)
			{
				if (this.parentGraph == null)
				{
					this.parentGraph = (Graph) this.scrollBase.Chart.Parent;
				}

				// Erase previous bitmap, if any:
				if (this.bitmapForPanning != null)
				{
					this.bitmapForPanning.Dispose();
				}

				// The brush takes the current wall colour on each press. Any brush from an earlier
				// press is disposed and replaced here, and the last one is disposed in Dispose.
				if (this.backBrush != null)
				{
					this.backBrush.Dispose();
				}

				this.backBrush = new SolidBrush(this.parentGraph.Walls.Back.Brush.Color);

				this.parentGraph.Panning.Active = true;
				this.panOriginalPoint = new Point(e.X, e.Y);
				this.panDestinationPoint = new Point(e.X, e.Y);

				// generate our own paintlayers
				this.bitmapForPanning = this.parentGraph.PaintLayers();
			}
		}

		public void DoMouseMove(int newXValue, int newYValue, ref System.Windows.Forms.Cursor cursor)
		{
			lock (this.syncRoot)
			{
				this.panDestinationPoint.X = newXValue;
				this.panDestinationPoint.Y = newYValue;

				// Each move restarts the countdown, so a tick happens only once the mouse has
				// stayed still for a whole interval. With an interval of 0 the chart scrolls only
				// on release.
				if (this.redrawInterval > 0)
				{
					this.timerRedraw.Enabled = false;
					this.timerRedraw.Interval = this.redrawInterval;
					this.timerRedraw.Enabled = true; // start our timer so we get redrawn at regular intervals
				}

				if (this.currentGraphic == null)
				{
					this.currentGraphic = scrollBase.Chart.Graphics3D;
				}

				// The chart graphics object is cached until mouse-up and assumed to be the GDI+
				// implementation; any other type makes this cast throw.
				this.Draw(((Graphics3DGdiPlus) currentGraphic).Graphics);
			}
		}

		public void DoMouseUp(System.Windows.Forms.MouseEventArgs e, System.Windows.Forms.Keys shift)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			lock (this.syncRoot)
			{
				this.timerRedraw.Enabled = false;
				this.panDestinationPoint.X = e.X;
				this.panDestinationPoint.Y = e.Y;

				this.DoPanning();
				this.parentGraph.Panning.Active = false;

				// The origin moves to the release point, so the next drag starts with no offset
				// and Draw draws nothing until the mouse moves.
				this.panOriginalPoint.X = e.X;
				this.panOriginalPoint.Y = e.Y;

				this.currentGraphic = null;
			}
		}

		private void DoPanning()
		{
			lock (this.syncRoot)
			{
				// Scrolls the chart by the offset built up since the last pan, then moves the
				// origin to the destination so the same offset is never applied twice.
				this.parentGraph.Pan(this.panDestinationPoint.X - this.panOriginalPoint.X, this.panDestinationPoint.Y - this.panOriginalPoint.Y);
				this.panOriginalPoint = this.panDestinationPoint;
			}
		}

		public void Draw(System.Drawing.Graphics graphics)
		{
			if ((graphics == null) || (this.bitmapForPanning == null))
			{
				return;
			}

			lock (this.syncRoot)
			{
				if (this.panOriginalPoint == this.panDestinationPoint)
				{
					return;
				}

				// Source and destination start as the chart rectangle shrunk by one pixel on each
				// side, which keeps the frame out of the copy.
				Rectangle newImageRectangle = this.correctChartRect;
				newImageRectangle.Inflate(-1, -1);
				Rectangle imageMovementRectangle = this.correctChartRect;
				imageMovementRectangle.Inflate(-1, -1);

				// A drag of dx pixels shortens both rectangles by |dx|. Dragging right offsets the
				// destination, dragging left offsets the source. Example: inner width 400, dx = 30
				// copies bitmap columns 0..369 to screen columns 30..399.
				int panShiftDistance = this.panDestinationPoint.X - this.panOriginalPoint.X;
				imageMovementRectangle.Width -= Math.Abs(panShiftDistance);
				newImageRectangle.Width -= Math.Abs(panShiftDistance);

				if (panShiftDistance < 0)
				{
					newImageRectangle.X += Math.Abs(panShiftDistance);
				}
				else
				{
					imageMovementRectangle.X += panShiftDistance;
				}

				panShiftDistance = this.panDestinationPoint.Y - this.panOriginalPoint.Y;
				imageMovementRectangle.Height -= Math.Abs(panShiftDistance);
				newImageRectangle.Height -= Math.Abs(panShiftDistance);

				if (panShiftDistance < 0)
				{
					newImageRectangle.Y += Math.Abs(panShiftDistance);
				}
				else
				{
					imageMovementRectangle.Y += panShiftDistance;
				}

				// Only draw the image if the image will still be in the chart rectangle:
				if ((imageMovementRectangle.Width > 0) && (imageMovementRectangle.Height > 0) && (imageMovementRectangle.Y < this.correctChartRect.Bottom))
				{
					// below statement does not update everytime so we need the timer to make the image refresh
					graphics.DrawImage(this.bitmapForPanning, imageMovementRectangle, newImageRectangle, GraphicsUnit.Pixel);
				}

				Region clippingRegion = new Region(this.correctChartRect);
				try
				{
					// The XOR leaves only the strip the moved image no longer covers, so the fill
					// below paints the background there without overwriting the shifted image.
					clippingRegion.Xor(imageMovementRectangle);
					graphics.Clip = (clippingRegion);

					graphics.FillRectangle(this.backBrush, this.correctChartRect); // must fill, otherwise clearing left un-redrawn rectangles.
					graphics.ResetClip();
				}
				finally
				{
					if (clippingRegion != null)
					{
						((IDisposable) clippingRegion).Dispose();
					}
				}
			}
		}

		/* Generate more bitmaps for panning unless the user rests the mouse: */

		private void timerRedraw_Tick(object sender, System.EventArgs e)
		{
			lock (this.syncRoot)
			{
				// Returns with the timer still enabled, so it keeps ticking at the same interval
				// until the mouse moves or is released.
				if (this.panOriginalPoint.Equals(this.panDestinationPoint))
				{
					return; // nothing to do
				}

				// The timer is stopped before the real scroll, so a resting mouse gets exactly one
				// scroll and recapture per interval; the next mouse move starts it again.
				this.timerRedraw.Enabled = false;

				// first, set our position to wherever we're at:
				this.DoPanning();

				// Next, erase our state and generate a new panning bitmap:
				if (this.bitmapForPanning != null)
				{
					this.bitmapForPanning.Dispose();
				}

				// The bitmap is recaptured after Pan, so later offsets are measured from the
				// scrolled chart, matching the reset of the original point below.
				this.bitmapForPanning = this.parentGraph.PaintLayers();

				// now re-zero out our pan state:
				this.panOriginalPoint.X = this.panDestinationPoint.X;
				this.panOriginalPoint.Y = this.panDestinationPoint.Y;
			}
		}

		#endregion
	}
}
