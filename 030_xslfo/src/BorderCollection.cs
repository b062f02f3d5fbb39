internal partial class BorderCollection : ConditionalBorder, System.ICloneable {
    /// <summary>
    /// Column-keyed BorderSegment maps for the before and after edges; either may be null, and
    /// every getter below treats a null map the same as a column with no segment.
    /// </summary>
    private xslfo.collections.GenericMap beforeBorders;
    private xslfo.collections.GenericMap afterBorders;
    /// <summary>
    /// Every new collection starts with its borders suppressed.
    /// </summary>
    public BorderCollection() {
        SetSuppressed(true);
    }
    /// <summary>
    /// base.Clone supplies the copy, and the two maps are then cloned on their own; a null map
    /// stays null in the copy.
    /// </summary>
    public override object Clone() {
        BorderCollection copy = (BorderCollection)base.Clone();
        if (beforeBorders != null) {
            copy.beforeBorders = (xslfo.collections.GenericMap)beforeBorders.Clone();
        }
        if (afterBorders != null) {
            copy.afterBorders = (xslfo.collections.GenericMap)afterBorders.Clone();
        }
        return copy;
    }
    /// <summary>
    /// Forwards the row state's style, pending border width and colour to the five-argument
    /// setBorder, with 0 as the last argument.
    /// </summary>
    public override void setBorder(BorderSide which, RowBorderState traits) {
        setBorder(which, traits.Style, traits.PendingBorders, traits.BorderColor, 0);
    }
    /// <summary>
    /// Scans every before segment and keeps the largest width; a missing or empty map gives 0, and
    /// because max starts at 0 the result is never below 0.
    /// </summary>
    public override int getMaxBorderWidthBefore() {
        if (beforeBorders == null || beforeBorders.Count == 0) {
            return 0;
        }
        int max = 0;
        foreach (System.Collections.DictionaryEntry entry in beforeBorders) {
            BorderSegment segment = (BorderSegment)entry.Value;
            max = System.Math.Max(max, segment.Width);
        }
        return max;
    }
    /// <summary>
    /// Same scan as getMaxBorderWidthBefore, over the after segments.
    /// </summary>
    public override int getMaxBorderWidthAfter() {
        if (afterBorders == null || afterBorders.Count == 0) {
            return 0;
        }
        int max = 0;
        foreach (System.Collections.DictionaryEntry entry in afterBorders) {
            BorderSegment segment = (BorderSegment)entry.Value;
            max = System.Math.Max(max, segment.Width);
        }
        return max;
    }
    /// <summary>
    /// True as soon as either map exists, even an empty one, or when the base class reports a
    /// border.
    /// </summary>
    public override bool hasAny() {
        return beforeBorders != null || afterBorders != null || base.hasAny();
    }
    /// <summary>
    /// A missing map and a column with no segment both give width 0.
    /// </summary>
    public override int getWidthBefore(int colNum) {
        if (beforeBorders == null) {
            return 0;
        }
        BorderSegment segment = (BorderSegment)beforeBorders[colNum];
        if (segment == null) {
            return 0;
        }
        return segment.Width;
    }
    /// <summary>
    /// Same lookup as getWidthBefore, against the after map.
    /// </summary>
    public override int getWidthAfter(int colNum) {
        if (afterBorders == null) {
            return 0;
        }
        BorderSegment segment = (BorderSegment)afterBorders[colNum];
        if (segment == null) {
            return 0;
        }
        return segment.Width;
    }
    /// <summary>
    /// Returns style 0 when there is no map or no segment for the column.
    /// </summary>
    public override BorderStyle getStyleBefore(int colNum) {
        if (beforeBorders == null) {
            return 0;
        }
        BorderSegment segment = (BorderSegment)beforeBorders[colNum];
        if (segment == null) {
            return 0;
        }
        return segment.Style;
    }
    public override BorderStyle getStyleAfter(int colNum) {
        if (afterBorders == null) {
            return 0;
        }
        BorderSegment segment = (BorderSegment)afterBorders[colNum];
        if (segment == null) {
            return 0;
        }
        return segment.Style;
    }
    /// <summary>
    /// A null colour means there is no map or no segment for the column.
    /// </summary>
    public override ColorValue getColorBefore(int colNum) {
        if (beforeBorders == null) {
            return null;
        }
        BorderSegment segment = (BorderSegment)beforeBorders[colNum];
        if (segment == null) {
            return null;
        }
        return segment.Color;
    }
    public override ColorValue getColorAfter(int colNum) {
        if (afterBorders == null) {
            return null;
        }
        BorderSegment segment = (BorderSegment)afterBorders[colNum];
        if (segment == null) {
            return null;
        }
        return segment.Color;
    }
    /// <summary>
    /// Logs the before and after segments with their column keys, then the start and end borders
    /// with column 0, and finishes with an empty line.
    /// </summary>
    public override void dump() {
        torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
        logger.debug("borders for " + GetType().Name);
        if (beforeBorders != null) {
            logger.debug("befores ");
            foreach (System.Collections.DictionaryEntry entry in beforeBorders) {
                int column = IntConverter.ToInt(entry.Key);
                BorderSegment segment = (BorderSegment)entry.Value;
                if (segment != null) {
                    segment.LogDebug(logger, column);
                }
            }
        }
        if (afterBorders != null) {
            logger.debug("afters ");
            foreach (System.Collections.DictionaryEntry entry in afterBorders) {
                int column = IntConverter.ToInt(entry.Key);
                BorderSegment segment = (BorderSegment)entry.Value;
                if (segment != null) {
                    segment.LogDebug(logger, column);
                }
            }
        }
        if (startBorder != null) {
            logger.debug("start ");
            startBorder.LogDebug(logger, 0);
        }
        if (endBorder != null) {
            logger.debug("end ");
            endBorder.LogDebug(logger, 0);
        }
        logger.debug("");
    }
}
