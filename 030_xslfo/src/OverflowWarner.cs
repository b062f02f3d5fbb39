internal abstract partial class OverflowWarner {
    /// <summary>
    /// Takes a length in thousandths of a point and returns centimetres rounded to two places:
    /// 72000 becomes 72 pt, and 72 times 0.0352777... gives 2.54.
    /// </summary>
    private static double ToCentimetres(int mps) {
        return System.Math.Round(mps / 1000d * 0.035277776420116425, 2);
    }
    /// <summary>
    /// Same conversion for a value already in points, as used for the overflow amounts below.
    /// </summary>
    private static double ToCentimetres(float points) {
        return System.Math.Round(points * 0.035277776420116425, 2);
    }
    /// <summary>
    /// Logs the block's id, or "unknown" when it has none, and, when a region is given, its column
    /// height in points and centimetres, its name and, if a page sequence is found, the string of
    /// that sequence's property 186.
    /// </summary>
    public static void LogOverflowWarning(RegionArea region, BlockBox block) {
        string id = block.getId();
        if (id == null) {
            id = "unknown";
        }
        torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
        logger.info("ibex-warn-on-overflow: formatting object id=\"" + id + "\"");
        if (region != null) {
            logger.info("ibex-warn-on-overflow: containing region column height=" + region.blockSize / 1000 + "pts(" + ToCentimetres(region.blockSize) + "cm)");
            logger.info("ibex-warn-on-overflow: name of containing region=\"" + region.GetRegionName() + "\"");
            FormattingObject pageMaster = region.getPageSequence();
            if (pageMaster != null) {
                logger.info("ibex-warn-on-overflow: name of containing page master=\"" + pageMaster.getProperty(186).getString(pageMaster) + "\"");
            }
        }
    }
    /// <summary>
    /// Wraps the single list in a one-element array so both overloads run the same checks.
    /// </summary>
    public static void CheckOverflow(RegionArea region, PdfWriter writer, VisitableList nextPageBlocks, VisitableList blocks) {
        VisitableList[] blockLists = new VisitableList[1];
        blockLists[0] = blocks;
        CheckOverflow(region, writer, nextPageBlocks, blockLists);
    }
    /// <summary>
    /// Walks every block that is not a continuation. The two maps act as seen-sets keyed by id, so
    /// within one call each id gets the general report at most once and the overflow report at most
    /// once.
    /// </summary>
    public static void CheckOverflow(RegionArea region, PdfWriter writer, VisitableList nextPageBlocks, VisitableList[] blockLists) {
        xslfo.collections.GenericMap reportedOverflows = new xslfo.collections.GenericMap();
        xslfo.collections.GenericMap reportedBlocks = new xslfo.collections.GenericMap();
        foreach (VisitableList blocks in blockLists) {
            foreach (BlockBox block in blocks) {
                if (!block.isContinuation()) {
                    string id = block.getId();
                    if (IsOverflowEnabled(block) && !reportedBlocks.Contains(id)) {
                        LogOverflowWarning(region, block);
                        // Passes every list, not only the current one, together with the id.
                        LogBlockLocation(blockLists, id);
                        reportedBlocks.Add(id, id);
                    }
                    if (IsOverflowCheckable(block) && !reportedOverflows.Contains(id)) {
                        int specifiedHeight = 0;
                        // Height comes from property 100 when specified, else from property 97;
                        // for a compound value sub-property 282 is used unless it is auto, in
                        // which case 283 is taken. Lengths resolve against the region.
                        if (((FormattingObject)block).isPropertySpecified(100)) {
                            specifiedHeight = block.getProperty(100).getMps((FormattingObject)region);
                        } else if (((FormattingObject)block).isPropertySpecified(97)) {
                            xslfo.properties.Property height = block.getProperty(97);
                            xslfo.properties.Property heightPart = height;
                            if (heightPart is CompoundProperty) {
                                heightPart = height.@get(282);
                                if (heightPart.isAuto()) {
                                    heightPart = height.@get(283);
                                }
                            }
                            specifiedHeight = heightPart.getMps((FormattingObject)region);
                        }
                        // A height of zero or less leaves nothing to compare. Example: specified
                        // 72000 and blockSize 80000 give 8000, logged as 8pts and 0.28cm.
                        if (specifiedHeight > 0) {
                            if (block.blockSize > specifiedHeight) {
                                float overflow = block.blockSize - specifiedHeight;
                                overflow /= 1000f;
                                torbera.logging.Logger logger = torbera.logging.Logger.getLogger().info("ibex-warn-on-overflow: block has overflowed specified height ");
                                logger.info("ibex-warn-on-overflow: block has overflowed by" + overflow + "pts(" + ToCentimetres(overflow) + "cm)");
                                reportedOverflows.Add(id, id);
                            } else if (block.hasBeenSplit() && nextPageBlocks != null) {
                                foreach (BlockBox continuation in nextPageBlocks) {
                                    if (id.Equals(continuation.getId())) {
                                        ((FormattingObject)continuation).recalcBpdIfUnlocked(writer);
                                        float overflow = continuation.blockSize / 1000;
                                        torbera.logging.Logger logger = torbera.logging.Logger.getLogger().info("ibex-warn-on-overflow: block has overflowed onto next page");
                                        logger.info("ibex-warn-on-overflow: block has overflowed by " + overflow + "pts(" + ToCentimetres(overflow) + "cm)");
                                        reportedOverflows.Add(id, id);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// True only when property 291 is the string "true", property 100 or 97 is specified, and
    /// property 221 is specified as well.
    /// </summary>
    public static bool IsOverflowCheckable(BlockBox block) {
        if ("true".Equals(block.getPropertyString(291))) {
            if (((FormattingObject)block).isPropertySpecified(100) || ((FormattingObject)block).isPropertySpecified(97)) {
                if (((FormattingObject)block).isPropertySpecified(221)) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Enables the id report whenever property 291 equals "true"; unlike the checkable test, no
    /// height property is needed.
    /// </summary>
    public static bool IsOverflowEnabled(BlockBox block) {
        if ("true".Equals(block.getPropertyString(291))) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Protected constructor on an abstract class, so the static members are the way to use it.
    /// </summary>
    protected OverflowWarner() {
    }
}
