/*
 * Places rule lines for an area and adds them to a LayoutBlock as RuleArea2 objects. Each of the
 * four placement methods reads the thickness from property 153 and the color from the area's
 * layout traits. Each starts at the point from CreateBoundsPair and sets the other end startOffset
 * away from it: along X for forward and backward, along Y for down and up. A thickness of zero or
 * less adds nothing. Otherwise blockSize becomes the thickness, and either one line is drawn or,
 * for a double rule, two thinner ones.
 */
using xslfo.collections;
using torbera.logging;
using xslfo;

internal class AreaPlacementHelper {
    /// <summary>
    /// The private constructor keeps the helper from being instantiated, since every member is
    /// static.
    /// </summary>
    private AreaPlacementHelper() {
    }

    /// <summary>
    /// Returns the outer width, or the outer height when isRightToLeft is set.
    /// </summary>
    private static int GetExtent(AlignmentAdjustable area) {
        int extent = area.getOuterWidth();
        if (area.isRightToLeft) {
            extent = area.getOuterHeight();
        }

        return extent;
    }

    /// <summary>
    /// Resolves property 153 through getMps, passing the area itself as the formatting object.
    /// </summary>
    private static int GetRuleThickness(AlignmentAdjustable area) {
        return area.getProperty(153).getMps((FormattingObject)area);
    }

    private static void ApplyAlignment(AlignmentAdjustable area, IntPoint start, IntPoint end) {
        var alignment = area.getProperty(91);
        string value = alignment.getString(area);
    }

    /// <summary>
    /// Subtracts half the thickness using integer division, so a thickness of 2001 moves the point
    /// by 1000.
    /// </summary>
    private static void CenterOnRule(AlignmentAdjustable area, IntPoint point) {
        int thickness = GetRuleThickness(area);
        point.Y -= thickness / 2;
    }

    private static void PlaceRuleForward(LayoutBlock block, AlignmentAdjustable area, PdfWriter writer, bool isDouble) {
        GetExtent(area);
        int thickness = GetRuleThickness(area);
        ColorValue color = area.layoutTraits.Color;
        IntPoint start = area.CreateBoundsPair();
        IntPoint end = new IntPoint();
        end.X = start.X + area.startOffset;
        ApplyAlignment(area, start, end);
        CenterOnRule(area, start);
        end.Y = start.Y;
        // If top is less than available, both points gain the difference so that top would equal
        // available. For example, thickness 2000, centered Y 10000, yPosition 12000 and blockSize
        // 2000 give top 9000, available 10000 and shift 1000, so Y becomes 11000.
        int top = end.Y - thickness / 2;
        int available = area.yPosition - area.blockSize;
        int shift = available - top;
        if (shift > 0) {
            start.Y += shift;
            end.Y = start.Y;
        }

        if (thickness > 0) {
            area.blockSize = thickness;
            if (!isDouble) {
                RuleArea2 single = RuleArea2.Create(writer, start, end, thickness, 100, color);
                block.Add((PositionedArea)single);
                return;
            }

            // A double rule draws two lines, each a third of the thickness, with the second moved
            // by GetDoubleRuleGap along Y. For example, thickness 3000 gives two lines of 1000
            // that are 2000 apart.
            RuleArea2 rule = RuleArea2.Create(writer, start, end, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
            int gap = GetDoubleRuleGap(thickness);
            start.Y -= gap;
            end.Y -= gap;
            rule = RuleArea2.Create(writer, start, end, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
        }
    }

    /// <summary>
    /// Two thirds of the thickness, raised to at least 1000. Thickness 3000 gives 2000, while 900
    /// gives 600, which is then raised to 1000.
    /// </summary>
    private static int GetDoubleRuleGap(int thickness) {
        int gap = thickness * 2 / 3;
        if (gap < 1000) {
            gap = 1000;
        }

        return gap;
    }

    private static void PlaceRuleBackward(LayoutBlock block, AlignmentAdjustable area, PdfWriter writer, bool isDouble) {
        GetExtent(area);
        int thickness = GetRuleThickness(area);
        ColorValue color = area.layoutTraits.Color;
        IntPoint start = area.CreateBoundsPair();
        IntPoint end = new IntPoint();
        // The line runs back from the start point, and the points are then passed to Create in
        // swapped order, end first.
        end.X = start.X - area.startOffset;
        ApplyAlignment(area, start, end);
        CenterOnRule(area, start);
        end.Y = start.Y;
        int top = end.Y - thickness / 2;
        int available = area.yPosition - area.blockSize;
        int shift = available - top;
        if (shift > 0) {
            start.Y += shift;
            end.Y = start.Y;
        }

        if (thickness > 0) {
            area.blockSize = thickness;
            if (!isDouble) {
                RuleArea2 single = RuleArea2.Create(writer, end, start, thickness, 100, color);
                block.Add((PositionedArea)single);
                return;
            }

            RuleArea2 rule = RuleArea2.Create(writer, end, start, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
            int gap = GetDoubleRuleGap(thickness);
            start.Y -= gap;
            end.Y -= gap;
            rule = RuleArea2.Create(writer, end, start, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
        }
    }

    private static void PlaceRuleDown(LayoutBlock block, AlignmentAdjustable area, PdfWriter writer, bool isDouble) {
        GetExtent(area);
        int thickness = GetRuleThickness(area);
        ColorValue color = area.layoutTraits.Color;
        IntPoint start = area.CreateBoundsPair();
        IntPoint end = new IntPoint();
        end.X = start.X;
        end.Y = start.Y + area.startOffset;
        ApplyAlignment(area, start, end);
        // Only the start point is moved by half the thickness here, the same subtraction
        // CenterOnRule makes. Neither vertical case applies a shift toward yPosition.
        start.Y -= thickness / 2;
        if (thickness > 0) {
            area.blockSize = thickness;
            if (!isDouble) {
                RuleArea2 single = RuleArea2.Create(writer, start, end, thickness, 100, color);
                block.Add((PositionedArea)single);
                return;
            }

            RuleArea2 rule = RuleArea2.Create(writer, start, end, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
            int gap = GetDoubleRuleGap(thickness);
            // In vertical double rules, the second line is offset along X instead of Y.
            start.X -= gap;
            end.X -= gap;
            rule = RuleArea2.Create(writer, start, end, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
        }
    }

    private static void PlaceRuleUp(LayoutBlock block, AlignmentAdjustable area, PdfWriter writer, bool isDouble) {
        GetExtent(area);
        int thickness = GetRuleThickness(area);
        ColorValue color = area.layoutTraits.Color;
        IntPoint start = area.CreateBoundsPair();
        IntPoint end = new IntPoint();
        end.X = start.X;
        end.Y = start.Y - area.startOffset;
        ApplyAlignment(area, start, end);
        CenterOnRule(area, start);
        if (thickness > 0) {
            area.blockSize = thickness;
            if (!isDouble) {
                RuleArea2 single = RuleArea2.Create(writer, start, end, thickness, 100, color);
                block.Add((PositionedArea)single);
                return;
            }

            RuleArea2 rule = RuleArea2.Create(writer, start, end, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
            int gap = GetDoubleRuleGap(thickness);
            start.X -= gap;
            end.X -= gap;
            rule = RuleArea2.Create(writer, start, end, thickness / 3, 100, color);
            block.Add((PositionedArea)rule);
        }
    }
}
