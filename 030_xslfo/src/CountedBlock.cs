/// <summary>
/// A block that keeps a count.
/// </summary>
class CountedBlock : BlockBox, IWriterProvider
{
	public CountedBlock(PdfWriter rc) : base(rc) {

	}
	/// <summary>
	/// Starts at 0 and changes only through IncrementCount; GetCount reads it back.
	/// </summary>
	int count = 0;
	public void IncrementCount() {
		count++;
	}
	public int GetCount() {
		return count;
	}

	public override void recalcOwnBPDAfterLockCheck(PdfWriter rc) {
	}
	/// <summary>
	/// Returning null means no children are reported as having to split along with this block.
	/// </summary>
	protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit() {
		return null;
	}


	public IObjectWriter getWriter() {
		return BlockWriterProvider.Instance();
	}
	public override void performPostLayoutExpansionAndAlignment(PdfWriter rc) {
	}

}
