using System;
class DashedRuleBuilder
{
	private DashedRuleBuilder()
	{
	}
	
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
		bw.Y -= thickness / 2;
	}
	
	static void  createBefore(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		int thickness = getRuleThickness(bc);
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		end.X = start.X + bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		shiftBWLeft(bc, start);
		
		end.Y = start.Y;
		
		if (thickness > 0)
		{
			IntPoint buPN = new IntPoint(start);
			IntPoint buPS = new IntPoint(start);
			
			buPN.X = buPN.X + 8000;
			buPS.X = buPN.X + 4000;
			
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (buPS.X < end.X)
			{
				RuleArea2 rect = RuleArea2.Create(rc, buPN, buPS, thickness, 100, basicF);
				area.Add(rect);
				buPN.X = buPN.X + 8000;
				buPS.X = buPN.X + 4000;
			}
		}
	}
	
	static void  createAfter(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		
		int thickness = getRuleThickness(bc);
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		end.X = start.X - bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		
		end.Y = start.Y;
		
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
			IntPoint buPN = new IntPoint(start);
			IntPoint buPS = new IntPoint(start);
			
			buPN.X = buPN.X - 8000;
			buPS.X = buPN.X - 4000;
			
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (buPS.X > end.X)
			{
				RuleArea2 rect = RuleArea2.Create(rc, buPN, buPS, thickness, 100, basicF);
				area.Add(rect);
				buPN.X = buPN.X - 8000;
				buPS.X = buPN.X - 4000;
			}
		}
	}
	
	static void  createStart(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		int thickness = getRuleThickness(bc);
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		end.X = start.X;
		end.Y = start.Y + bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		
		start.Y -= thickness / 2;
		
		if (thickness > 0)
		{
			IntPoint buPN = new IntPoint(start);
			IntPoint buPS = new IntPoint(start);
			
			buPN.Y = buPN.Y + 4000;
			buPS.Y = buPN.Y + 4000;
			
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (buPS.Y + 4000 < end.Y)
			{
				RuleArea2 rect = RuleArea2.Create(rc, buPN, buPS, thickness, 100, basicF);
				area.Add(rect);
				buPN.Y = buPN.Y + 8000;
				buPS.Y = buPS.Y + 8000;
			}
		}
	}
	
	static void  createEnd(LayoutBlock area, AlignmentAdjustable bc, PdfWriter rc)
	{
		
		getHeight(bc);
		int thickness = getRuleThickness(bc);
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		IntPoint end = new IntPoint();
		end.X = start.X;
		end.Y = start.Y - bc.startOffset;
		
		transformBWToMatchSHCoords(bc, start, end);
		
		shiftBWLeft(bc, start);
		
		if (thickness > 0)
		{
			IntPoint buPN = new IntPoint(start);
			IntPoint buPS = new IntPoint(start);
			
			buPN.Y = buPN.Y - 4000;
			buPS.Y = buPN.Y - 4000;
			
			bc.blockSize = thickness;
			// poor mans ruler :-)
			while (buPS.Y - 4000 > end.Y)
			{
				RuleArea2 rect = RuleArea2.Create(rc, buPN, buPS, thickness, 100, basicF);
				area.Add(rect);
				buPN.Y = buPN.Y - 8000;
				buPS.Y = buPS.Y - 8000;
			}
		}
	}
}
