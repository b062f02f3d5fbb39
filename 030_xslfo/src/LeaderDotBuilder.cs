/*
 * Builds leader rows as TextRuns that each hold a single leader character, appending them to a
 * child list; there is one method per direction. Each method takes the leader's start from
 * CreateBoundsPair and its far end from startOffset. Property 148 decides where counting starts:
 * "reference-area", "page" or "none" use a reference area's edge, and any other value starts at
 * the leader itself. Dots are only built when the block has a font. Each run copies the block's
 * layout fields, takes its width from the user agent's leader character, and advances by its width
 * times LeaderDotSpacing.
 */
using System;
using xslfo.properties;
class LeaderDotBuilder
{
	private LeaderDotBuilder()
	{
	}
	
	/// <summary>
	/// Lays dots rightward along X, from start.X up to start.X + startOffset.
	/// </summary>
	static void  createBefore(VisitableList children, AlignmentAdjustable bc, PdfWriter rc, Page block)
	{
		bc.getOuterWidth();
		
		if (bc.isRightToLeft)
		{
			bc.getOuterHeight();
		}
		
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		int end = start.X + bc.startOffset;
		
		Property p = bc.getProperty(91);
		System.String align = p.getString(bc);
		int stop = start.X;
		System.String relativeTo = bc.getProperty(148).getString(bc);
		
		// With a specified length, counting starts at SpecifiedLength − Offset. Otherwise it
		// starts at the nearest block area's xEnd, and stays at start.X when there is none.
		if ("reference-area".Equals(relativeTo))
		{
			if (bc.HasSpecifiedLength)
			{
				stop = bc.SpecifiedLength - bc.Offset;
			}
			else
			{
				FormattingObject reference = bc.getNearestBlockArea();
				if (reference != null)
					stop = reference.xEnd;
			}
		}
		else if ("page".Equals(relativeTo))
		{
			// "page" and "none" both count from the non-special region's xEnd.
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.xEnd;
		}
		else if ("none".Equals(relativeTo))
		{
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.xEnd;
		}
		
		IFont doc = bc.GetFont();	// doc's font
		if (doc != null)
		{
			float fontSize = bc.GetFontSize();
			// A font size of 0 falls back to 12.
			if (fontSize == 0)
				fontSize = 12;
			int dlWidth = doc.getWidthOf(rc.GetUserAgent().LeaderDot, fontSize);
			FormattingObject parent = bc.getParent();
			
			// Counting skips one dot width first. A dot is then placed only while a further dot
			// width still fits before the end.
			stop = stop + dlWidth;
			
			while (stop + dlWidth < end)
			{
				TextRun tr = new TextRun(rc, fontSize, block);
				tr.pageBase = bc.pageBase;
				tr.xPosition = tr.xEnd = stop;
				tr.yPosition = tr.yEnd = start.Y;
				tr.innerOffset = bc.innerOffset;
				tr.StartIndent = bc.StartIndent;
				tr.SpaceBefore = bc.SpaceBefore;
				tr.isVerticalWriting = bc.isVerticalWriting;
				tr.EndIndent = bc.EndIndent;
				tr.TextIndent = bc.TextIndent;
				tr.Hyphenation = bc.Hyphenation;
				tr.SpaceAfter = bc.SpaceAfter;
				tr.IsPreserved = bc.IsPreserved;
				tr.LeftPadding = bc.LeftPadding;
				tr.Id = bc.Id;
				tr.Language = bc.Language;
				tr.RightPadding = bc.RightPadding;
				tr.TopOffset = bc.TopOffset;
				tr.Baseline = bc.Baseline;
				tr.IsHidden = bc.IsHidden;
				tr.IsFirst = bc.IsFirst;
				
				tr.setParent(parent);
				// The second assignment overwrites the first, so startOffset and inlineEndPosition
				// end up as the block's startOffset. calculateWidth below then runs, and the
				// advance at the end of the loop reads startOffset after it.
				tr.startOffset = tr.inlineEndPosition = dlWidth;
				tr.startOffset = tr.inlineEndPosition = bc.startOffset;
				
				xslfo.DocumentUserAgent userAgent = rc.GetUserAgent();
				tr.inheritFromSource(bc);
				tr.AddCharacter(userAgent.LeaderDot);
				tr.SetFont(doc);
				tr.calculateWidth(rc, null);
				
				// Dots counted from a reference edge left of the leader are built but discarded,
				// so only dots at or after start.X are kept.
				if (stop >= start.X)
				{
					children.Add(tr);
				}
				
				// The advance is truncated to an int. For example, startOffset 5000 with spacing
				// 1.5 gives 7500.
				stop += (int) (tr.startOffset * userAgent.LeaderDotSpacing);
			}
		}
	}
	
	/// <summary>
	/// The leftward mirror of createBefore. The end is start.X − startOffset, and reference edges
	/// include their inlineEndPosition.
	/// </summary>
	static void  createAfter(VisitableList children, AlignmentAdjustable bc, PdfWriter rc, Page block)
	{
		bc.getOuterWidth();
		
		if (bc.isRightToLeft)
		{
			bc.getOuterHeight();
		}
		
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		int end = start.X - bc.startOffset;
		
		Property p = bc.getProperty(91);
		System.String align = p.getString(bc);
		int stop = start.X;
		System.String relativeTo = bc.getProperty(148).getString(bc);
		
		if ("reference-area".Equals(relativeTo))
		{
			if (bc.HasSpecifiedLength)
			{
				stop = bc.SpecifiedLength - bc.Offset;
			}
			else
			{
				FormattingObject reference = bc.getNearestBlockArea();
				if (reference != null)
					stop = reference.xEnd + reference.inlineEndPosition;
			}
		}
		else if ("page".Equals(relativeTo))
		{
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.xEnd + reference.inlineEndPosition;
		}
		else if ("none".Equals(relativeTo))
		{
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.xEnd + reference.inlineEndPosition;
		}
		
		IFont doc = bc.GetFont();	// doc's font
		if (doc != null)
		{
			float fontSize = bc.GetFontSize();
			if (fontSize == 0)
				fontSize = 12;
			int dlWidth = doc.getWidthOf(rc.GetUserAgent().LeaderDot, fontSize);
			FormattingObject parent = bc.getParent();
			
			stop = stop + dlWidth;
			// The counting point and the end are swapped, so the loop still walks upward. Example:
			// start.X 50000, startOffset 30000 and dot width 2000 with no reference give end 20000
			// and counting point 52000. After the swap, dots run from 20000 while stop + 2000 <
			// 52000.
			int hack = stop;
			stop = end;
			end = hack;
			
			while (stop + dlWidth < end)
			{
				TextRun tr = new TextRun(rc, fontSize, block);
				tr.pageBase = bc.pageBase;
				tr.xPosition = tr.xEnd = stop;
				tr.yPosition = tr.yEnd = start.Y;
				tr.innerOffset = bc.innerOffset;
				tr.StartIndent = bc.StartIndent;
				tr.SpaceBefore = bc.SpaceBefore;
				tr.isVerticalWriting = bc.isVerticalWriting;
				tr.EndIndent = bc.EndIndent;
				tr.TextIndent = bc.TextIndent;
				tr.Hyphenation = bc.Hyphenation;
				tr.SpaceAfter = bc.SpaceAfter;
				tr.IsPreserved = bc.IsPreserved;
				tr.LeftPadding = bc.LeftPadding;
				tr.Id = bc.Id;
				tr.Language = bc.Language;
				tr.RightPadding = bc.RightPadding;
				tr.TopOffset = bc.TopOffset;
				tr.Baseline = bc.Baseline;
				tr.IsHidden = bc.IsHidden;
				tr.IsFirst = bc.IsFirst;
				
				tr.setParent(parent);
				tr.startOffset = tr.inlineEndPosition = dlWidth;
				tr.startOffset = tr.inlineEndPosition = bc.startOffset;
				
				xslfo.DocumentUserAgent userAgent = rc.GetUserAgent();
				tr.inheritFromSource(bc);
				tr.AddCharacter(userAgent.LeaderDot);
				tr.SetFont(doc);
				tr.calculateWidth(rc, null);
				
				// Only dots at or before start.X are kept.
				if (stop <= start.X)
				{
					children.Add(tr);
				}
				
				stop += (int) (tr.startOffset * userAgent.LeaderDotSpacing);
			}
		}
	}
	
	/// <summary>
	/// The vertical version of createBefore. Dots share start.X and step along Y up to start.Y +
	/// startOffset, and reference edges count from yEnd − inlineEndPosition.
	/// </summary>
	static void  createStart(VisitableList children, AlignmentAdjustable bc, PdfWriter rc, Page block)
	{
		bc.getOuterWidth();
		
		if (bc.isRightToLeft)
		{
			bc.getOuterHeight();
		}
		
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		int end = start.Y + bc.startOffset;
		
		Property p = bc.getProperty(91);
		System.String align = p.getString(bc);
		int stop = start.Y;
		System.String relativeTo = bc.getProperty(148).getString(bc);
		
		if ("reference-area".Equals(relativeTo))
		{
			if (bc.HasSpecifiedLength)
			{
				stop = bc.SpecifiedLength - bc.Offset;
			}
			else
			{
				FormattingObject reference = bc.getNearestBlockArea();
				if (reference != null)
					stop = reference.yEnd - reference.inlineEndPosition;
			}
		}
		else if ("page".Equals(relativeTo))
		{
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.yEnd - reference.inlineEndPosition;
		}
		else if ("none".Equals(relativeTo))
		{
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.yEnd - reference.inlineEndPosition;
		}
		
		IFont doc = bc.GetFont();	// doc's font
		if (doc != null)
		{
			float fontSize = bc.GetFontSize();
			if (fontSize == 0)
				fontSize = 12;
			int dlWidth = doc.getWidthOf(rc.GetUserAgent().LeaderDot, fontSize);
			FormattingObject parent = bc.getParent();
			
			stop = stop + dlWidth;
			
			while (stop + dlWidth < end)
			{
				TextRun tr = new TextRun(rc, fontSize, block);
				tr.pageBase = bc.pageBase;
				tr.xPosition = tr.xEnd = start.X;
				tr.yPosition = tr.yEnd = stop;
				tr.innerOffset = bc.innerOffset;
				tr.StartIndent = bc.StartIndent;
				tr.SpaceBefore = bc.SpaceBefore;
				tr.isVerticalWriting = bc.isVerticalWriting;
				tr.EndIndent = bc.EndIndent;
				tr.TextIndent = bc.TextIndent;
				tr.Hyphenation = bc.Hyphenation;
				tr.SpaceAfter = bc.SpaceAfter;
				tr.IsPreserved = bc.IsPreserved;
				tr.LeftPadding = bc.LeftPadding;
				tr.Id = bc.Id;
				tr.Language = bc.Language;
				tr.RightPadding = bc.RightPadding;
				tr.TopOffset = bc.TopOffset;
				tr.Baseline = bc.Baseline;
				tr.IsHidden = bc.IsHidden;
				tr.IsFirst = bc.IsFirst;
				
				tr.setParent(parent);
				tr.startOffset = tr.inlineEndPosition = dlWidth;
				tr.startOffset = tr.inlineEndPosition = bc.startOffset;
				
				xslfo.DocumentUserAgent userAgent = rc.GetUserAgent();
				tr.inheritFromSource(bc);
				tr.AddCharacter(userAgent.LeaderDot);
				tr.SetFont(doc);
				tr.calculateWidth(rc, null);
				
				if (stop >= start.Y)
				{
					children.Add(tr);
				}
				
				stop += (int) (tr.startOffset * userAgent.LeaderDotSpacing);
			}
		}
	}
	
	/// <summary>
	/// The downward mirror of createStart. The end is start.Y − startOffset, and the counting point
	/// and end are swapped as in createAfter.
	/// </summary>
	static void  createEnd(VisitableList children, AlignmentAdjustable bc, PdfWriter rc, Page block)
	{
		bc.getOuterWidth();
		
		if (bc.isRightToLeft)
		{
			bc.getOuterHeight();
		}
		
		ColorValue basicF = bc.layoutTraits.Color;
		
		IntPoint start = bc.CreateBoundsPair();
		int end = start.Y - bc.startOffset;
		
		Property p = bc.getProperty(91);
		System.String align = p.getString(bc);
		int stop = start.Y;
		System.String relativeTo = bc.getProperty(148).getString(bc);
		
		if ("reference-area".Equals(relativeTo))
		{
			if (bc.HasSpecifiedLength)
			{
				stop = bc.SpecifiedLength - bc.Offset;
			}
			else
			{
				FormattingObject reference = bc.getNearestBlockArea();
				if (reference != null)
					stop = reference.yEnd - reference.inlineEndPosition;
			}
		}
		else if ("page".Equals(relativeTo))
		{
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.yEnd - reference.inlineEndPosition;
		}
		else if ("none".Equals(relativeTo))
		{
			FormattingObject reference = bc.getNonSpecialRegion();
			if (reference != null)
				stop = reference.yEnd - reference.inlineEndPosition;
		}
		
		IFont doc = bc.GetFont();	// doc's font
		if (doc != null)
		{
			float fontSize = bc.GetFontSize();
			if (fontSize == 0)
				fontSize = 12;
			int dlWidth = doc.getWidthOf(rc.GetUserAgent().LeaderDot, fontSize);
			FormattingObject parent = bc.getParent();
			
			stop = stop + dlWidth;
			int hack = stop;
			stop = end;
			end = hack;
			
			while (stop + dlWidth < end)
			{
				TextRun tr = new TextRun(rc, fontSize, block);
				tr.pageBase = bc.pageBase;
				tr.xPosition = tr.xEnd = start.X;
				tr.yPosition = tr.yEnd = stop;
				tr.innerOffset = bc.innerOffset;
				tr.StartIndent = bc.StartIndent;
				tr.SpaceBefore = bc.SpaceBefore;
				tr.isVerticalWriting = bc.isVerticalWriting;
				tr.EndIndent = bc.EndIndent;
				tr.TextIndent = bc.TextIndent;
				tr.Hyphenation = bc.Hyphenation;
				tr.SpaceAfter = bc.SpaceAfter;
				tr.IsPreserved = bc.IsPreserved;
				tr.LeftPadding = bc.LeftPadding;
				tr.Id = bc.Id;
				tr.Language = bc.Language;
				tr.RightPadding = bc.RightPadding;
				tr.TopOffset = bc.TopOffset;
				tr.Baseline = bc.Baseline;
				tr.IsHidden = bc.IsHidden;
				tr.IsFirst = bc.IsFirst;
				
				tr.setParent(parent);
				tr.startOffset = tr.inlineEndPosition = dlWidth;
				tr.startOffset = tr.inlineEndPosition = bc.startOffset;
				
				xslfo.DocumentUserAgent userAgent = rc.GetUserAgent();
				tr.inheritFromSource(bc);
				tr.AddCharacter(userAgent.LeaderDot);
				tr.SetFont(doc);
				tr.calculateWidth(rc, null);
				
				// Only dots at or before start.Y are kept.
				if (stop <= start.Y)
				{
					children.Add(tr);
				}
				
				stop += (int) (tr.startOffset * userAgent.LeaderDotSpacing);
			}
		}
	}
}
