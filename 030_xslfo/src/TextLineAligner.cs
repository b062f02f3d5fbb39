internal partial class TextLineAligner {
	/// <summary>
	/// Moves the content until the top of the first line meets the block top. With a line top
	/// of 120 and a block top of 100, everything moves up by 20.
	/// </summary>
	private bool ShiftDownFromFirst(CompositeBlock block, VisitableList lines) {
		// Unlike the other methods here, this one applies the measured gap with a negated sign.
		// Every child of block.getChildList() moves, not only the entries of lines.
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject first = (FormattingObject)lines.PeekFirst();
		int lineTop = first.yPosition - first.blockSize;
		int blockTop = block.yEnd - block.blockEndPosition;
		int shift = lineTop - blockTop;
		bool result = false;
		if (shift > 0) {
				// Each child receives the same delta twice, once through shiftPosition and once
				// through offsetChildren.
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(0, -shift);
				current.offsetChildren(0, -shift);
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// The gap is block.yEnd minus the last line's yPosition. With 500 and 460, every child moves
	/// 40 in y. False is returned when the gap is not positive or lines is null or empty.
	/// </summary>
	private bool ShiftDown(CompositeBlock block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lastY = last.yPosition;
		int blockEndY = block.yEnd;
		int shift = blockEndY - lastY;
		bool result = false;
		if (shift > 0) {
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(0, shift);
				current.offsetChildren(0, shift);
			}
			result = true;
		}
		return result;
	}
	private bool ShiftDownHalf(CompositeBlock block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lastY = last.yPosition;
		int blockEndY = block.yEnd;
		int shift = blockEndY - lastY;
		bool result = false;
		if (shift > 0) {
			// Truncating division, so a gap of 41 moves the children by 20.
			shift /= 2;
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(0, shift);
				current.offsetChildren(0, shift);
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// The line end is the last xPosition plus blockSize, and the block end is xEnd plus
	/// blockEndPosition. With 50 + 300 against 0 + 400, every child moves right by 50.
	/// </summary>
	private bool ShiftRight(CompositeBlock block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lineEnd = last.xPosition + last.blockSize;
		int blockEnd = block.xEnd + block.blockEndPosition;
		int shift = blockEnd - lineEnd;
		bool result = false;
		if (shift > 0) {
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(shift, 0);
				current.offsetChildren(shift, 0);
			}
			result = true;
		}
		return result;
	}
	private bool ShiftRightHalf(CompositeBlock block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lineEnd = last.xPosition + last.blockSize;
		int blockEnd = block.xEnd + block.blockEndPosition;
		int shift = blockEnd - lineEnd;
		bool result = false;
		if (shift > 0) {
			// Halving: a gap of 50 moves by 25, and a gap of 1 moves by 0 while still returning
			// true.
			shift /= 2;
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(shift, 0);
				current.offsetChildren(shift, 0);
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// The gap is the last xPosition minus block.xEnd, applied as a negative x move. With 80 and
	/// 50, the children move 30 toward smaller x.
	/// </summary>
	private bool ShiftLeft(CompositeBlock block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lastX = last.xPosition;
		int blockEndX = block.xEnd;
		int shift = lastX - blockEndX;
		bool result = false;
		if (shift > 0) {
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(-shift, 0);
				current.offsetChildren(-shift, 0);
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// Uses the same measurement as ShiftRight but returns nothing. A locked block is left alone
	/// before lines is even examined, and no other shift method here consults isLocked.
	/// </summary>
	private void ShiftRightUnlessLocked(CompositeBlock block, VisitableList lines) {
		if (block.isLocked) {
			return;
		}
		if (lines == null || lines.Size() < 1) {
			return;
		}
		int blockEnd = block.xEnd + block.blockEndPosition;
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lineEnd = last.xPosition + last.blockSize;
		int shift = blockEnd - lineEnd;
		if (shift > 0) {
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(shift, 0);
				current.offsetChildren(shift, 0);
			}
		}
	}
	/// <summary>
	/// Left counterpart of ShiftRightHalf: a gap of 31 between the last line's xPosition and
	/// block.xEnd moves the children 15 toward smaller x.
	/// </summary>
	private bool ShiftLeftHalf(CompositeBlock block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lastX = last.xPosition;
		int blockEndX = block.xEnd;
		int shift = lastX - blockEndX;
		bool result = false;
		if (shift > 0) {
			shift /= 2;
				foreach (FormattingObject current in block.getChildList()) {
				current.shiftPosition(-shift, 0);
				current.offsetChildren(-shift, 0);
			}
			result = true;
		}
		return result;
	}
}
