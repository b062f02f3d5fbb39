/*
 * Keeps up to four border segments (before, after, start and end) plus a suppression flag for a
 * table element. It answers width, style and colour queries for each side. A missing segment reads
 * as width 0, BorderStyle.None or a null colour, and hasAny is false only when all four are
 * missing. In this class every getter ignores its column number and returns the same segment for
 * any column. Clone copies memberwise and then clones each non-null segment, so the copy does not
 * share segment objects with the original.
 */
using System;

/// <summary>
/// Holds the before, after, start and end borders of a table element.
/// </summary>
internal partial class ConditionalBorder : ICloneable
{
	protected BorderSegment startBorder;
	protected BorderSegment endBorder;
	private BorderSegment beforeBorder;
	private BorderSegment afterBorder;

	public virtual object Clone()
	{
		ConditionalBorder copy = (ConditionalBorder)MemberwiseClone();
		if (startBorder != null)
		{
			copy.startBorder = (BorderSegment)startBorder.Clone();
		}
		if (endBorder != null)
		{
			copy.endBorder = (BorderSegment)endBorder.Clone();
		}
		if (beforeBorder != null)
		{
			copy.beforeBorder = (BorderSegment)beforeBorder.Clone();
		}
		if (afterBorder != null)
		{
			copy.afterBorder = (BorderSegment)afterBorder.Clone();
		}
		return copy;
	}

	public bool IsSuppressed()
	{
		return suppressed;
	}

	public void SetSuppressed(bool value)
	{
		suppressed = value;
	}

	public virtual void dump()
	{
	}

	public virtual void setBorder(BorderSide which, RowBorderState traits)
	{
		// Forwards the row state's style, pending borders and border colour to the longer
		// setBorder overload, with 0 as the final argument.
		setBorder(which, traits.Style, traits.PendingBorders, traits.BorderColor, 0);
	}

	public virtual bool hasAny()
	{
		return beforeBorder != null || endBorder != null || startBorder != null || afterBorder != null;
	}

	public virtual int getWidthBefore(int colnum)
	{
		if (beforeBorder == null)
		{
			return 0;
		}
		return beforeBorder.Width;
	}

	public virtual int getWidthAfter(int colnum)
	{
		if (afterBorder == null)
		{
			return 0;
		}
		return afterBorder.Width;
	}

	public int GetStartWidth(int colnum)
	{
		if (startBorder == null)
		{
			return 0;
		}
		return startBorder.Width;
	}

	public int GetEndWidth(int colnum)
	{
		if (endBorder == null)
		{
			return 0;
		}
		return endBorder.Width;
	}

	public virtual BorderStyle getStyleBefore(int colnum)
	{
		if (beforeBorder == null)
		{
			return BorderStyle.None;
		}
		return beforeBorder.Style;
	}

	public virtual BorderStyle getStyleAfter(int colnum)
	{
		if (afterBorder == null)
		{
			return BorderStyle.None;
		}
		return afterBorder.Style;
	}

	public BorderStyle GetStartStyle(int colnum)
	{
		if (startBorder == null)
		{
			return BorderStyle.None;
		}
		return startBorder.Style;
	}

	public BorderStyle GetEndStyle(int colnum)
	{
		if (endBorder == null)
		{
			return BorderStyle.None;
		}
		return endBorder.Style;
	}

	public virtual ColorValue getColorBefore(int colnum)
	{
		if (beforeBorder == null)
		{
			return null;
		}
		return beforeBorder.Color;
	}

	public virtual ColorValue getColorAfter(int colnum)
	{
		if (afterBorder == null)
		{
			return null;
		}
		return afterBorder.Color;
	}

	public ColorValue GetStartColor(int colnum)
	{
		if (startBorder == null)
		{
			return null;
		}
		return startBorder.Color;
	}

	public ColorValue GetEndColor(int colnum)
	{
		if (endBorder == null)
		{
			return null;
		}
		return endBorder.Color;
	}

	/// <summary>
	/// Starts false, and MemberwiseClone carries its current value into every copy.
	/// </summary>
	private bool suppressed = false;

	public ConditionalBorder()
	{
	}
}	// class //
