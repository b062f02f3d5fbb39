/// <summary>
/// Which blocks a span takes: a run of blocks that all span the columns or all do not.
/// </summary>
internal abstract partial class SpanAreaBase {
    /// <summary>
    /// Takes blocks from the front of source while they span like this span does. Returns true
    /// when a forced page break ends the region's content: after a block that breaks after it, or
    /// before one that breaks before it.
    /// </summary>
    public bool takeBlocks(VisitableList source) {
        while (source.Size() > 0) {
            BlockBox block = (BlockBox)source.PeekFirst();
            if (block.isSpanAll() != fullyEnabled) {
                return false;
            }
            if (blocks.Size() > 0 && block.getPageBreakType() != BreakType.Auto) {
                return true;
            }
            source.RemoveFirst();
            blocks.Add(block);
            if (block.shouldBreakOnPage()) {
                return true;
            }
        }
        return false;
    }
}
