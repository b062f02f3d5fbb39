internal abstract partial class OverflowWarner {
    /// <summary>
    /// Logs where the block with the given id sits: its place in the region's block list, its
    /// source location and its position on the page.
    /// </summary>
    public static void LogBlockLocation(VisitableList[] blockLists, string id) {
        if (blockLists == null || id == null) {
            return;
        }
        torbera.logging.Logger logger = torbera.logging.Logger.getLogger();
        for (int list = 0; list < blockLists.Length; list++) {
            VisitableList blocks = blockLists[list];
            if (blocks == null) {
                continue;
            }
            int index = 0;
            foreach (BlockBox block in blocks) {
                if (id.Equals(block.getId())) {
                    logger.info("ibex-warn-on-overflow: block is number " + (index + 1) + " of " + blocks.Size() + " in the region, from " + block.getSourceLocation());
                    logger.info("ibex-warn-on-overflow: block position x=" + block.xPosition / 1000 + "pts y=" + block.yPosition / 1000 + "pts height=" + block.blockSize / 1000 + "pts");
                    return;
                }
                index++;
            }
        }
    }
}
