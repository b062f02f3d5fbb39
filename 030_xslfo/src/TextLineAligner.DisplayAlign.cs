/// <summary>
/// Applies display-align: lines move to the end (after) or the middle (center) of the block, down
/// the page when the block is upright and across it when it is turned a quarter; before leaves the
/// first line at the top.
/// </summary>
internal partial class TextLineAligner {
	public bool Align(PdfWriter rc, CompositeBlock block) {
		string align = block.getProperty(94).getString(block);
		VisitableList lines = block.getChildList();
		int direction = ReferenceOrientationHelper.GetDirection(block.absoluteOrientation);
		bool quarter = direction == 1 || direction == 3;
		if ("after".Equals(align)) {
			if (!quarter) {
				return ShiftDown(block, lines);
			}
			return direction == 1 ? ShiftRight(block, lines) : ShiftLeft(block, lines);
		}
		if ("center".Equals(align)) {
			if (!quarter) {
				return ShiftDownHalf(block, lines);
			}
			return direction == 1 ? ShiftRightHalf(block, lines) : ShiftLeftHalf(block, lines);
		}
		if ("before".Equals(align) && !quarter) {
			return ShiftDownFromFirst(block, lines);
		}
		return false;
	}
}
