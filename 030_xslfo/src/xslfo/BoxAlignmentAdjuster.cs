/*
 * Moves every child of a row block by one common offset so the row's content lines up with an edge
 * or with the centre of the row. Each helper takes a gap, called shim, from the first or last
 * entry of the children argument and the row's end fields. It shifts the children in x or y only
 * when that gap is positive, and returns whether anything moved.
 */
using System;

namespace xslfo {
partial class BoxAlignmentAdjuster
{
	virtual public void  ApplyAlignment(PdfWriter page, CompositeBlock row)
	{
		bool constraintsExceeded = true;
		if (constraintsExceeded)
		{
			return;
		}
		System.String rowId = row.getProperty(116).getString(row);
		FormattingObject secondRowChild = null;
		if ((secondRowChild = row.getParent()) != null)
		{
			this.AlignInParent(rowId, page, row, secondRowChild);
		}
	}
	/// <summary>
	/// Measures from the first child: its yPosition minus its blockSize, less the row's yEnd minus
	/// blockEndPosition. For example, yPosition 500, blockSize 100, yEnd 300 and blockEndPosition
	/// 250 give 400 - 50 = 350, so every child shifts by +350 in y.
	/// </summary>
	private bool AlignBottom(CompositeBlock row, VisitableList children)
	{
		if (children == null || children.Size() < 1)
		{
			return false;
		}
		FormattingObject firstBlockChild = (FormattingObject) children.PeekFirst();
		int shim = firstBlockChild.yPosition - firstBlockChild.blockSize;
		int targetHeight = row.yEnd - row.blockEndPosition;
		shim = shim - targetHeight;
		bool retVal = false;
		if (shim > 0)
		{
			// The offset is measured from the children argument but applied to every entry of
			// row.getChildList(). Each entry gets both shiftPosition and offsetChildren with the
			// same offset. A gap of zero or less leaves everything untouched and returns false.
			foreach (FormattingObject child in row.getChildList())
			{
				child.shiftPosition(0, shim);
				child.offsetChildren(0, shim);
			}
			retVal = true;
		}
		return retVal;
	}
	/// <summary>
	/// Measures from the last entry, despite the local's name: the gap is row.yEnd minus that
	/// child's yPosition. For example, yEnd 800 and yPosition 600 shift every child by +200 in y.
	/// </summary>
	private bool AlignAfter(CompositeBlock row, VisitableList children)
	{
		if (children == null || children.Size() < 1)
		{
			return false;
		}
		FormattingObject firstBlockChild = (FormattingObject) children.PeekLast();
		int shim = firstBlockChild.yPosition;
		int targetHeight = row.yEnd;
		shim = targetHeight - shim;
		bool retVal = false;
		if (shim > 0)
		{
			foreach (FormattingObject child in row.getChildList())
			{
				child.shiftPosition(0, shim);
				child.offsetChildren(0, shim);
			}
			retVal = true;
		}
		return retVal;
	}
	/// <summary>
	/// Uses the same gap as AlignAfter, halved with integer division, so a gap of 201 moves the
	/// children by 100.
	/// </summary>
	private bool AlignMiddle(CompositeBlock row, VisitableList children)
	{
		if (children == null || children.Size() < 1)
		{
			return false;
		}
		FormattingObject firstBlockChild = (FormattingObject) children.PeekLast();
		int shim = firstBlockChild.yPosition;
		int targetHeight = row.yEnd;
		shim = targetHeight - shim;
		bool retVal = false;
		if (shim > 0)
		{
			shim = shim / 2;
			foreach (FormattingObject child in row.getChildList())
			{
				child.shiftPosition(0, shim);
				child.offsetChildren(0, shim);
			}
			retVal = true;
		}
		return retVal;
	}
	/// <summary>
	/// Horizontal gap: row.xEnd plus blockEndPosition, minus the last child's xPosition plus
	/// blockSize. For example, 1000 + 0 - (600 + 100) = 300, giving a shift of +300 in x.
	/// </summary>
	private bool AlignStart(CompositeBlock row, VisitableList children)
	{
		if (children == null || children.Size() < 1)
		{
			return false;
		}
		FormattingObject firstBlockChild = (FormattingObject) children.PeekLast();
		int firstChildLeft = firstBlockChild.xPosition + firstBlockChild.blockSize;
		int targetLeft = row.xEnd + row.blockEndPosition;
		int shim = targetLeft - firstChildLeft;
		bool retVal = false;
		if (shim > 0)
		{
			foreach (FormattingObject child in row.getChildList())
			{
				child.shiftPosition(shim, 0);
				child.offsetChildren(shim, 0);
			}
			retVal = true;
		}
		return retVal;
	}
	/// <summary>
	/// Uses the same gap as AlignStart, halved before shifting, so 300 becomes +150 in x.
	/// </summary>
	private bool AlignCenterFromStart(CompositeBlock row, VisitableList children)
	{
		if (children == null || children.Size() < 1)
		{
			return false;
		}
		FormattingObject firstBlockChild = (FormattingObject) children.PeekLast();
		int firstChildLeft = firstBlockChild.xPosition + firstBlockChild.blockSize;
		int targetLeft = row.xEnd + row.blockEndPosition;
		int shim = targetLeft - firstChildLeft;
		bool retVal = false;
		if (shim > 0)
		{
			shim = shim / 2;
			foreach (FormattingObject child in row.getChildList())
			{
				child.shiftPosition(shim, 0);
				child.offsetChildren(shim, 0);
			}
			retVal = true;
		}
		return retVal;
	}
	/// <summary>
	/// The gap is the last child's xPosition minus row.xEnd, and children move by its negation. For
	/// example, xPosition 900 and xEnd 700 give a shift of -200 in x.
	/// </summary>
	private bool AlignEnd(CompositeBlock row, VisitableList children)
	{
		if (children == null || children.Size() < 1)
		{
			return false;
		}
		FormattingObject firstBlockChild = (FormattingObject) children.PeekLast();
		int firstChildLeft = firstBlockChild.xPosition;
		int targetLeft = row.xEnd;
		int shim = firstChildLeft - targetLeft;
		bool retVal = false;
		if (shim > 0)
		{
			foreach (FormattingObject child in row.getChildList())
			{
				child.shiftPosition(- shim, 0);
				child.offsetChildren(- shim, 0);
			}
			retVal = true;
		}
		return retVal;
	}
	/// <summary>
	/// Works like AlignEnd, but the gap is halved before the negative shift, so a gap of 200 moves
	/// the children by -100.
	/// </summary>
	private bool AlignCenterFromEnd(CompositeBlock row, VisitableList children)
	{
		if (children == null || children.Size() < 1)
		{
			return false;
		}
		FormattingObject firstBlockChild = (FormattingObject) children.PeekLast();
		int firstChildLeft = firstBlockChild.xPosition;
		int targetLeft = row.xEnd;
		int shim = firstChildLeft - targetLeft;
		bool retVal = false;
		if (shim > 0)
		{
			shim = shim / 2;
			foreach (FormattingObject child in row.getChildList())
			{
				child.shiftPosition(- shim, 0);
				child.offsetChildren(- shim, 0);
			}
			retVal = true;
		}
		return retVal;
	}
}
}
