/*
 * Holds the border state of a table cell: one RowBorderState per edge (before, after, start, end),
 * plus per-side widths, colors and an inline start value. Clone makes a copy whose four edge
 * objects are separate, and SetOwner points all four edges at one element context.
 */
using System;

internal class CellBorders : ICloneable
{
	/// <summary>*
	/// the four borders
	/// </summary>
	public RowBorderState BeforeEdge = new RowBorderState();

	public RowBorderState AfterEdge = new RowBorderState();

	public RowBorderState StartEdge = new RowBorderState();

	public RowBorderState EndEdge = new RowBorderState();

	public int TopWidth;

	public int RightWidth;

	public int BottomWidth;

	public int LeftWidth;

	public ColorValue StartColor;

	public ColorValue EndColor;

	public ColorValue Color;

	public int inlineStart;

	/// <summary>* bit copy
	/// </summary>
	public object Clone()
	{
		// MemberwiseClone alone would leave the clone sharing the four edge objects with this
		// instance, so each edge is then replaced by its own clone; after that, changing an edge
		// on the copy does not touch the original.
		CellBorders clone = null;
		try
		{
			clone = (CellBorders)MemberwiseClone();
			clone.BeforeEdge = (RowBorderState)BeforeEdge.Clone();
			clone.AfterEdge = (RowBorderState)this.AfterEdge.Clone();
			clone.StartEdge = (RowBorderState)this.StartEdge.Clone();
			clone.EndEdge = (RowBorderState)this.EndEdge.Clone();
		}
		catch (Exception e)
		{
			throw e;
		}
		return clone;
	}

	/// <summary>* Sets the parent.
	/// 
	/// </summary>
	public void SetOwner(ElementContext parent)
	{
		// All four edges receive the same parent, so they report one owning element context.
		BeforeEdge.Owner = parent;
		this.AfterEdge.Owner = parent;
		this.StartEdge.Owner = parent;
		this.EndEdge.Owner = parent;
	}
}
