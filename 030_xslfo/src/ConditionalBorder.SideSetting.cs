/// <summary>
/// Setting one side of the border, and the widest before and after border.
/// </summary>
internal partial class ConditionalBorder
{
	/// <summary>
	/// Side 0 is before, 1 end, 2 after and 3 start; the column only matters to a border
	/// collection.
	/// </summary>
	public virtual void setBorder(BorderSide which, BorderStyle style, int width, ColorValue color, int column)
	{
		BorderSegment segment = new BorderSegment(style, width, color);
		switch ((int)which)
		{
			case BorderSide.Before: beforeBorder = segment; break;
			case BorderSide.End: endBorder = segment; break;
			case BorderSide.After: afterBorder = segment; break;
			case BorderSide.Start: startBorder = segment; break;
		}
	}

	public virtual int getMaxBorderWidthBefore()
	{
		return getWidthBefore(0);
	}

	public virtual int getMaxBorderWidthAfter()
	{
		return getWidthAfter(0);
	}
}
