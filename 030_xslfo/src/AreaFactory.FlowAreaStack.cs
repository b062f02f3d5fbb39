using System;

/// <summary>
/// The flow area is the formatting object whose element is open innermost: starting an element
/// makes its object the flow area with the previous one as its parent, and ending it takes it off
/// again. The inline container is the innermost open block that takes text.
/// </summary>
internal partial class AreaFactory {
	private int elementOffset;

	public FormattingObject GetFlowArea() {
		return PeekObject();
	}

	/// <summary>
	/// The area becomes the child of the current flow area, unless it is that area already.
	/// </summary>
	public void SetFlowArea(FormattingObject a) {
		FormattingObject current = PeekObject();
		if (current != null && current != a) {
			a.setParent(current);
		}
		PushObject(a);
		elementOffset++;
	}

	/// <summary>
	/// Takes the flow area off at the end of its element and returns it.
	/// </summary>
	public FormattingObject GetPendingArea() {
		return PopObject();
	}

	public void SetInlineContainer(IInlineContainer a) {
		PushBlock(a);
	}

	public IInlineContainer GetInlineContainer() {
		return PeekBlock();
	}

	public void ClearCurrent() {
		if (HasBlocks()) {
			PopBlock();
		}
	}

	/// <summary>
	/// How many areas have been opened so far, which orders objects as they appear in the source.
	/// </summary>
	public int GetCurrentOffset() {
		return elementOffset;
	}

	/// <summary>
	/// The innermost open object that is an instance of a, subclasses included.
	/// </summary>
	public FormattingObject FindAncestorOfType(Type a) {
		foreach (FormattingObject s in GetObjectStack()) {
			if (a.IsInstanceOfType(s)) {
				return s;
			}
		}
		return null;
	}
}
