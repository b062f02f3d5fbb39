/// <summary>
/// A non-text composite block that takes a number from a static counter shared by all instances. It
/// passes space-resolution queries down one level into its NonTextBlock children.
/// </summary>
internal class SequencedBlock : NonTextCompositeBlock
{
	private static int nextSequenceNumber = 0;

	private int sequenceNumber;

	private bool borderSuppressed;

	public SequencedBlock(PdfWriter rc)
		: base(rc)
	{
		// Numbers run from 0 to 100000. Once the counter has passed 100000 it restarts, so the
		// block after the one numbered 100000 gets 0.
		if (nextSequenceNumber > 100000)
		{
			nextSequenceNumber = 0;
		}
		sequenceNumber = nextSequenceNumber++;
	}

	public void setBorderSuppressed(bool suppressed)
	{
		borderSuppressed = suppressed;
	}

	public bool getBorderSuppressed()
	{
		return borderSuppressed;
	}

	public int GetSequenceNumber()
	{
		return sequenceNumber;
	}

	public void AddNonTextChild(NonTextBlock child)
	{
		base.AddChild(child);
	}

	public override bool isTextDestination()
	{
		return false;
	}

	/// <summary>
	/// The child found by the base class must be a NonTextBlock, or the cast throws. An empty block
	/// gives null.
	/// </summary>
	public override BlockBox getFirstChildForSpaceResolution()
	{
		NonTextBlock child = (NonTextBlock)base.getFirstChildForSpaceResolution();
		if (child != null)
		{
			return child.getFirstChildForSpaceResolution();
		}
		return null;
	}

	public override BlockBox getLastChildForSpaceResolution()
	{
		NonTextBlock child = (NonTextBlock)base.getLastChildForSpaceResolution();
		if (child != null)
		{
			return child.getLastChildForSpaceResolution();
		}
		return null;
	}
}
