/*
 * Draws a schematic of a fiber link under test as a WinForms control. The schematic has end
 * faceplates or sources, fiber runs built by tiling small bitmaps, connectors and curves, a dashed
 * reference rectangle, connector and splice icons, Main/Remote labels and colored arrow markers.
 * OnPaint hands every property to the static PaintToGraphics, which picks layout painters by
 * LinkViewDisplay and then draws the reference rectangle and link elements. The layout painters
 * leave positions in static fields (dashRect, dashRectDuplex, posAfterFirstConX, posUpperFiberY,
 * posLowerFiberY, fiberSectionLength) that those two later steps read, so the layout must be
 * painted first in the same call. The bitmaps are static too: they are loaded on first use from a
 * set picked by the DPI ratio and shared by every instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Ralsanex.Kernos.AppModel;
using Ralsanex.Kernos.UI.WinForms;
using Ralsanex.Oltsx.UI.WinForms.Properties;

namespace Ralsanex.Oltsx.UI.WinForms
{
	/// <summary>
	/// Represents a link viewer control.
	/// </summary>
	public class LinkViewer : XUserControl
	{
		#region Constants

		/// <summary>
		/// Max number of connections and splices that can appear horizontally on a
		/// dashed rectangle on the UI.
		/// </summary>
		private const int MaxNbIconsOnDut = 4;

		/// <summary>
		/// Width of the meter and source faceplates.
		/// </summary>
		private const int DutWidth = 135;

		/// <summary>
		/// Margin on the left side before the fiber goes to the DUT.
		/// </summary>
		private const int MarginX = 18;

		/// <summary>
		/// Height of the rectangle that wraps around the connectors and splices.
		/// </summary>
		private const int DashedRectHeight = 29;

		/// <summary>
		/// Position in "virtual pixels" (96 DPI) where the polygon at the top
		/// indicating the active test port starts.
		/// </summary>
		private const int PolygonTopX = 110;

		/// <summary>
		/// Opacity (between 0 and 255) to use when drawing elements in the
		/// background.
		/// </summary>
		private const byte BackgroundOpacity = 48;

		/// <summary>
		/// Opacity (between 0 and 255) to use when drawing elements in the
		/// foreground.
		/// </summary>
		private const byte ForegroundOpacity = 255;

		#endregion
		#region Static fields

		/// <summary>
		/// Faceplate image drawn at both ends by PaintFaceplates. PD_InitImages tests this field
		/// for null to decide whether the whole image set still needs loading, so every branch
		/// there must assign it.
		/// </summary>
		private static Bitmap  bmpBaseSourceMeter;
		
		// Bitmaps to draw the "dart board" for simplex tests
		private static Bitmap  bmpRedConnector;
		/// <summary>
		/// Joint images placed at the two ends of the middle fiber section; which pair is used
		/// differs by layout, e.g. BlackToYellow and YellowToBlack in PaintSimplex, RedToYellow and
		/// YellowToBlack in PaintDuplexBidirAB.
		/// </summary>
		private static Bitmap  bmpConBlackToYellow;
		private static Bitmap  bmpConYellowToBlack;
		private static Bitmap  bmpCurveToRight;
		private static Bitmap  bmpCurveToLeft;
		private static Bitmap  bmpFiberVertRight;
		private static Bitmap  bmpFiberVertLeft;
		/// <summary>
		/// Short tile repeated along the horizontal runs beside the curves; bmpFiberSection below
		/// is the tile for the middle section between the two joints, the part inside the dashed
		/// rectangle.
		/// </summary>
		private static Bitmap  bmpFiberHorizon;
		private static Bitmap  bmpFiberSection;
		
		// Other bitmaps for bidi, bottom images, and others
		private static Bitmap	bmpDuplexCurveToRight;
		/// <summary>
		/// Smaller curve images used by the lower-row painters, while the upper row uses
		/// bmpCurveToRight and bmpCurveToLeft.
		/// </summary>
		private static Bitmap	bmpDuplexCurveToLeft;
		/// <summary>
		/// Markers drawn just outside the left and right ends of a dashed rectangle.
		/// </summary>
		private static Bitmap	bmpPositionA;
		private static Bitmap	bmpPositionB;
		
		/// <summary>
		/// Small PON icons used only in the legend row; PD_InitPonLegendImages loads them, not
		/// PD_InitImages, so they stay null until a legend is painted.
		/// </summary>
		private static Bitmap  bmpPonCO16;
		private static Bitmap  bmpPonPr16;
		
		/// <summary>
		/// PON icons placed beside the dashed rectangle in the simplex view; at higher DPI ratios
		/// these fields hold the PonCO30/PonPr30 or PonCO36/PonPr36 resources despite their names.
		/// </summary>
		private static Bitmap  bmpPonCO24;
		private static Bitmap  bmpPonPr24;
		
		private static Bitmap	bmpSplice;
		/// <summary>
		/// Connector icon for the link elements; its width is the unit PaintLinkElements uses for
		/// spacing and for the icon cap, and PaintReferenceRectangle uses it to trim rectangle
		/// ends.
		/// </summary>
		private static Bitmap	bmpConn;
		private static Bitmap	bmpSource;
		private static Bitmap  bmpConYellowToRed;
		private static Bitmap  bmpConRedToYellow;
		private static Bitmap  bmpBlackConn;

		/// <summary>
		/// Legend arrows; PD_InitPonLegendImages loads them and uses bmpUpstream being null as its
		/// test.
		/// </summary>
		private static Bitmap	bmpUpstream;
		private static Bitmap	bmpDownstream;

		/// <summary>
		/// Reference rectangle around the upper middle fiber. PaintSimplex and the two AB painters
		/// write it; PaintReferenceRectangle and the marker and PON icon draws read it.
		/// </summary>
		private static System.Drawing.Rectangle dashRect;
		/// <summary>
		/// Same for the lower row, written only by PaintDuplexUnidirBA and PaintDuplexBidirBA;
		/// where neither runs it keeps whatever an earlier paint left, which is why it is drawn
		/// only when IsBottomDisplayed holds.
		/// </summary>
		private static System.Drawing.Rectangle dashRectDuplex;
		/// <summary>
		/// x where the middle fiber section starts, right after the first joint; PaintLinkElements
		/// offsets every icon from it. Each layout painter overwrites it, so in two-row layouts the
		/// last painter called decides it for both rows.
		/// </summary>
		private static int posAfterFirstConX = 0;
		/// <summary>
		/// y of the upper joints, written by PaintSimplex and the AB painters; upper-row icons are
		/// drawn at this y.
		/// </summary>
		private static int posUpperFiberY = 0;
		/// <summary>
		/// Top y of the lower row's vertical fibers, written by the BA painters; lower icon y
		/// values are derived from it by subtracting the small curve's height and half a joint's
		/// height.
		/// </summary>
		private static int posLowerFiberY = 0;
		/// <summary>
		/// Length of the middle fiber section in pixels; PaintLinkElements divides its free part
		/// into equal gaps.
		/// </summary>
		private static int fiberSectionLength = 0;

		#endregion

		#region Private fields

		/// <summary>
		/// Color of the arrow markers; Color.Empty, the constructor's value, makes
		/// PaintArrowIndicator draw nothing.
		/// </summary>
		private Color			indicatorColor;
		/// <summary>
		/// Total connectors on the link, including the two at the ends; PaintLinkElements subtracts
		/// 2 before drawing icons.
		/// </summary>
		private int				nbConnectors;
		private int				nbSplices;
		/// <summary>
		/// Picks which of the Main and Remote labels gets the highlighted box.
		/// </summary>
		private UnitRole    unitRole;     
		private ReferenceMethod referenceMethod;
		private LinkViewDisplay display;
		private PonUnitCloserTo		mainUnitCloserTo;
		/// <summary>
		/// Designer container, disposed in Dispose when it is set.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <c>LinkViewer</c> class.
		/// </summary>
		public LinkViewer ()
		{
			// Loads the shared bitmaps before anything can paint; PaintToGraphics calls it again
			// because it is static and can run without any LinkViewer having been constructed.
			PD_InitImages ();
			// An empty color keeps the arrow markers hidden until IndicatorColor is set.
			indicatorColor = Color.Empty;
			InitializeComponent ();
		}

		#region Public properties

		[System.ComponentModel.DefaultValueAttribute (0)]
		public LinkViewDisplay Display
		{
			get { return display; }
			set 
			{ 
				// Each setter in this region repaints only when the value actually changes, so
				// assigning the same value again causes no repaint; changing Display switches the
				// whole layout PaintToGraphics draws.
				if (value != display)
				{
					display = value;
					Invalidate ();
				}
			}
		}

		[System.ComponentModel.DefaultValueAttribute (0)]
		public UnitRole UnitRole
		{
			get { return unitRole; }
			set
			{ 
				if (value != unitRole)
				{
					unitRole = value;
					Invalidate ();
				}
			}
		}

		/// <summary>
		/// Setting Color.Empty hides the arrows again; any other color draws them with that fill.
		/// </summary>
		public Color IndicatorColor
		{
			get { return indicatorColor; }
			set
			{ 
				if (value != indicatorColor)
				{
					indicatorColor = value;
					Invalidate ();
				}
			}
		}

		[System.ComponentModel.DefaultValueAttribute (2)]
		public int NbConnectors
		{
			get { return nbConnectors; }
			set
			{ 
				// With fewer than 2, the icon count in PaintLinkElements is zero or negative and
				// no connector icons are drawn.
				if (nbConnectors != value)
				{
					nbConnectors = value;
					Invalidate ();
				}
			}
		}

		[System.ComponentModel.DefaultValueAttribute (0)]
		public int NbSplices
		{
			get { return nbSplices; }
			set
			{ 
				if (nbSplices != value)
				{
					nbSplices = value;
					Invalidate ();
				}
			}
		}

		/// <summary>
		/// PaintReferenceRectangle trims the dashed rectangle according to this value; Unspecified
		/// hides it.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute (0)]
		public ReferenceMethod ReferenceMethod
		{
			get { return referenceMethod; }
			set
			{ 
				if (referenceMethod != value)
				{
					referenceMethod = value;
					Invalidate ();
				}
			}
		}

		/// <summary>
		/// When IsSpecified returns true for it, the simplex view shows PON icons beside the dashed
		/// rectangle and a legend row at the bottom, in place of the A/B markers; the other layouts
		/// do not use it.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute (0)]
		public PonUnitCloserTo MainUnitCloserTo
		{
			get { return mainUnitCloserTo; }
			set
			{ 
				if (mainUnitCloserTo != value)
				{
					mainUnitCloserTo = value;
					Invalidate ();
				}
			}
		}

		#endregion

		#region Overrides

		protected override void OnPaint (PaintEventArgs e)
		{
			// Paints the whole client area from the origin with the control's own Font and state;
			// base.OnPaint runs afterwards, so Paint event handlers draw over the link picture.
			PaintToGraphics (e.Graphics,0,0, Width,Height, display, nbConnectors, nbSplices, referenceMethod,
				indicatorColor, Font,unitRole, mainUnitCloserTo);
			base.OnPaint (e);
		}

		public static void PaintToGraphics (Graphics gx, int x,int y, int width,int height,
			LinkViewDisplay display, int nbConnectors, int nbSplices, ReferenceMethod referenceMethod,
			Color indicatorColor, Font font, UnitRole unitRole, PonUnitCloserTo mainUnitCloserTo)
		{
			PD_InitImages ();

			int arrowIndicatorX = DpiHelper.ScaleX (PolygonTopX);
			// futWidth is the width minus 270 scaled pixels, 289 at 96 DPI and the designer width
			// of 559. It sets the simplex middle fiber and the icon cap in PaintLinkElements; the
			// duplex painters compute their own lengths.
			int futWidth = width - DpiHelper.ScaleX (270);
			// Top of the Main/Remote labels and of the group count labels, 5 virtual pixels below
			// y.
			int textTop = DpiHelper.ScaleY (005) + y;
			int arrowIndicatorXOpposite = width - DpiHelper.ScaleY (PolygonTopX);
			
			// Within each case the painters run in a fixed order: any faint pass (foreground
			// false) comes first so the full row is drawn over it, and the last painter called
			// leaves posAfterFirstConX and fiberSectionLength for PaintLinkElements. A display
			// value not listed paints no layout but still reaches the rectangle and element step
			// below.
			switch (display)
			{
				case LinkViewDisplay.Simplex:
				{
					PaintSimplex (gx, width, y, futWidth, mainUnitCloserTo);
					// Simplex passes the scaled arrow x; the arrow sits on the top edge and points
					// down.
					PaintArrowIndicator (gx, indicatorColor, arrowIndicatorX, y, true);
					PaintMainRemote (gx, unitRole, font, textTop, width);

					// Draw PON legend if applicable
					if (mainUnitCloserTo.IsSpecified ())
						PaintPonLegend (gx, font, DpiHelper.ScaleY (8), y + height - DpiHelper.ScaleY (20));
				}
				break;
					
				case LinkViewDisplay.DuplexUnidir:
				{
					// Both directions at full opacity: AB draws the upper row and writes dashRect
					// and posUpperFiberY, BA draws the lower row and writes dashRectDuplex and
					// posLowerFiberY.
					PaintFaceplates (gx, width, y);
					PaintDuplexUnidirAB (gx, width, y, font, unitRole, textTop, true);
					PaintDuplexUnidirBA (gx, width, y, font, unitRole, textTop, true);
					PaintMainRemote (gx, unitRole, font, textTop, width);
					PaintArrowIndicator (gx, indicatorColor, PolygonTopX, y, true);
					// The second arrow sits on the lower edge (y + height), points up and is
					// measured from the right side.
					PaintArrowIndicator (gx, indicatorColor, arrowIndicatorXOpposite, y+height, false);
				}
				break;

				case LinkViewDisplay.DuplexMixedA:
				{
					// Unidirectional rows are drawn faint first, then the bidirectional rows over
					// them at full opacity; PaintDuplexBidirBA runs last, so its section start and
					// length are the ones the icons use.
					PaintFaceplates (gx, width, y);
					PaintDuplexUnidirAB (gx, width, y, font, unitRole, textTop, false);
					PaintDuplexUnidirBA (gx, width, y, font, unitRole, textTop, false);
					PaintDuplexBidirAB (gx, width, y, font, unitRole, textTop, true);
					PaintDuplexBidirBA (gx, width, y, font, unitRole, textTop, true);
					PaintMainRemote (gx, unitRole, font, textTop, width);
					PaintArrowIndicator (gx, indicatorColor, PolygonTopX, y, true);
					PaintArrowIndicator (gx, indicatorColor, arrowIndicatorXOpposite, y+height, false);
				}
				break;
					
				case LinkViewDisplay.DuplexMixedB:
				{
					// Mirror of DuplexMixedA: bidirectional rows faint, unidirectional rows on
					// top, with PaintDuplexUnidirBA last.
					PaintFaceplates (gx, width, y);
					PaintDuplexBidirAB (gx, width, y, font, unitRole, textTop, false);
					PaintDuplexBidirBA (gx, width, y, font, unitRole, textTop, false);
					PaintDuplexUnidirAB (gx, width, y, font, unitRole, textTop, true);
					PaintDuplexUnidirBA (gx, width, y, font, unitRole, textTop, true);
					PaintMainRemote (gx, unitRole, font, textTop, width);
					PaintArrowIndicator (gx, indicatorColor, PolygonTopX, y, true);
					PaintArrowIndicator (gx, indicatorColor, arrowIndicatorXOpposite, y+height, false);
				}
				break;
					
				case LinkViewDisplay.DuplexUnidirAB:
				{
					// Upper row only; IsBottomDisplayed is false here, so dashRectDuplex, whatever
					// it holds, is not drawn.
					PaintFaceplates (gx, width, y);
					PaintDuplexUnidirAB (gx, width, y, font, unitRole, textTop, true);
					PaintMainRemote (gx, unitRole, font, textTop, width);
					PaintArrowIndicator (gx, indicatorColor, PolygonTopX, y, true);
				}
				break;

				case LinkViewDisplay.DuplexUnidirBA:
				{
					// Lower row only; IsTopDisplayed is false here, which matters because
					// PaintDuplexUnidirBA writes neither dashRect nor posUpperFiberY.
					PaintFaceplates (gx, width, y);
					PaintDuplexUnidirBA (gx, width, y, font, unitRole, textTop, true);
					PaintMainRemote (gx, unitRole, font, textTop, width);
					PaintArrowIndicator (gx, indicatorColor, arrowIndicatorXOpposite, y+height, false);
				}
				break;
					
				case LinkViewDisplay.DuplexBidirAB:
				{
					PaintFaceplates (gx, width, y);
					// The unidirectional route is drawn faint behind the bidirectional one, which
					// then writes the positions the icons use.
					PaintDuplexUnidirAB (gx, width, y, font, unitRole, textTop, false);
					PaintDuplexBidirAB (gx, width, y, font, unitRole, textTop, true);	
					PaintMainRemote (gx, unitRole, font, textTop, width);
					PaintArrowIndicator (gx, indicatorColor, PolygonTopX, y, true);
				}
				break;
					
				case LinkViewDisplay.DuplexBidirBA:
				{
					PaintFaceplates (gx, width, y);
					PaintDuplexUnidirBA (gx, width, y, font, unitRole, textTop, false);
					PaintDuplexBidirBA (gx, width, y, font, unitRole, textTop,  true);
					PaintMainRemote (gx, unitRole, font, textTop, width);
					PaintArrowIndicator (gx, indicatorColor, arrowIndicatorXOpposite, y+height, false);
				}
				break;

				// Special Manual mode views
				case LinkViewDisplay.PowerMeter:
				{
					// The two manual views show only a centered message; the check after the
					// switch skips the rectangle and icons for them.
					PaintPowerMeter (gx, y, width, height);
				}
				break;

				case LinkViewDisplay.TestFlowNoResult:
				{
					PaintTestFlowNoResult (gx, y, width, height);
				}
				break;
			}

			// Both steps read static positions the layout painters just wrote, so they must follow
			// the switch.
			if (display != LinkViewDisplay.PowerMeter && display != LinkViewDisplay.TestFlowNoResult)
			{
				PaintReferenceRectangle (gx, referenceMethod, display);
				PaintLinkElements (gx, font, nbConnectors, nbSplices, futWidth, display, textTop);	
			}
		}
		
		public static void PaintTestFlowNoResult (Graphics gx, int y, int width, int height)
		{
			// Centers the message horizontally and puts its top a quarter of the height down; e.g.
			// width 559 and a 200-pixel string give x 179.5. Brush and font are created per call
			// and disposed at the end of the block.
			using (var brushBlack = new SolidBrush (Color.Black))
			using (var font = RalsanexFonts.CreateDefault (12))
			{
				var dimFont = gx.MeasureString (Resources.NoResultForCurrentTest, font);

				gx.DrawString (Resources.NoResultForCurrentTest, font, brushBlack, ((width - dimFont.Width) / 2), y + (height / 4));
			}
		}

		#endregion

		#region Private static helper methods

        //=============================(Painting functions)===========================
		// "Dart Board" icons to paint the simplex arrow flow
		private static void PaintSimplex (Graphics gx,int width, int y,int futWidth, PonUnitCloserTo mainUnitCloserTo)
		{
			// Lays out one loop: left source, vertical fiber up, curve right, short horizontal,
			// joint A, middle section of futWidth, joint B, short horizontal, curve left, vertical
			// fiber down, red connector and right source. Every position comes from yourLinkLineY
			// (92 virtual pixels below y) and the actual sizes of the loaded bitmaps, so changing
			// one image size shifts everything after it in the chain.
			int k;
			int arrowWidth = DpiHelper.ScaleX (30);
			float ratioXdashboard = DpiHelper.RatioX;

			int marginX = DpiHelper.ScaleX (MarginX);
			int dashedRectHeight = DpiHelper.ScaleY (DashedRectHeight);
			int yourLinkLineY = DpiHelper.ScaleY (092) + y; // Green colored line, with pon
			int marginUpperFiber = DpiHelper.ScaleX (30);
			int patchWidth = DpiHelper.ScaleX (19);
			int marginFibersWithConn = DpiHelper.ScaleY (6);
			int midConnFiberToCurveJoint = DpiHelper.ScaleX (2);
			int bottomConnFiberToCurve = DpiHelper.ScaleX (4);
			int curveHeight = DpiHelper.ScaleX (14);
			int bottomFiberHeight = curveHeight;
			int upperFiberSecPosX = patchWidth + midConnFiberToCurveJoint;
			// The vertical fibers end marginFibersWithConn above the source line and are
			// curveHeight tall, so their top is 6 + 14 = 20 virtual pixels above that line.
			int upperFiberSecPosY = yourLinkLineY - marginFibersWithConn - bottomFiberHeight;
			int upperCurveToRightEndPosX = upperFiberSecPosX + bmpCurveToRight.Width;
			int upperCurveToRightEndPosY = upperFiberSecPosY - bmpCurveToRight.Height;
			int upperFirstConnectorPosY = upperCurveToRightEndPosY - bmpConBlackToYellow.Height / 2 + midConnFiberToCurveJoint;
			// arrowWidth and marginUpperFiber are both 30 scaled, so this x is where joint A,
			// drawn at curve end + marginX + marginUpperFiber, ends; the middle fiber starts here.
			int upperEndConnectorPosX = upperCurveToRightEndPosX + marginX + arrowWidth + bmpConBlackToYellow.Width;
			int upperConnectorEndPosX = upperEndConnectorPosX + futWidth + bmpConYellowToBlack.Width;
			int upperCurveToLeftPosX = upperConnectorEndPosX + arrowWidth + bmpCurveToLeft.Width - bottomConnFiberToCurve;

			// These shared values feed PaintLinkElements and PaintReferenceRectangle after this
			// method returns.
			fiberSectionLength = futWidth;	
			posAfterFirstConX = upperEndConnectorPosX;
			posUpperFiberY = upperFirstConnectorPosY;

			// The rectangle x uses the unscaled MarginX plus a fixed nudge of 3 pixels from ratio
			// 1.25 and 8 from 1.5.
			int correcRaX = 0;
			if (ratioXdashboard >= 1.5)
				correcRaX = 8;
			else if (ratioXdashboard >= 1.25)
				correcRaX = 3;
			
			dashRect = new System.Drawing.Rectangle (upperCurveToRightEndPosX + MarginX + arrowWidth + correcRaX, upperFirstConnectorPosY - DpiHelper.ScaleY (5),
				futWidth+bmpConYellowToBlack.Width+bmpConBlackToYellow.Width, dashedRectHeight); // height = 29

			// Left source x: one pixel left of marginX, or one pixel right when the ratio is
			// exactly 1.25.
			int correcPosX = marginX-1;
			if (ratioXdashboard == 1.25f) {
				correcPosX = marginX +1;
			}
			// upper green left source
			GraphicsExtensions.DrawBitmapImage (gx, bmpSource, new System.Drawing.Rectangle (correcPosX, yourLinkLineY,
				bmpSource.Width,bmpSource.Height), false);

			// upper left output
			k = 0;
			// Tiles the vertical fiber over bottomFiberHeight; when less than a tile is left, k is
			// pulled back so the last tile ends exactly at the height and overlaps the one before.
			// E.g. height 14 with a 5-pixel tile draws at 0, 5 and then 9 instead of 10, and stops
			// at 14. Most tiling loops below use the same pull-back.
			while (k < bottomFiberHeight)
			{
				if (bottomFiberHeight - k < bmpFiberVertLeft.Height)
					k = bottomFiberHeight - bmpFiberVertLeft.Height;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertLeft, new System.Drawing.Rectangle (upperFiberSecPosX + marginX, upperFiberSecPosY+k,
					bmpFiberVertLeft.Width, bmpFiberVertLeft.Height), false);
				k += bmpFiberVertLeft.Height;
			}
			// upper left red connector
			GraphicsExtensions.DrawBitmapImage (gx, bmpRedConnector, new System.Drawing.Rectangle (patchWidth + marginX, 
				yourLinkLineY - marginFibersWithConn, bmpRedConnector.Width, bmpRedConnector.Height), false);

			// Upper Left Curve
			GraphicsExtensions.DrawBitmapImage (gx, bmpCurveToRight, new System.Drawing.Rectangle (upperFiberSecPosX + marginX, 
				upperFiberSecPosY-bmpCurveToRight.Height, bmpCurveToRight.Width, bmpCurveToRight.Height), false);

			// Upper Left Fiber
			k = 0;
			while (k < marginUpperFiber)
			{
				if (marginUpperFiber - k < bmpFiberHorizon.Width)
					k = marginUpperFiber - bmpFiberHorizon.Width;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (upperCurveToRightEndPosX + marginX + k,
					upperCurveToRightEndPosY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false);
				k += bmpFiberHorizon.Width;
			}

			// Connector-Joint upper Left Fiber, point "A"
			GraphicsExtensions.DrawBitmapImage (gx, bmpConBlackToYellow, 
				new System.Drawing.Rectangle (upperCurveToRightEndPosX + marginX + marginUpperFiber,
					upperFirstConnectorPosY, bmpConBlackToYellow.Width, bmpConBlackToYellow.Height), false);

			// Upper Middle Fibering
			k = 0;
			// Middle section tiled over futWidth with the same pull-back, so it ends flush with
			// joint B at upperEndConnectorPosX + futWidth.
			while (k < futWidth)
			{
				if (futWidth -k < bmpFiberSection.Width)
					k = futWidth - bmpFiberSection.Width;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberSection, new System.Drawing.Rectangle (upperEndConnectorPosX+k,
					upperCurveToRightEndPosY, bmpFiberSection.Width, bmpFiberSection.Height), false);
				k += bmpFiberSection.Width;
			}

			// Connector-Joint upper Right Fiber, point "B"
			GraphicsExtensions.DrawBitmapImage (gx, bmpConYellowToBlack, 
				new System.Drawing.Rectangle (upperEndConnectorPosX+futWidth,
					upperFirstConnectorPosY, bmpConYellowToBlack.Width, bmpConYellowToBlack.Height), false);
			
			// Upper Right Fiber
			k = 0;
			while (k < marginUpperFiber)
			{
				if (marginUpperFiber - k < bmpFiberHorizon.Width)
					k = marginUpperFiber - bmpFiberHorizon.Width;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (upperConnectorEndPosX+k,
					upperCurveToRightEndPosY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false);
				k += bmpFiberHorizon.Width;
			}

			// Upper Right Curve
			GraphicsExtensions.DrawBitmapImage (gx, bmpCurveToLeft, new System.Drawing.Rectangle (upperConnectorEndPosX+marginUpperFiber,
				upperCurveToRightEndPosY, bmpCurveToLeft.Width, bmpCurveToLeft.Height), false);

			// lower fiber
			k = 0;
			while(k < curveHeight)
			{
				if (curveHeight - k < bmpFiberVertRight.Height)
					k = curveHeight - bmpFiberVertRight.Height;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertRight,
					new System.Drawing.Rectangle (upperCurveToLeftPosX, upperCurveToRightEndPosY + bmpCurveToLeft.Height + k,
						bmpFiberVertRight.Width, curveHeight), false);
				k += bmpFiberVertRight.Height;
			}
			
			// Upper right green source 
			correcPosX = 0;
			if (ratioXdashboard >= 1.5f) {
				correcPosX = 3;
			} else if (ratioXdashboard >= 1.25f) {
				correcPosX = 2;
			}
			GraphicsExtensions.DrawBitmapImage (gx, bmpSource, new System.Drawing.Rectangle (width-bmpSource.Width-marginX + correcPosX,yourLinkLineY,
				bmpSource.Width, bmpSource.Height), false);

			// upper right red connector
			int correctRed = 0;
			if (ratioXdashboard >= 1.25f) {
				correctRed = 1;
			}
			// Integer division of the two widths gives a whole-pixel shift left of the right
			// vertical fiber, with one more pixel from ratio 1.25.
			GraphicsExtensions.DrawBitmapImage (gx, bmpRedConnector, new System.Drawing.Rectangle (upperCurveToLeftPosX - (bmpRedConnector.Width / bmpFiberVertRight.Width) - correctRed, 
				yourLinkLineY - marginFibersWithConn, bmpRedConnector.Width, bmpRedConnector.Height), false);

			// draw pon legend if applicable
			if (mainUnitCloserTo.IsSpecified ())
			{
				// The CO icon goes left of the rectangle when mainUnitCloserTo is CO, otherwise
				// the premises icon, and the right side gets the other one. Each icon is centered
				// vertically on the rectangle's top edge, 2 pixels clear of the left end or 3
				// clear of the right end.
				Bitmap img = mainUnitCloserTo == PonUnitCloserTo.CO ? bmpPonCO24 : bmpPonPr24;
				GraphicsExtensions.DrawBitmapImage (gx, img, new System.Drawing.Rectangle (dashRect.X - (img.Width + 2), dashRect.Y - (img.Height / 2), img.Width, img.Height), false);
			}
			else
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionA, new System.Drawing.Rectangle (dashRect.X - curveHeight, dashRect.Y - curveHeight,
					bmpPositionA.Width, bmpPositionA.Height), false);
			// Without a PON side, the A and B markers sit curveHeight above the rectangle at its
			// two ends, as in the upper duplex rows.
			if (mainUnitCloserTo.IsSpecified ())
			{
				Bitmap img = mainUnitCloserTo == PonUnitCloserTo.CO ? bmpPonPr24 : bmpPonCO24;
				GraphicsExtensions.DrawBitmapImage (gx, img, new System.Drawing.Rectangle (dashRect.X + dashRect.Width + 3, dashRect.Y - (img.Height / 2), img.Width, img.Height), false);
			}
			else
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionB, new System.Drawing.Rectangle (dashRect.X+dashRect.Width, dashRect.Y - curveHeight,
					bmpPositionB.Width, bmpPositionB.Height), false);
		}

		private static void PaintDuplexUnidirAB (Graphics gx,int width, int y,Font font, UnitRole unitRole, int textTop, bool foreground)
		{
			// Draws the upper duplex row as one path: left red connector, tall vertical, large
			// curve right, horizontal, joint A, middle section, joint B, horizontal, large curve
			// left, vertical down and black connector. With foreground false, the route is drawn
			// at opacity 0x30 without the joints, middle section or markers, giving a faint
			// outline behind another row. Writes dashRect, posAfterFirstConX, posUpperFiberY and
			// fiberSectionLength.
			int k = 0;
			int k2 = 0;
			int k3 = 0;

			int dashedRectHeight = DpiHelper.ScaleY (DashedRectHeight); // height of dashed-line rectangle
			int upperFiberY = DpiHelper.ScaleY (117) + y;
			int midUpperConnToCurve = DpiHelper.ScaleX (176);
			int bottomLowerFiberHeight = DpiHelper.ScaleY (40);
			int unknown1 = DpiHelper.ScaleX (71);
			// The middle length is the width less 176 scaled on each side; width 559 at 96 DPI
			// gives 559 - 352 = 207.
			int futLength = width - midUpperConnToCurve * 2;
			fiberSectionLength = futLength;
			int marginX = DpiHelper.ScaleX (MarginX);
			// From ratio 1.5 the short horizontal runs are one pixel shorter.
			if (DpiHelper.RatioX >= 1.5f)
				unknown1--;
			int marginFibersWithConn = DpiHelper.ScaleY (6);
			int upperFiberBottom = DpiHelper.ScaleX (20);
			int midConnFiberToCurve = DpiHelper.ScaleX (2);
			int bottomConnFiberToCurve = DpiHelper.ScaleX (4);
			int curveHeight = DpiHelper.ScaleX (14);

			// The vertical fiber is 40 tall and ends 6 above upperFiberY, so its top is 46 virtual
			// pixels above that line.
			int lowerFiberY = upperFiberY - marginFibersWithConn - bottomLowerFiberHeight;			
			int lowerFiberJoint = upperFiberBottom + midConnFiberToCurve;
			int upperLeftCurveEndX = lowerFiberJoint + bmpCurveToRight.Width;
			int secondUpperFiberOrigin = upperLeftCurveEndX + marginX + unknown1 + bmpConBlackToYellow.Width;
			int upperFiberJoint = secondUpperFiberOrigin + futLength + bmpConYellowToBlack.Width;
			int upperLeftCurveEndY = lowerFiberY - bmpCurveToRight.Height; 
			int upperFirstConY = upperLeftCurveEndY - bmpConBlackToYellow.Height / 2 + midConnFiberToCurve;
			int rightFiberX = upperFiberJoint + unknown1 + bmpCurveToLeft.Width - bottomConnFiberToCurve;

			posAfterFirstConX = secondUpperFiberOrigin;
			posUpperFiberY = upperFirstConY;
			dashRect = new System.Drawing.Rectangle (upperLeftCurveEndX + marginX + unknown1, upperFirstConY - DpiHelper.ScaleY (5),
				futLength + bmpConYellowToBlack.Width + bmpConBlackToYellow.Width, dashedRectHeight);

			// 0xFF and 0x30 are the ForegroundOpacity and BackgroundOpacity values.
			byte opacity = foreground ? (byte) 0xFF : (byte) 0x30;

			// paint lower-left LINE STAIR
			for (k = 0; k < bottomLowerFiberHeight; )
			{
				if (bottomLowerFiberHeight - k < bmpFiberVertLeft.Height)
					k = bottomLowerFiberHeight - bmpFiberVertLeft.Height;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertLeft, new System.Drawing.Rectangle (lowerFiberJoint + marginX, lowerFiberY + k,
					bmpFiberVertLeft.Width, bmpFiberVertLeft.Height), false, opacity);
				k += bmpFiberVertLeft.Height;
			}

			// upper left red connector
			int redConn = 0;
			if (DpiHelper.RatioX == 1.25f) {
				redConn = 1;
			}
			GraphicsExtensions.DrawBitmapImage (gx, bmpRedConnector, new System.Drawing.Rectangle (upperFiberBottom + marginX - redConn,
				upperFiberY -marginFibersWithConn, bmpRedConnector.Width, bmpRedConnector.Height), false, opacity);
	
			// paint lower-left BIG CURVE
			DrawLargeCurveToRight (gx, lowerFiberJoint + marginX, lowerFiberY - bmpCurveToRight.Height,
				foreground, opacity);

			// small lower-left horizontal
			for (k2 = 0; k2 < unknown1; k2 += bmpFiberHorizon.Width)
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (upperLeftCurveEndX + marginX + k2,
					upperLeftCurveEndY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false, opacity);
			}
			if (foreground)
				// Paint Arrow-Connecting-Line "A" to "Fibers"
				GraphicsExtensions.DrawBitmapImage (gx, bmpConBlackToYellow, 
					new System.Drawing.Rectangle (upperLeftCurveEndX + marginX + unknown1, upperFirstConY,
						bmpConBlackToYellow.Width, bmpConBlackToYellow.Height), false);

			// lower right small horizontal
			k2 = 0;
			// Right horizontal run with pull-back. Before the last tile is pulled back, the strip
			// it will overlap is filled white, so the overlap holds one copy of the tile. With
			// unknown1 71 and a 10-pixel tile, say, k2 reaches 70, toFar is 9, pixels 61 to 70 are
			// whitened and the last tile is drawn at 61.
			while (k2 < unknown1)
			{
				if (unknown1 - k2 < bmpFiberHorizon.Width)
				{
					int toFar = bmpFiberHorizon.Width - (unknown1 - k2);

					if (toFar > 0)
					{
						using (var brushWhite = new SolidBrush (Color.White))
						{
							gx.FillRectangle (brushWhite,
								new System.Drawing.Rectangle (upperFiberJoint + k2 - toFar,
									upperLeftCurveEndY, toFar, bmpFiberHorizon.Height));
						}
					}
					k2 = unknown1 - bmpFiberHorizon.Width;
				}
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (upperFiberJoint + k2,
					upperLeftCurveEndY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false, opacity);
				k2 += bmpFiberHorizon.Width;
			}

			k3 = k2 - unknown1;
			if (k3 > 0)
			{
				using (var brushWhite = new SolidBrush (Color.White))
				{
					gx.FillRectangle (brushWhite,
						new System.Drawing.Rectangle (upperFiberJoint + k2 - k3, 
							upperLeftCurveEndY, k3, bmpFiberHorizon.Height));
				}
			}

			if (foreground)
				// Paint Arrow-Connecting-Line "B" to "Fibers"
				GraphicsExtensions.DrawBitmapImage (gx, bmpConYellowToRed, 
					new System.Drawing.Rectangle (secondUpperFiberOrigin + futLength, upperFirstConY,
						bmpConYellowToRed.Width, bmpConYellowToRed.Height), false);

			// lower right BIG CURVE
			DrawLargeCurveToLeft (gx, upperFiberJoint + unknown1, upperLeftCurveEndY,
				foreground, opacity);

			// lower right fiber vertical
			k = 0;
			// The right vertical run is 3 scaled pixels shorter than the left one, and the black
			// connector is placed at its shortened end.
			bottomLowerFiberHeight -= DpiHelper.ScaleY (3);
			while (k < bottomLowerFiberHeight)
			{
				if (bottomLowerFiberHeight - k < bmpFiberVertRight.Height)
				{
					int toFar = bmpFiberVertRight.Height - (bottomLowerFiberHeight - k);

					if (toFar > 0)
					{
						using (var brushWhite = new SolidBrush (Color.White))
						{
							gx.FillRectangle (brushWhite,
								new System.Drawing.Rectangle (rightFiberX,
									upperLeftCurveEndY + bmpCurveToLeft.Height + k - toFar, toFar, bmpFiberHorizon.Height));
						}
					}
					k = bottomLowerFiberHeight - bmpFiberVertRight.Height;
				}
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertRight, new System.Drawing.Rectangle (rightFiberX, 
					upperLeftCurveEndY + bmpCurveToLeft.Height + k, bmpFiberVertRight.Width, bmpFiberVertRight.Height), false, opacity);
				k += bmpFiberVertRight.Height;
			}

			// lower right black connector
			int mc = 0;
			// The black connector drops one pixel when the vertical ratio is exactly 1.25.
			if(DpiHelper.RatioY == 1.25f){
				mc = 1;
			}
			GraphicsExtensions.DrawBitmapImage (gx, bmpBlackConn,
				new System.Drawing.Rectangle (rightFiberX - midConnFiberToCurve,
					upperLeftCurveEndY + bmpCurveToLeft.Height + bottomLowerFiberHeight - DpiHelper.ScaleY (1) + mc,
					bmpBlackConn.Width, bmpBlackConn.Height), false, opacity);

			if (foreground)
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionA, new System.Drawing.Rectangle (dashRect.X - curveHeight,
					dashRect.Y - curveHeight, bmpPositionA.Width, bmpPositionA.Height), false);
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionB, new System.Drawing.Rectangle (dashRect.X + dashRect.Width,
					dashRect.Y - curveHeight, bmpPositionB.Width, bmpPositionB.Height), false);

				// The middle section is drawn only at full opacity; k -= tile - (futLength - k) is
				// the same pull-back as k = futLength - tile.
				k = 0;
				while (k < futLength)
				{
					if (futLength - k < bmpFiberSection.Width)
						k -= bmpFiberSection.Width - (futLength - k);
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberSection, new System.Drawing.Rectangle (secondUpperFiberOrigin + k,
						upperLeftCurveEndY, bmpFiberSection.Width, bmpFiberSection.Height), false);
					k += bmpFiberSection.Width;
				}
			}
		}

		private static void PaintDuplexUnidirBA (Graphics gx,int width, int y,Font font, UnitRole unitRole, int textTop, bool foreground)
		{
			// Draws the lower duplex row, from a black connector at the left to a red connector at
			// the right, with the small curves at full opacity. The faint pass swaps in the large
			// curves, skips both vertical fibers, the joints and the middle section, and still
			// draws both end connectors. Writes dashRectDuplex, posLowerFiberY, posAfterFirstConX
			// and fiberSectionLength.
			int k = 0;
			int k2 = 0;

			int connectorX = DpiHelper.ScaleX (70);
			int connectorOffsetY = DpiHelper.ScaleY (9);

			int dashedRectHeight = DpiHelper.ScaleY (DashedRectHeight); // height of dashed-line rectangle
			int upperFiberY = DpiHelper.ScaleY (117) + y;
			int midUpperConnToCurve = DpiHelper.ScaleX (177);
			int bottomLowerFiberHeight = DpiHelper.ScaleY (8);
			int unknown1 = DpiHelper.ScaleX (36);
			int marginX = DpiHelper.ScaleX (MarginX);
			int midConnFiberToCurve = DpiHelper.ScaleX (2);
			int bottomConnFiberToCurve = DpiHelper.ScaleX (4);
			int curveHeight = DpiHelper.ScaleX (14);
			int marginUpper = DpiHelper.ScaleX (27);
			int lowerFiberJoint = connectorX + midConnFiberToCurve;
			// The length is the width less 177 on each side plus 2, all scaled; at 96 DPI and
			// width 559 that is 559 - 354 + 2 = 207, matching the upper row at that size.
			int futLength = width - midUpperConnToCurve * 2 + midConnFiberToCurve;
			fiberSectionLength = futLength;
	
			int lowerFiberTopY = upperFiberY - connectorOffsetY - bottomLowerFiberHeight;			
			// x just after joint A: left connector x, small curve, joint A image and the short
			// horizontal run, plus the margin.
			int lowerCurveXBeginsAt = lowerFiberJoint + bmpDuplexCurveToRight.Width + bmpConBlackToYellow.Width + unknown1 + marginX;
			int lowerCurveXEndsAt = lowerCurveXBeginsAt + futLength + bmpConYellowToBlack.Width;
			int horizontalFiberY = lowerFiberTopY - bmpDuplexCurveToRight.Height;
			int connectorY = horizontalFiberY - bmpConBlackToYellow.Height / 2 + midConnFiberToCurve;
			posLowerFiberY  = lowerFiberTopY;
			posAfterFirstConX = lowerCurveXBeginsAt;
			// The rectangle starts one joint width before the section and spans the section plus
			// two joint widths, less one scaled pixel.
			dashRectDuplex = new System.Drawing.Rectangle (lowerCurveXBeginsAt - bmpConBlackToYellow.Width,
				horizontalFiberY - bmpConBlackToYellow.Height + DpiHelper.ScaleY (7),
				futLength + bmpConYellowToBlack.Width * 2 - DpiHelper.ScaleX (1), dashedRectHeight);
			byte opacity = foreground ? (byte) 0xFF : (byte) 0x30;

			// paint lower-left LINE STAIR
			if (foreground)
			{
				for (k = 0; k < bottomLowerFiberHeight; )
				{
					if (bottomLowerFiberHeight - k < bmpFiberVertLeft.Height)
						k = bottomLowerFiberHeight - bmpFiberVertLeft.Height;
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertLeft, new System.Drawing.Rectangle (lowerFiberJoint + marginX,
						lowerFiberTopY + k, bmpFiberVertLeft.Width, bmpFiberVertLeft.Height), false, opacity);
					k += bmpFiberVertLeft.Height;
				}
			}

			// left black connector
			int blackConn = 0;
			if (DpiHelper.RatioY == 1.25f)
			{
				blackConn = 1;
			}
	
			// paint lower-left curve
			if (foreground)
				DrawSmallCurveToRight (gx, lowerFiberJoint + marginX, horizontalFiberY, foreground, opacity);
			else
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpCurveToRight, new System.Drawing.Rectangle (lowerFiberJoint + marginX, 
					horizontalFiberY, bmpCurveToRight.Width, bmpCurveToRight.Height), false, opacity);
				// In the faint pass the top half of the connector's box is whitened before the
				// connector is drawn, so anything already painted in that half does not show
				// through the faint connector.
				using (var brushWhite = new SolidBrush (Color.White))
				{
					gx.FillRectangle (brushWhite, new System.Drawing.Rectangle (connectorX + marginX, 
						upperFiberY - connectorOffsetY - blackConn, bmpBlackConn.Width, bmpBlackConn.Height/2));
				}
			}
			GraphicsExtensions.DrawBitmapImage (gx, bmpBlackConn, new System.Drawing.Rectangle (connectorX + marginX, 
				upperFiberY - connectorOffsetY - blackConn, bmpBlackConn.Width, bmpBlackConn.Height), false, opacity);

			// lower left small horizontal
			k2 = 0;
			while (k2 < unknown1)
			{
				if (unknown1 - k2 < bmpFiberHorizon.Width)
					k2 = unknown1 - bmpFiberHorizon.Width;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (lowerFiberJoint + bmpDuplexCurveToRight.Width + marginX + k2,
					horizontalFiberY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false, opacity);
				k2 += bmpFiberHorizon.Width;
			}

			if (foreground)
			{
				// Paint Arrow-Connecting-Line "A" to "Fibers"
				GraphicsExtensions.DrawBitmapImage (gx, bmpConRedToYellow, 
					new System.Drawing.Rectangle (lowerFiberJoint + bmpDuplexCurveToRight.Width + marginX + unknown1,
						connectorY, bmpConRedToYellow.Width, bmpConRedToYellow.Height), false);

				// Square fibering in the middle
				k2 = 0;
				while (k2 < futLength)
				{
					if (futLength - k2 < bmpFiberSection.Width)
						k2 = futLength - bmpFiberSection.Width;
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberSection, new System.Drawing.Rectangle (lowerCurveXBeginsAt + k2,
						horizontalFiberY, bmpFiberSection.Width, bmpFiberSection.Height), false);
					k2 += bmpFiberSection.Width;
				}

				// Paint Arrow-Connecting-Line "B" to "Fibers"
				GraphicsExtensions.DrawBitmapImage (gx, bmpConYellowToBlack, 
					new System.Drawing.Rectangle (lowerCurveXBeginsAt + futLength, connectorY,
						bmpConYellowToBlack.Width, bmpConYellowToBlack.Height), false);
			}

			// right small horizontal
			k2 = 0;
			// The right run is one scaled pixel shorter than the left one, which also moves the
			// right curve, vertical fiber and red connector one pixel left.
			unknown1 -= DpiHelper.ScaleY (1);
			while (k2 < unknown1)
			{
				if (unknown1 - k2 < bmpFiberHorizon.Width)
					k2 = unknown1 - bmpFiberHorizon.Width;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (lowerCurveXEndsAt + k2,
					horizontalFiberY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false, opacity);
				k2 += bmpFiberHorizon.Width;
			}

			if (foreground)
				DrawSmallCurveToLeft (gx, lowerCurveXEndsAt + unknown1, lowerFiberTopY - bmpDuplexCurveToLeft.Height,
					foreground, opacity);
			else
				GraphicsExtensions.DrawBitmapImage (gx, bmpCurveToLeft, new System.Drawing.Rectangle (lowerCurveXEndsAt + unknown1 - (bmpCurveToLeft.Width - bmpDuplexCurveToLeft.Width),
					lowerFiberTopY - bmpDuplexCurveToLeft.Height, bmpCurveToLeft.Width, bmpCurveToLeft.Height), false, opacity);

			// lower right connecting fiber
			k = 0;
			// Adding 3 scaled pixels back makes the right vertical 11 tall at 96 DPI; the loop
			// below has no pull-back and draws whole tiles until it covers that height.
			bottomLowerFiberHeight += DpiHelper.ScaleY (3);
			if (foreground)
			{
				while (k < bottomLowerFiberHeight)
				{
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertRight, new System.Drawing.Rectangle (lowerCurveXEndsAt + unknown1 + bmpDuplexCurveToLeft.Width - bottomConnFiberToCurve,
						lowerFiberTopY + k, bmpFiberVertRight.Width, bmpFiberVertRight.Height), false, opacity);
					k += bmpFiberVertRight.Height;
				}
			}

			// lower right red connector
			int redMargin = 0;
			// Exact ratio test: only a vertical ratio of 1.5 lifts the red connector one pixel.
			if(DpiHelper.RatioY == 1.5f)
			{
				redMargin = 1;
			}
			int redPosX = DpiHelper.ScaleX (6);
			GraphicsExtensions.DrawBitmapImage (gx, bmpRedConnector,
				new System.Drawing.Rectangle (lowerCurveXEndsAt + unknown1 + bmpDuplexCurveToLeft.Width - redPosX,
					lowerFiberTopY + bottomLowerFiberHeight - redMargin, bmpRedConnector.Width, bmpRedConnector.Height), false, opacity);

			// paint "PositionA" / "PositionB" indicators
			if (foreground)
			{
				// The markers go marginUpper (27 scaled) below the rectangle's top, under the
				// lower row, not above it as in the upper row.
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionA, new System.Drawing.Rectangle (dashRectDuplex.X - curveHeight,
					dashRectDuplex.Y + marginUpper, bmpPositionA.Width, bmpPositionA.Height), false);
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionB, new System.Drawing.Rectangle (dashRectDuplex.X + dashRectDuplex.Width,
					dashRectDuplex.Y + marginUpper, bmpPositionB.Width, bmpPositionB.Height), false);
			}
		}

		private static void PaintDuplexBidirAB (Graphics gx,int width, int y,Font font, UnitRole unitRole, int textTop, bool foreground)
		{
			// Upper row with the connector colors swapped relative to PaintDuplexUnidirAB: black
			// at the left, red at the right, RedToYellow at joint A and YellowToBlack at joint B.
			// The faint pass keeps the left connector, both large curves and both verticals, but
			// drops the joints, the right horizontal, the red connector, the markers and the
			// middle section. Writes dashRect, posAfterFirstConX, posUpperFiberY and
			// fiberSectionLength.
			int k = 0;
			int k2 = 0;
			int connectorX = DpiHelper.ScaleX (70);
			int connectorOffsetY = DpiHelper.ScaleY (9);

			int dashedRectHeight = DpiHelper.ScaleY (DashedRectHeight); // height of dashed-line rectangle
			int upperFiberY = DpiHelper.ScaleY (117) + y;
			int midUpperConnToCurve = DpiHelper.ScaleX (176);
			int bottomLowerFiberHeight = DpiHelper.ScaleY (40);
			int unknown1 = DpiHelper.ScaleX (21);
			int marginX = DpiHelper.ScaleX (MarginX);
			int marginFibersWithConn = DpiHelper.ScaleY (6);
			int midConnFiberToCurve = DpiHelper.ScaleX (2);
			int bottomConnFiberToCurve = DpiHelper.ScaleX (4);
			int curveHeight = DpiHelper.ScaleX (14);
			int futLength = width - midUpperConnToCurve * 2;
			fiberSectionLength = futLength;

			int lowerFiberJoint = connectorX + midConnFiberToCurve;
			int lowerFiberY = upperFiberY - marginFibersWithConn - bottomLowerFiberHeight;			
			int upperLeftCurveEndX = lowerFiberJoint + bmpCurveToRight.Width;
			int secondUpperFiberOrigin = upperLeftCurveEndX + marginX + unknown1 + bmpConYellowToBlack.Width;
			int upperFiberJoint = secondUpperFiberOrigin + futLength + bmpConRedToYellow.Width;
			int upperLeftCurveEndY = lowerFiberY - bmpCurveToRight.Height; 
			int upperFirstConY = upperLeftCurveEndY - bmpConYellowToBlack.Height / 2 + midConnFiberToCurve;
			int rightFiberX = upperFiberJoint + unknown1 + bmpCurveToLeft.Width - bottomConnFiberToCurve;

			posAfterFirstConX = secondUpperFiberOrigin;
			posUpperFiberY = upperFirstConY;
			byte opacity = foreground ? (byte) 0xFF : (byte) 0x30;
			dashRect = new System.Drawing.Rectangle (upperLeftCurveEndX + marginX + unknown1, upperFirstConY - DpiHelper.ScaleY (5),
				futLength + bmpConYellowToBlack.Width + bmpConRedToYellow.Width, dashedRectHeight);

			// paint lower-left LINE STAIR
			for (k = 0; k < bottomLowerFiberHeight; )
			{
				if (bottomLowerFiberHeight - k < bmpFiberVertLeft.Height)
					k = bottomLowerFiberHeight - bmpFiberVertLeft.Height;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertLeft, new System.Drawing.Rectangle (lowerFiberJoint + marginX, lowerFiberY + k,
					bmpFiberVertLeft.Width, bmpFiberVertLeft.Height), false, opacity);
				k += bmpFiberVertLeft.Height;
			}

			// LOWER LEFT BIG BIDIR 
			GraphicsExtensions.DrawBitmapImage (gx, bmpBlackConn, new System.Drawing.Rectangle (connectorX + marginX,
				upperFiberY - connectorOffsetY, bmpBlackConn.Width, bmpBlackConn.Height), false, opacity);
			DrawLargeCurveToRight (gx, lowerFiberJoint + marginX, lowerFiberY - bmpCurveToRight.Height,
				foreground, opacity);

			// small lower-left horizontal
			k2 = 0;
			while (k2 < unknown1)
			{
				if (unknown1 - k2 < bmpFiberHorizon.Width)
					k2 = unknown1 - bmpFiberHorizon.Width;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (upperLeftCurveEndX + marginX + k2,
					upperLeftCurveEndY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false, opacity);
				k2 += bmpFiberHorizon.Width;
			}

			// At ratio exactly 1.5, joint A, the right horizontal and the right curve move 3
			// pixels left, and rightFiberX moves by the same amount below so the vertical stays
			// under the curve.
			if (DpiHelper.RatioX == 1.5f)
				unknown1 -= 3;

			if (foreground)
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpConRedToYellow, new System.Drawing.Rectangle (upperLeftCurveEndX + marginX + unknown1,
					upperFirstConY, bmpConRedToYellow.Width, bmpConRedToYellow.Height), false, opacity);

				// small lower-right horizontal
				k2 = 0;
				while (k2 < unknown1)
				{
					if (unknown1 - k2 < bmpFiberHorizon.Width)
						k2 = unknown1 - bmpFiberHorizon.Width;
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, new System.Drawing.Rectangle (upperFiberJoint + k2,
						upperLeftCurveEndY, bmpFiberHorizon.Width, bmpFiberHorizon.Height), false, opacity);
					k2 += bmpFiberHorizon.Width;
				}
				GraphicsExtensions.DrawBitmapImage (gx, bmpConYellowToBlack, 
					new System.Drawing.Rectangle (secondUpperFiberOrigin + futLength, upperFirstConY,
						bmpConYellowToBlack.Width, bmpConYellowToBlack.Height), false, opacity);
			}

			// lower right BIG CURVE
			DrawLargeCurveToLeft (gx, upperFiberJoint + unknown1, upperLeftCurveEndY,
				foreground, opacity);

			// lower right fiber vertical
			k = 0;
			if (DpiHelper.RatioX == 1.5f)
				rightFiberX -= 3;
			while (k < bottomLowerFiberHeight)
			{
				if (bottomLowerFiberHeight - k < bmpFiberVertRight.Height)
					k = bottomLowerFiberHeight - bmpFiberVertRight.Height;
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertRight, new System.Drawing.Rectangle (rightFiberX, 
					upperLeftCurveEndY + bmpCurveToLeft.Height + k, bmpFiberVertRight.Width, bmpFiberVertRight.Height), false, opacity);
				k += bmpFiberVertRight.Height;
			}

			if (foreground)
			{
				// lower right red connector
				GraphicsExtensions.DrawBitmapImage (gx, bmpRedConnector,
					new System.Drawing.Rectangle (rightFiberX - midConnFiberToCurve,
						upperLeftCurveEndY + bmpCurveToLeft.Height + bottomLowerFiberHeight - DpiHelper.ScaleY (1), 
						bmpRedConnector.Width, bmpRedConnector.Height), false, opacity);

				// Paint "PositionA" / "PositionB" indicators
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionA, new System.Drawing.Rectangle (dashRect.X - curveHeight,
					dashRect.Y - curveHeight, bmpPositionA.Width, bmpPositionA.Height), false);
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionB, new System.Drawing.Rectangle (dashRect.X + dashRect.Width,
					dashRect.Y - curveHeight, bmpPositionB.Width, bmpPositionB.Height), false);

				// Square fibering in the middle
				k = 0;
				while (k < futLength)
				{
					if (futLength - k < bmpFiberSection.Width)
						k -= bmpFiberSection.Width - (futLength - k);
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberSection, new System.Drawing.Rectangle (secondUpperFiberOrigin + k,
						upperLeftCurveEndY, bmpFiberSection.Width, bmpFiberSection.Height), false);
					k += bmpFiberSection.Width;
				}
			}
		}

		private static void PaintDuplexBidirBA (Graphics gx,int width, int y,Font font, UnitRole unitRole, int textTop, bool foreground)
		{
			// Lower row mirrored from PaintDuplexUnidirBA: red connector at the left, black at the
			// right, BlackToYellow at joint A and YellowToRed at joint B, with small curves in
			// both passes. Only the full-opacity pass draws the red connector, the joints, the
			// middle section, the right vertical, the black connector and the markers. Writes
			// dashRectDuplex, posLowerFiberY, posAfterFirstConX and fiberSectionLength.
			int k = 0;
			int k2 = 0;
			int k3 = 0;

			int connectorOffsetY = DpiHelper.ScaleY (9);

			int dashedRectHeight = DpiHelper.ScaleY (DashedRectHeight); // height of dashed-line rectangle
			int upperFiberY = DpiHelper.ScaleY (117) + y;
			int midUpperConnToCurve = DpiHelper.ScaleX (177);
			int patchHeight = DpiHelper.ScaleY (8);
			int connectionUpperLimit = DpiHelper.ScaleX (86);
			int marginX = DpiHelper.ScaleX (MarginX);
			int marginFibersWithConn = DpiHelper.ScaleY (6);
			int upperFiberBottom = DpiHelper.ScaleX (20);
			// At 96 DPI this is upperFiberY - 17, the same as lowerFiberTopY, and the loop below
			// covers 8 + 3 = 11 pixels down to upperFiberY - 6, where the red connector's top is.
			int leftFiberTopY = upperFiberY - marginFibersWithConn - patchHeight - DpiHelper.ScaleY (3);
			int midConnFiberToCurve = DpiHelper.ScaleX (2);
			int bottomConnFiberToCurve = DpiHelper.ScaleX (4);
			int curveHeight = DpiHelper.ScaleX (14);
			int marginUpper = DpiHelper.ScaleX (27);
			int futLength = width - midUpperConnToCurve * 2 + midConnFiberToCurve;
			fiberSectionLength = futLength;
			int lowerFiberJoint = upperFiberBottom + midConnFiberToCurve;

			int lowerFiberTopY = upperFiberY - connectorOffsetY - patchHeight;
			int lowerCurveXEndsAt = lowerFiberJoint + bmpDuplexCurveToRight.Width + bmpConBlackToYellow.Width + connectionUpperLimit + marginX;
			int rightFiberX = lowerCurveXEndsAt + futLength + bmpConYellowToRed.Width;
			int horizontalFiberY = lowerFiberTopY - bmpDuplexCurveToRight.Height;

			posLowerFiberY  = lowerFiberTopY;
			posAfterFirstConX = lowerCurveXEndsAt;
			byte opacity = foreground ? (byte) 0xFF : (byte) 0x30;
			dashRectDuplex = new System.Drawing.Rectangle (lowerCurveXEndsAt - bmpConBlackToYellow.Width,
				horizontalFiberY - bmpConYellowToRed.Height + DpiHelper.ScaleY (7),
				futLength + bmpConYellowToBlack.Width * 2, dashedRectHeight);

			// upper left input line, LOWER LEFT BIG BIDIR 
			k = 0;
			int extraHeight = DpiHelper.ScaleY (3);
			while (k < patchHeight + extraHeight)
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertLeft, new System.Drawing.Rectangle (lowerFiberJoint + marginX, leftFiberTopY + k,
					bmpFiberVertLeft.Width, bmpFiberVertLeft.Height), false, opacity);
				k += bmpFiberVertLeft.Height;
			}
			if (foreground)
			{
				int red = 0;
				if (DpiHelper.RatioX == 1.25f){
					red = 1;
				}
				GraphicsExtensions.DrawBitmapImage (gx, bmpRedConnector,
					new System.Drawing.Rectangle (upperFiberBottom + marginX - red, upperFiberY - marginFibersWithConn,
						bmpRedConnector.Width, bmpRedConnector.Height), false, opacity);
			}
	
			DrawSmallCurveToRight (gx, lowerFiberJoint + marginX, leftFiberTopY - bmpDuplexCurveToRight.Height, foreground, opacity);

			// The horizontal run is stepped in whole tiles, with no pull-back.
			for (k2 = 0; k2 < connectionUpperLimit; k2 += bmpFiberHorizon.Width)
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, 
					new System.Drawing.Rectangle (lowerFiberJoint + bmpDuplexCurveToRight.Width + marginX + k2,
						leftFiberTopY - bmpDuplexCurveToRight.Height,
						bmpFiberHorizon.Width, bmpFiberHorizon.Height), false, opacity);
			}	

			if (foreground)
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpConBlackToYellow, new System.Drawing.Rectangle (lowerFiberJoint + bmpDuplexCurveToRight.Width + marginX + connectionUpperLimit,
					horizontalFiberY - bmpConBlackToYellow.Height / 2 + midConnFiberToCurve, bmpConBlackToYellow.Width, bmpConBlackToYellow.Height), false, opacity);
				k2 = 0;
				while (k2 < futLength)
				{
					if (futLength - k2 < bmpFiberSection.Width)
						k2 = futLength - bmpFiberSection.Width;
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberSection, new System.Drawing.Rectangle (lowerCurveXEndsAt + k2, horizontalFiberY,
						bmpFiberSection.Width, bmpFiberSection.Height), false, opacity);
					k2 += bmpFiberSection.Width;
				}
				GraphicsExtensions.DrawBitmapImage (gx, bmpConYellowToRed, new System.Drawing.Rectangle (lowerCurveXEndsAt + futLength, horizontalFiberY - bmpConYellowToRed.Height /2 + midConnFiberToCurve,
					bmpConYellowToRed.Width, bmpConYellowToRed.Height), false, opacity);
			}
			k2 = 0;
			// The right run is one scaled pixel shorter than the left one and also moves the right
			// curve, vertical and black connector.
			connectionUpperLimit -= DpiHelper.ScaleX (1);
			// No pull-back in this loop, so the last tile can run past connectionUpperLimit; the
			// step after it paints that excess white.
			while (k2 < connectionUpperLimit)
			{
				GraphicsExtensions.DrawBitmapImage (gx, bmpFiberHorizon, 
					new System.Drawing.Rectangle (rightFiberX + k2, horizontalFiberY,
						bmpFiberHorizon.Width, bmpFiberHorizon.Height), false,
						opacity);
				k2 += bmpFiberHorizon.Width;
			}
			// k3 is the overshoot: with 85 pixels and a 10-pixel tile, say, k2 ends at 90, k3 is 5
			// and pixels 85 to 90 are whitened.
			k3 = k2 - connectionUpperLimit;
			if (k3 > 0)
			{
				using (var brushWhite = new SolidBrush (Color.White))
				{
					gx.FillRectangle (brushWhite, 
						new System.Drawing.Rectangle (rightFiberX + k2 - k3,
							horizontalFiberY, k3, bmpFiberHorizon.Height));
				}
			}

			DrawSmallCurveToLeft (gx, rightFiberX + connectionUpperLimit, 
				horizontalFiberY, foreground, opacity);

			if (foreground)
			{
				k = 0;
				// Adds 3 unscaled pixels to the right vertical, where the other painters use
				// ScaleY(3).
				patchHeight += 3;
				while (k < patchHeight)
				{
					if (patchHeight - k < bmpFiberVertRight.Height)
					{
						k = patchHeight - bmpFiberVertRight.Height;
					}
					GraphicsExtensions.DrawBitmapImage (gx, bmpFiberVertRight, new System.Drawing.Rectangle (rightFiberX + connectionUpperLimit + bmpDuplexCurveToLeft.Width - bottomConnFiberToCurve,
						lowerFiberTopY + k, bmpFiberVertRight.Width, bmpFiberVertRight.Height), false, opacity);
					k += bmpFiberVertRight.Height;
				}
			}
			// x of the right vertical fiber, reused for the black connector, which is shifted left
			// by midConnFiberToCurve.
			int x = rightFiberX + connectionUpperLimit + bmpDuplexCurveToLeft.Width - bottomConnFiberToCurve;
			if (foreground)
			{
				// last black connector
				GraphicsExtensions.DrawBitmapImage (gx, bmpBlackConn,
					new System.Drawing.Rectangle (x - midConnFiberToCurve, upperFiberY - connectorOffsetY, 
						bmpBlackConn.Width, bmpBlackConn.Height), false, opacity);
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionA, new System.Drawing.Rectangle (dashRectDuplex.X - curveHeight,
					dashRectDuplex.Y + marginUpper, bmpPositionA.Width, bmpPositionA.Height), false, opacity);
				GraphicsExtensions.DrawBitmapImage (gx, bmpPositionB, new System.Drawing.Rectangle (dashRectDuplex.X + dashRectDuplex.Width,
					dashRectDuplex.Y + marginUpper, bmpPositionB.Width, bmpPositionB.Height), false, opacity);
			}
		}

		private static void PaintFaceplates (Graphics gx, int width, int y)
		{
			// Draws the same faceplate image at both ends, with its top at ScaleY(117) + y, the
			// same line as upperFiberY in the duplex painters. From ratio 1.25 both move 2 pixels
			// up; from 1.5 the left one also moves 1 pixel left and the right one loses its
			// 1-pixel shift right.
			int imgWidth = bmpBaseSourceMeter.Width;
			int imgHeight = bmpBaseSourceMeter.Height;
			int textTop = DpiHelper.ScaleY (117) + y;
			int marginX = DpiHelper.ScaleX (MarginX);
			int leftMarginCorrection = 1;
			int leftOffsetCorrection = 0;
			int tropOffsetCorrection = 0;
			float ratioX = DpiHelper.RatioX;

			if (ratioX >= 1.5f)
			{
				leftMarginCorrection = 0;
				leftOffsetCorrection = 1;
				tropOffsetCorrection = 2;
			}
			else if (ratioX >= 1.25f)
			{
				tropOffsetCorrection = 2;
			}
			
			// upper right source 
			GraphicsExtensions.DrawBitmapImage (gx, bmpBaseSourceMeter, new System.Drawing.Rectangle (width - imgWidth - marginX + leftMarginCorrection,
				textTop - tropOffsetCorrection, imgWidth, imgHeight), false);

			// upper left source 
			GraphicsExtensions.DrawBitmapImage (gx, bmpBaseSourceMeter, new System.Drawing.Rectangle (marginX - leftOffsetCorrection,
				textTop - tropOffsetCorrection, imgWidth, imgHeight), false);
		}

		private static void PaintMainRemote (Graphics gx, UnitRole unitRole, Font font, int textTop, int width)
		{
			// mainPos is 66 scaled minus half the measured Main width, and remotePos is width - 22
			// scaled minus half the Remote width. The role that equals unitRole gets a filled
			// rounded box of radius 8 and its text drops one pixel; any other role leaves both
			// labels plain.
			SizeF dimMain = gx.MeasureString (SharedResources.Main, font);
			SizeF dimRemote = gx.MeasureString (SharedResources.Remote, font);
			int mainPos = DpiHelper.ScaleX (066) - ((int) dimMain.Width / 2);
			int remotePos = width - DpiHelper.ScaleX (022) - ((int) dimRemote.Width / 2);
			// The box spans from mainPos - w/2 - 7 to mainPos + w/2 + 5; for a 30-pixel label at
			// 96 DPI mainPos is 66 - 15 = 51 and the box runs from 29 to 71.
			Rectangle rectMain = new System.Drawing.Rectangle ((mainPos - ((int) (dimMain.Width / 2) + 7)), textTop,
				(int) (dimMain.Width + 12), (int) (dimMain.Height + 2));
			Rectangle rectRemote = new System.Drawing.Rectangle ((remotePos - ((int) (dimRemote.Width / 2) + 6)), textTop,
				(int) (dimRemote.Width + 12), (int) (dimRemote.Height + 2));

			using (var penBlue = new Pen (Color.FromArgb (0xFF, 0xC0, 0x00)))
			using (var brushBlue = new SolidBrush (Color.FromArgb (0xFF, 0xC0, 0x00)))
			{
				if (unitRole == UnitRole.Main)
				{
					GraphicsExtensions.DrawAndFillRoundedRectangle (gx, penBlue, brushBlue, rectMain, 8);
					GraphicsExtensions.DrawCenteredString (gx, SharedResources.Main, new Point (mainPos, textTop + 1), font);
				}
				else
					GraphicsExtensions.DrawCenteredString (gx, SharedResources.Main, new Point (mainPos, textTop), font);

				if (unitRole == UnitRole.Remote)
				{
					GraphicsExtensions.DrawAndFillRoundedRectangle (gx, penBlue, brushBlue, rectRemote, 8);
					GraphicsExtensions.DrawCenteredString (gx, SharedResources.Remote, new Point (remotePos + 1, textTop + 1), font);
				}
				else
					GraphicsExtensions.DrawCenteredString (gx, SharedResources.Remote, new Point (remotePos + 1, textTop), font);
			}
		}

		private static void PaintArrowIndicator (Graphics gx, Color arrowColor, int x, int y, bool onTop)
		{
			if (arrowColor.IsEmpty)
				return;

			// Arrow's width is twice its height
			int w = DpiHelper.ScaleX (20);
			int h = w / 2;

			using (Brush brush = new SolidBrush (arrowColor))
			{
				// Top arrow: base along y from x - w to x, apex h below at x - h, so it points
				// down. At 96 DPI w is 20 and h is 10; with x 110 the base spans 90 to 110 and the
				// apex is at 100. The other branch mirrors this to the right of x, pointing up
				// from y.
				if (onTop)
				{
					Point p1 = new Point (x, y);
					Point p2 = new Point (x - w, y);
					Point p3 = new Point (x - h, y + h);
					Point p4 = new Point (x, y);

					gx.FillPolygon (brush, new Point [] { p1, p2, p3, p4 });
				}
				else
				{
					Point p1 = new Point (x, y);
					Point p2 = new Point (x + w, y);
					Point p3 = new Point (x + h, y - h);
					Point p4 = new Point (x, y);

					gx.FillPolygon (brush, new Point [] { p1, p2, p3, p4 });
				}
			}
		}

		private static void PaintReferenceRectangle (Graphics gx, ReferenceMethod method, LinkViewDisplay display)
		{
			// Unspecified draws nothing, and so does any value the switch below does not list.
			if (method == ReferenceMethod.Unspecified)
				return;

			bool topDisplayed = IsTopDisplayed (display);
			bool bottomDisplayed = IsBottomDisplayed (display);

			using (Pen pen = new Pen (Color.Black))
			{
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

				// After, BeforeAndAfter and PositionAB outline the whole rectangle, joints
				// included. Before trims one connector width off the right end. BetweenEnds moves
				// the left edge right by a connector width less 1 and trims a connector width per
				// end; e.g. x 100, width 260 and a 20-pixel connector give x 119 and width 220.
				switch (method)
				{
					case ReferenceMethod.After:
					case ReferenceMethod.BeforeAndAfter:
					case ReferenceMethod.PositionAB:
						// dashRect is drawn only when the upper row is shown and dashRectDuplex
						// only when the lower row is, because each is refreshed only by its own
						// row's painters.
						if (topDisplayed)
							gx.DrawRectangle (pen, dashRect);
						if (bottomDisplayed)
							gx.DrawRectangle (pen, dashRectDuplex);
					break;

					case ReferenceMethod.Before:
						if (topDisplayed)
							gx.DrawRectangle (pen, dashRect.X, dashRect.Y, dashRect.Width - bmpConn.Width, dashRect.Height);
						if (bottomDisplayed)
							gx.DrawRectangle (pen, dashRectDuplex.X, dashRectDuplex.Y, dashRectDuplex.Width - bmpConn.Width, dashRectDuplex.Height);
					break;

					case ReferenceMethod.BetweenEnds:
						if (topDisplayed)
							gx.DrawRectangle (pen, dashRect.X + bmpConn.Width - 1, dashRect.Y, dashRect.Width - bmpConn.Width * 2, dashRect.Height);
						if (bottomDisplayed)
							gx.DrawRectangle (pen, dashRectDuplex.X + bmpConn.Width - 1, dashRectDuplex.Y, dashRectDuplex.Width - bmpConn.Width * 2, dashRectDuplex.Height);
					break;
				}
			}
		}

		private static void PaintLinkElements (Graphics gx, Font font, int nbConnectors, int nbSplices, int futWidth,
			LinkViewDisplay display, int textTop)
		{
			// The cap is the number of connector widths that fit in futWidth, at most 4; e.g.
			// futWidth 289 and a 20-pixel connector give min(14, 4) = 4.
			int maxIcons = Math.Min (futWidth / bmpConn.Width, MaxNbIconsOnDut);
			int nbIcons = nbConnectors - 2; // Subtract those in DUTs
			int nbElements = nbIcons + nbSplices; // This includes connectors AND splices
			float space = 0;
			bool topDisplayed = IsTopDisplayed (display);
			bool bottomDisplayed = IsBottomDisplayed (display);

			if (nbElements <= maxIcons)
			{
				// Arrange connections on the fiber in a symmetrical manner
				space = (float) (fiberSectionLength - (nbElements * bmpConn.Width)) / (float) (nbElements + 1);
				int nbConnectionsLeft = 0;
				// Connectors fill the first nbIcons slots and splices the rest; when nbElements is
				// zero or below, the loop draws nothing.
				for (int i = 0; i < nbElements; i++)
				{
					if (nbConnectionsLeft < nbIcons)
					{
						if (topDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpConn, new System.Drawing.Rectangle (posAfterFirstConX + (int) (space * (i + 1)) + (i * bmpConn.Width),
								posUpperFiberY, bmpConn.Width, bmpConn.Height));
						if (bottomDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpConn, new System.Drawing.Rectangle (posAfterFirstConX + (int) (space * (i + 1)) + (i * bmpConn.Width),
								posLowerFiberY - bmpDuplexCurveToRight.Height - bmpConBlackToYellow.Height / 2 + 2, bmpConn.Width, bmpConn.Height));
						nbConnectionsLeft++;
					}
					else
					{
						// Splices sit 5 scaled pixels lower than connectors on the upper row and 7
						// on the lower row, plus one pixel when the vertical ratio is exactly
						// 1.25.
						int correctionOffsetY = 0;
						if (DpiHelper.RatioY == 1.25f){
							correctionOffsetY = 1;
						}
						if (topDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpSplice, new System.Drawing.Rectangle (posAfterFirstConX + (int) (space * (i + 1)) + (i * bmpConn.Width),
								posUpperFiberY + DpiHelper.ScaleY (5) + correctionOffsetY, bmpSplice.Width, bmpSplice.Height));
						if (bottomDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpSplice, new System.Drawing.Rectangle (posAfterFirstConX + (int) (space * (i + 1)) + (i * bmpConn.Width),
								posLowerFiberY - bmpDuplexCurveToRight.Height - bmpConBlackToYellow.Height / 2 + DpiHelper.ScaleY (7) + correctionOffsetY, bmpSplice.Width, bmpSplice.Height));
					}
				}
			}
			else
			{
				// Arrange icons in two "groups", and advertise the number of elements in each group


				// Arrange the two "groups": connections on left, splices on right
				nbElements = (nbIcons > 0 ? 1 : 0);
				if (nbSplices > 0)
					nbElements++;
				if (nbElements > 0)
				{
					space = (float) (fiberSectionLength - (nbElements * bmpConn.Width)) / (float) (nbElements + 1);
					int x = posAfterFirstConX + (int) space;

					// Draw connections and splices on their respective lines
					if (nbIcons > 0)
					{
						// The count label is centered over the icon at textTop; one connector uses
						// the singular text, more use LinkDefConnections formatted with the count.
						GraphicsExtensions.DrawCenteredString (gx,
							(nbIcons > 1 ? String.Format (Resources.LinkDefConnections, nbIcons) : Resources.LinkDefConnection),
							new Point (x + bmpConn.Width / 2, textTop),
							font);
						if (topDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpConn, new System.Drawing.Rectangle (x, posUpperFiberY,
								bmpConn.Width, bmpConn.Height));
						if (bottomDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpConn, new System.Drawing.Rectangle (x,
								posLowerFiberY - bmpDuplexCurveToRight.Height - bmpConBlackToYellow.Height / 2 + 2, bmpConn.Width, bmpConn.Height));
						// Moves past the connector and one gap, so the splice group takes the
						// second slot; with no connectors it takes the first.
						x += bmpConn.Width + (int) (space);
					}
					if (nbSplices > 0)
					{
						int optYOffset = 0;
						// A vertical ratio of exactly 1.5 drops the lower splice one pixel; the
						// upper splice gets no such nudge in this branch.
						if(DpiHelper.RatioY == 1.5f){
							optYOffset = 1;
						}
						GraphicsExtensions.DrawCenteredString (gx,
							(nbSplices > 1 ? String.Format (Resources.LinkDefSplices, nbSplices) : Resources.LinkDefSplice),
							new Point (x + bmpSplice.Width / 2, textTop),
							font);
						if (topDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpSplice, new System.Drawing.Rectangle (x, posUpperFiberY + DpiHelper.ScaleY (5),
								bmpSplice.Width, bmpSplice.Height));
						if (bottomDisplayed)
							GraphicsExtensions.DrawBitmapImage (gx, bmpSplice, new System.Drawing.Rectangle (x,
								posLowerFiberY - bmpDuplexCurveToRight.Height - bmpConBlackToYellow.Height / 2 + optYOffset + DpiHelper.ScaleY (7), bmpSplice.Width, bmpSplice.Height));
					}
				}
			}
		}

		private static void PaintPonLegend (Graphics gx, Font font, int x, int y)
		{
			// Draws one row left to right from (x, y): the PonMode label formatted with
			// LblWithColon, the upstream icon and text, the downstream icon and text, then after
			// 20 more scaled pixels the CO and premises icons with their texts. Each step moves x
			// by the item's width; text widths are rounded up so the next item never starts inside
			// the text. Gaps are 2 scaled pixels after an icon and 10 after a text.
			PD_InitPonLegendImages ();

			int smallGap = DpiHelper.ScaleX (2);
			int bigGap = DpiHelper.ScaleX (10);
			string s = String.Empty;

			using (var brushText = new SolidBrush (RalsanexColors.NormalText))
			{
				string label = String.Format (Resources.LblWithColon, Resources.PonMode);
				gx.DrawString (label, font, brushText, x, y);
				x += (int) Math.Ceiling (gx.MeasureString (label, font).Width);

				GraphicsExtensions.DrawBitmapImage (gx, bmpUpstream, 
					new System.Drawing.Rectangle (x, y, bmpUpstream.Width, bmpUpstream.Height), false);
				x += bmpUpstream.Width + smallGap;
				s = Resources.Upstream;
				gx.DrawString (s, font, brushText, x, y);
				x += (int) Math.Ceiling (gx.MeasureString (s, font).Width) + bigGap;

				GraphicsExtensions.DrawBitmapImage (gx, bmpDownstream,
					new System.Drawing.Rectangle (x, y, bmpDownstream.Width, bmpDownstream.Height), false);
				x += bmpDownstream.Width + smallGap;
				s = Resources.Downstream;
				gx.DrawString (s, font, brushText, x, y);
				x += (int) Math.Ceiling (gx.MeasureString (s, font).Width) + bigGap;

				x += DpiHelper.ScaleX (20);

				// The PON icons are drawn one pixel above y, unlike the arrow icons.
				GraphicsExtensions.DrawBitmapImage (gx, bmpPonCO16,
					new System.Drawing.Rectangle (x, y - 1, bmpPonCO16.Width, bmpPonCO16.Height), false);
				x += bmpPonCO16.Width + smallGap;
				s = Resources.CentralOffice;
				gx.DrawString (s, font, brushText, x, y);
				x += (int) Math.Ceiling (gx.MeasureString (s, font).Width) + bigGap;

				GraphicsExtensions.DrawBitmapImage (gx, bmpPonPr16,
					new System.Drawing.Rectangle (x, y - 1, bmpPonPr16.Width, bmpPonPr16.Height), false);
				x += bmpPonPr16.Width + smallGap;
				s = Resources.Premises;
				gx.DrawString (s, font, brushText, x, y);
			}
		}


		private static void PaintPowerMeter (Graphics gx,int y, int width, int height)
		{
			// Same centering as PaintTestFlowNoResult, with the NoLinkViewForManual message.
			using (var brushBlack = new SolidBrush (Color.Black))
			using (var font = RalsanexFonts.CreateDefault (12))
			{
				var dimFont = gx.MeasureString (Resources.NoLinkViewForManual, font);

				gx.DrawString (Resources.NoLinkViewForManual, font, brushBlack, ((width - dimFont.Width) / 2), y + (height / 4));
			}
		}

		private static bool IsTopDisplayed (LinkViewDisplay display)
		{
			// Every display except the two BA-only ones shows the upper row, including Simplex;
			// PaintToGraphics never asks about the two manual views.
			return (display != LinkViewDisplay.DuplexUnidirBA &&
				display != LinkViewDisplay.DuplexBidirBA);
		}

		private static bool IsBottomDisplayed (LinkViewDisplay display)
		{
			// True exactly for the displays whose case calls PaintDuplexUnidirBA or
			// PaintDuplexBidirBA, the only writers of dashRectDuplex and posLowerFiberY.
			return (display == LinkViewDisplay.DuplexUnidir ||
				display == LinkViewDisplay.DuplexMixedA ||
				display == LinkViewDisplay.DuplexMixedB ||
				display == LinkViewDisplay.DuplexUnidirBA ||
				display == LinkViewDisplay.DuplexBidirBA);
		}

		private static void DrawLargeCurveToRight (Graphics gx, int x, int y, bool foreground, byte opacity)
		{
			// Draws bmpCurveToRight at its natural size with its top-left at (x, y) and the given
			// opacity; the three helpers below do the same with their own images.
			GraphicsExtensions.DrawBitmapImage (gx, bmpCurveToRight, new System.Drawing.Rectangle (x, y, bmpCurveToRight.Width, bmpCurveToRight.Height), false, opacity);
		}

		private static void DrawLargeCurveToLeft (Graphics gx, int x, int y, bool foreground, byte opacity)
		{
			GraphicsExtensions.DrawBitmapImage (gx, bmpCurveToLeft, new System.Drawing.Rectangle (x, y, bmpCurveToLeft.Width, bmpCurveToLeft.Height), false, opacity);
		}

		private static void DrawSmallCurveToRight (Graphics gx, int x, int y, bool foreground, byte opacity)
		{
			GraphicsExtensions.DrawBitmapImage (gx, bmpDuplexCurveToRight, 
				new System.Drawing.Rectangle (x, y, bmpDuplexCurveToRight.Width, bmpDuplexCurveToRight.Height), false, opacity);
		}

		private static void DrawSmallCurveToLeft (Graphics gx, int x, int y, bool foreground, byte opacity)
		{
			GraphicsExtensions.DrawBitmapImage (gx, bmpDuplexCurveToLeft,
				new System.Drawing.Rectangle (x, y, bmpDuplexCurveToLeft.Width, bmpDuplexCurveToLeft.Height), false, opacity);
		}

		private static void PD_InitImages ()
		{
			// Loads the whole set only while bmpBaseSourceMeter is null; later calls return at
			// once, so the set picked from the ratio at that first call is kept and shared by
			// every instance.
			if (bmpBaseSourceMeter == null)
			{
				float ratioXdashboard = DpiHelper.RatioX;

				// Ratios up to 1.0 take the base set, up to 1.25 the 125 set, and anything higher
				// the 150 set; e.g. a ratio of 1.75 also gets the 150 images.
				if (ratioXdashboard <= 1.0f) {
					bmpBaseSourceMeter			= PDResources.BaseSourceMeter;
					bmpRedConnector				= PDResources.RedConnector;
					bmpCurveToRight				= PDResources.CurveToRight;
					bmpFiberVertLeft			= PDResources.GrayFiberVerticalLeft;
					bmpFiberVertRight			= PDResources.GrayFiberVerticalRight;
					bmpFiberHorizon				= PDResources.GrayFiberSection;
					bmpConBlackToYellow			= PDResources.ConBlackToYellow;
					bmpConYellowToBlack			= PDResources.ConYellowToBlack;
					bmpFiberSection				= PDResources.FiberSection;
					bmpCurveToLeft				= PDResources.CurveToLeft;
					bmpPositionA				= PDResources.PositionA;
					bmpPositionB				= PDResources.PositionB;

					bmpPonCO24 = PDResources.PonCO24;
					bmpPonPr24 = PDResources.PonPr24;

					bmpDuplexCurveToRight		= PDResources.DuplexCurveToRight;
					bmpDuplexCurveToLeft		= PDResources.DuplexCurveToLeft;
					bmpSplice					= PDResources.Splice;
					bmpConn						= PDResources.Connector;
					bmpSource					= PDResources.Source;
					bmpBlackConn				= PDResources.BlackConnector;

					bmpConYellowToRed			= PDResources.ConYellowToRed;
					bmpConRedToYellow			= PDResources.ConRedToYellow;
				} 
				else if (ratioXdashboard <= 1.25f) {
					bmpBaseSourceMeter			= PDResources125.BaseSourceMeter;
					bmpRedConnector				= PDResources125.RedConnector;
					bmpCurveToRight				= PDResources125.CurveToRight;
					bmpFiberVertLeft			= PDResources125.GrayFiberVerticalLeft;
					bmpFiberVertRight			= PDResources125.GrayFiberVerticalRight;
					bmpFiberHorizon				= PDResources125.GrayFiberSection;
					bmpConBlackToYellow			= PDResources125.ConBlackToYellow;
					bmpConYellowToBlack			= PDResources125.ConYellowToBlack;
					bmpFiberSection				= PDResources125.FiberSection;
					bmpCurveToLeft				= PDResources125.CurveToLeft;
					bmpPositionA				= PDResources125.PositionA;
					bmpPositionB				= PDResources125.PositionB;

					// The PON icons come from PDResources at every ratio, in the 30 size here and
					// the 36 size below, held in the fields named for 24.
					bmpPonCO24 = PDResources.PonCO30;
					bmpPonPr24 = PDResources.PonPr30;

					bmpDuplexCurveToRight		= PDResources125.DuplexCurveToRight;
					bmpDuplexCurveToLeft		= PDResources125.DuplexCurveToLeft;
					bmpSplice					= PDResources125.Splice;
					bmpConn						= PDResources125.Connector;
					bmpSource					= PDResources125.Source;
					bmpBlackConn				= PDResources125.BlackConnector;

					bmpConYellowToRed			= PDResources125.ConYellowToRed;
					bmpConRedToYellow			= PDResources125.ConRedToYellow;
				} 
				else {
					bmpBaseSourceMeter			= PDResources150.BaseSourceMeter;
					bmpRedConnector				= PDResources150.RedConnector;
					bmpCurveToRight				= PDResources150.CurveToRight;
					bmpFiberVertLeft			= PDResources150.GrayFiberVerticalLeft;
					bmpFiberVertRight			= PDResources150.GrayFiberVerticalRight;
					bmpFiberHorizon				= PDResources150.GrayFiberSection;
					bmpConBlackToYellow			= PDResources150.ConBlackToYellow;
					bmpConYellowToBlack			= PDResources150.ConYellowToBlack;
					bmpFiberSection				= PDResources150.FiberSection;
					bmpCurveToLeft				= PDResources150.CurveToLeft;
					bmpPositionA				= PDResources150.PositionA;
					bmpPositionB				= PDResources150.PositionB;

					bmpPonCO24 = PDResources.PonCO36;
					bmpPonPr24 = PDResources.PonPr36;

					bmpDuplexCurveToRight		= PDResources150.DuplexCurveToRight;
					bmpDuplexCurveToLeft		= PDResources150.DuplexCurveToLeft;
					bmpSplice					= PDResources150.Splice;
					bmpConn						= PDResources150.Connector;
					bmpSource					= PDResources150.Source;
					bmpBlackConn				= PDResources150.BlackConnector;

					bmpConYellowToRed			= PDResources150.ConYellowToRed;
					bmpConRedToYellow			= PDResources150.ConRedToYellow;
				}
			}
		}

		private static void PD_InitPonLegendImages ()
		{
			// Kept apart from PD_InitImages so the legend images load only when a legend is
			// painted; bmpUpstream being null is the test.
			if (bmpUpstream == null)
			{
				float ratioXdashboard = DpiHelper.RatioX;				

				if (ratioXdashboard <= 1.0f)
				{
					bmpUpstream		= PDResources.Upstream;
					bmpDownstream	= PDResources.Downstream;
					
					bmpPonCO16		= PDResources.PonCO16;
					bmpPonPr16		= PDResources.PonPr16;
				}
				else if (ratioXdashboard <= 1.25f)
				{
					bmpUpstream		= PDResources125.Upstream;
					bmpDownstream	= PDResources125.Downstream;

					// At the higher ratios the small PON icons come from PDResources in the 20 and
					// 24 sizes.
					bmpPonCO16		= PDResources.PonCO20;
					bmpPonPr16		= PDResources.PonPr20;
				}
				else
				{
					bmpUpstream		= PDResources150.Upstream;
					bmpDownstream	= PDResources150.Downstream;
					
					bmpPonCO16		= PDResources.PonCO24;
					bmpPonPr16		= PDResources.PonPr24;
				}
			}
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose (bool disposing)
		{
			// Follows the standard pattern: managed members are released only when disposing is
			// true. The static bitmaps are shared and are not disposed here.
			if (disposing && (components != null))
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.SuspendLayout ();
			// 
			// LinkViewer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			// With AutoScaleMode set to None just above, the framework does not rescale the
			// control; all DPI handling happens in the painters through DpiHelper and the
			// per-ratio image sets.
			this.BackColor = System.Drawing.Color.FromArgb (((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
			this.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.Name = "LinkViewer";
			// Default size in pixels; at 96 DPI and this width, the duplex middle sections work
			// out to 207 pixels.
			this.Size = new System.Drawing.Size (559, 65);
			this.ResumeLayout (false);
		}

		#endregion
	}
}
