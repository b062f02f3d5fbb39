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
		CellBorders obj = null;
		try
		{
			obj = (CellBorders)MemberwiseClone();
			obj.BeforeEdge = (RowBorderState)BeforeEdge.Clone();
			obj.AfterEdge = (RowBorderState)this.AfterEdge.Clone();
			obj.StartEdge = (RowBorderState)this.StartEdge.Clone();
			obj.EndEdge = (RowBorderState)this.EndEdge.Clone();
		}
		catch (Exception e)
		{
			throw e;
		}
		return obj;
	}

	/// <summary>* Sets the parent.
	/// 
	/// </summary>
	public void SetOwner(ElementContext parent)
	{
		BeforeEdge.Owner = parent;
		this.AfterEdge.Owner = parent;
		this.StartEdge.Owner = parent;
		this.EndEdge.Owner = parent;
	}
}
