/*
 * Draws a dashed rule as a series of RuleArea2 rectangles added to a LayoutBlock, one method per
 * direction. Each method starts at bc.CreateBoundsPair() and runs bc.startOffset along its axis:
 * before runs +X, after runs -X, start runs +Y and end runs -Y. Dashes are 4000 long and repeat
 * every 8000. Thickness comes from property 153 and colour from the layout traits. When the
 * thickness is positive, bc.blockSize is overwritten with it.
 */
using System;
class DashedRuleBuilder
{
	private DashedRuleBuilder()
	{
	}
	
	/// <summary>
	/// Returns the outer width, or the outer height when the block is right-to-left.
	/// </summary>
	static int getHeight(AlignmentAdjustable bc)
	{
		int ch = bc.getOuterWidth();

		if (bc.isRightToLeft)
		{
			ch = bc.getOuterHeight();
		}

		return ch;
	}
	
	static int getRuleThickness(AlignmentAdjustable bc)
	{
		// The property's value is truncated to an int.
		return (int) bc.getProperty(153).getMps(bc);
	}
	
	static void  transformBWToMatchSHCoords(AlignmentAdjustable bc, IntPoint bw, IntPoint buCopy)
	{
		xslfo.properties.Property p = bc.getProperty(91);
		System.String align = p.getString(bc);
	}
	
	static void  shiftBWLeft(AlignmentAdjustable bc, IntPoint bw)
	{
		int thickness = getRuleThickness(bc);
		// Moves the point up by half the thickness, with integer halving, so a thickness of 3
		// moves it by 1.
		bw.Y -= thickness / 2;
	}
	
	static void  createBefore(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		int thickness = getRuleThickness(bc);
		ColorValue color = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		end.X = start.X + bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		shiftBWLeft(bc, start);
		
		end.Y = start.Y;
		
		if (thickness > 0)
		{
			IntPoint dashStart = new IntPoint(start);
			IntPoint dashEnd = new IntPoint(start);
			
			// Example: with start.X 0 and startOffset 30000, the dashes span 8000–12000,
			// 16000–20000 and 24000–28000. The next dash would end at 36000, which is not below
			// 30000, so the loop stops.
			dashStart.X = dashStart.X + 8000;
			dashEnd.X = dashStart.X + 4000;
			
			// blockSize changes only when there is something to draw.
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (dashEnd.X < end.X)
			{
				RuleArea2 rect = RuleArea2.Create(rc, dashStart, dashEnd, thickness, 100, color);
				area.Add(rect);
				dashStart.X = dashStart.X + 8000;
				dashEnd.X = dashStart.X + 4000;
			}
		}
	}
	
	static void  createAfter(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		
		int thickness = getRuleThickness(bc);
		ColorValue color = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		// The rule runs leftward, so its end lies startOffset to the left of the start.
		end.X = start.X - bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		
		end.Y = start.Y;
		
		// If the rule's top edge lies above yPosition − blockSize, the rule is pushed down by the
		// difference. Example: end.Y 7000, thickness 2000, yPosition 10000 and blockSize 2000 give
		// top 6000 and diff 8000, so start.Y grows by 2000 to 9000. This reads blockSize before it
		// is overwritten below.
		int top = end.Y - thickness / 2;
		int diff = bc.yPosition - bc.blockSize;
		int delta = diff - top;
		if (delta > 0)
		{
			start.Y += delta;
			end.Y = start.Y;
		}
		
		if (thickness > 0)
		{
			IntPoint dashStart = new IntPoint(start);
			IntPoint dashEnd = new IntPoint(start);
			
			dashStart.X = dashStart.X - 8000;
			// Dashes mirror the before case: each starts 8000 left of the previous start and
			// extends 4000 further left, while still right of end.X.
			dashEnd.X = dashStart.X - 4000;
			
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (dashEnd.X > end.X)
			{
				RuleArea2 rect = RuleArea2.Create(rc, dashStart, dashEnd, thickness, 100, color);
				area.Add(rect);
				dashStart.X = dashStart.X - 8000;
				dashEnd.X = dashStart.X - 4000;
			}
		}
	}
	
	static void  createStart(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		int thickness = getRuleThickness(bc);
		ColorValue color = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		end.X = start.X;
		end.Y = start.Y + bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		
		// Applies the same half-thickness shift as shiftBWLeft, done inline.
		start.Y -= thickness / 2;
		
		if (thickness > 0)
		{
			IntPoint dashStart = new IntPoint(start);
			IntPoint dashEnd = new IntPoint(start);
			
			// A dash is drawn only if 4000 more fits past its end. Example: start.Y 0 and end.Y
			// 20000 give one dash at 4000–8000. The next dash would end at 16000, and 16000 + 4000
			// is not below 20000.
			dashStart.Y = dashStart.Y + 4000;
			dashEnd.Y = dashStart.Y + 4000;
			
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (dashEnd.Y + 4000 < end.Y)
			{
				RuleArea2 rect = RuleArea2.Create(rc, dashStart, dashEnd, thickness, 100, color);
				area.Add(rect);
				dashStart.Y = dashStart.Y + 8000;
				dashEnd.Y = dashEnd.Y + 8000;
			}
		}
	}
	
	static void  createEnd(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		int thickness = getRuleThickness(bc);
		ColorValue color = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		end.X = start.X;
		end.Y = start.Y - bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		
		shiftBWLeft(bc, start);
		
		if (thickness > 0)
		{
			IntPoint dashStart = new IntPoint(start);
			IntPoint dashEnd = new IntPoint(start);
			
			// Mirrors createStart downward along Y.
			dashStart.Y = dashStart.Y - 4000;
			dashEnd.Y = dashStart.Y - 4000;
			
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (dashEnd.Y - 4000 > end.Y)
			{
				RuleArea2 rect = RuleArea2.Create(rc, dashStart, dashEnd, thickness, 100, color);
				area.Add(rect);
				dashStart.Y = dashStart.Y - 8000;
				dashEnd.Y = dashEnd.Y - 8000;
			}
		}
	}
}
