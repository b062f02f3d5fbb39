/*
 * Abstract content node that takes a unique id from a static counter; the counter starts at 1 and
 * increases with each constructor call. It also tracks consumed and discarded flags and a stored
 * index. IsReady is true only while neither flag is set, and the stored index starts at, and
 * resets to, -1.
 */
using System;

/// <summary>
/// A content node that is positioned on a page and carries a unique object id.
/// </summary>
internal abstract class PositionedArea2 : ContentNode, ICloneable
{
	private long objectId;

	public abstract void positionObjectsOnPage(Page page);

	public abstract bool willAnyContentFitInWithoutForcingImpl(int mps);

	public override void dumpPosition()
	{
	}

	private bool consumed = false;
	private bool discarded = false;
	protected int storedIndex = unsetIndex;

	public PositionedArea2(PdfWriter rc) : base(rc)
	{
		setHasDynamicContent(false);
		objectId = nextObjectId++;
	}

	public long GetObjectId()
	{
		return objectId;
	}

	public bool IsReady()
	{
		return !discarded && !consumed;
	}

	public int GetStoredIndex()
	{
		return storedIndex;
	}

	public void ResetStoredIndex()
	{
		storedIndex = unsetIndex;
	}

	public virtual void reset()
	{
	}

	public virtual bool setParentToDocument()
	{
		return true;
	}

	private static long nextObjectId = 1L;
	protected static int unsetIndex = -1;
}	// class //
