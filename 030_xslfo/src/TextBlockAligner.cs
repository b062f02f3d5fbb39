internal partial class TextBlockAligner {
	/// <summary>
	/// Measures from the first entry of lines but moves every line of block.getLines(), which is a
	/// separate list. The line top is yPosition minus blockSize and the block top is yEnd minus
	/// blockEndPosition. With 120 and 100, every line moves by +20 in y, through shiftPosition and
	/// then offsetChildren with the same delta. A gap that is zero or negative, or a null or empty
	/// lines, leaves everything in place and returns false.
	/// </summary>
	private bool ShiftDownFromFirst(BlockBox2 block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject first = (FormattingObject)lines.PeekFirst();
		int lineTop = first.yPosition - first.blockSize;
		int blockTop = block.yEnd - block.blockEndPosition;
		int shift = lineTop - blockTop;
		bool result = false;
		if (shift > 0) {
		foreach (FormattingObject current in block.getLines()) {
				current.shiftPosition(0, shift);
				current.offsetChildren(0, shift);
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// The gap is block.yEnd minus the last line's yPosition. With 500 and 460, all lines move 40
	/// in y, and true is returned only when something moved.
	/// </summary>
	private bool ShiftDown(BlockBox2 block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lastY = last.yPosition;
		int blockEndY = block.yEnd;
		int shift = blockEndY - lastY;
		bool result = false;
		if (shift > 0) {
				foreach (FormattingObject current in block.getLines()) {
				current.shiftPosition(0, shift);
				current.offsetChildren(0, shift);
			}
			result = true;
		}
		return result;
	}
	private bool ShiftDownHalf(BlockBox2 block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lastY = last.yPosition;
		int blockEndY = block.yEnd;
		int shift = blockEndY - lastY;
		bool result = false;
		if (shift > 0) {
			// Integer division truncates, so an odd gap of 41 moves the lines by 20. A gap of 1
			// becomes 0, yet the lines are still visited and true is returned.
			shift /= 2;
				foreach (FormattingObject current in block.getLines()) {
				current.shiftPosition(0, shift);
				current.offsetChildren(0, shift);
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// The line end is the last line's xPosition plus blockSize, and the block end is xEnd plus
	/// blockEndPosition. With 50 + 300 against 0 + 400, the gap is 50 and every line moves right by
	/// 50.
	/// </summary>
	private bool ShiftRight(BlockBox2 block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lineEnd = last.xPosition + last.blockSize;
		int blockEnd = block.xEnd + block.blockEndPosition;
		int shift = blockEnd - lineEnd;
		bool result = false;
		if (shift > 0) {
				foreach (FormattingObject current in block.getLines()) {
				current.shiftPosition(shift, 0);
				current.offsetChildren(shift, 0);
			}
			result = true;
		}
		return result;
	}
	private bool ShiftRightHalf(BlockBox2 block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lineEnd = last.xPosition + last.blockSize;
		int blockEnd = block.xEnd + block.blockEndPosition;
		int shift = blockEnd - lineEnd;
		bool result = false;
		if (shift > 0) {
			// Halved the same way, so a gap of 50 moves the lines by 25.
			shift /= 2;
				foreach (FormattingObject current in block.getLines()) {
				current.shiftPosition(shift, 0);
				current.offsetChildren(shift, 0);
			}
			result = true;
		}
		return result;
	}
	/// <summary>
	/// The gap is the last line's xPosition minus block.xEnd, applied as a negative x move. With 80
	/// and 50, all lines move 30 toward smaller x.
	/// </summary>
	private bool ShiftLeft(BlockBox2 block, VisitableList lines) {
		if (lines == null || lines.Size() < 1) {
			return false;
		}
		FormattingObject last = (FormattingObject)lines.PeekLast();
		int lastX = last.xPosition;
		int blockEndX = block.xEnd;
		int shift = lastX - blockEndX;
		bool result = false;
		if (shift > 0) {
				foreach (FormattingObject current in block.getLines()) {
				current.shiftPosition(-shift, 0);
				current.offsetChildren(-shift, 0);
			}
			result = true;
		}
		return result;
	}
	private bool ShiftLeftHalf(BlockBox2 block, VisitableList lines) {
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
				foreach (FormattingObject current in block.getLines()) {
				current.shiftPosition(-shift, 0);
				current.offsetChildren(-shift, 0);
			}
			result = true;
		}
		return result;
	}
}
