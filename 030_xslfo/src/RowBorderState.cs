/*
 * Border state for one edge of a table row or cell: a start index, a count of pending borders, and
 * a color, along with a width and a style. It copies settings from another state and clears
 * borders that a row may not have.
 */
using System;
using torbera.logging;

internal partial class RowBorderState : ICloneable
{
	public int StartIndex;

	public int PendingBorders;

	public ColorValue BorderColor;

    /// <summary>* Copy values from already configured space borders.
	/// 
	/// </summary>
	public void CopyFrom(RowBorderState a)
	{
		// Only PendingBorders, BorderWidth and BorderColor are copied; StartIndex and Style keep
		// their current values.
		PendingBorders = a.PendingBorders;
		BorderWidth = a.BorderWidth;
		BorderColor = a.BorderColor;
	}

	public void SetContainer(BorderStyle a)
	{
		Style = a;
	}

	/// <summary>
	/// Clears any pending border and its width. A warning is logged only if fireError came in
	/// false, and the updated flag is returned, so a caller that passes the result along logs the
	/// warning once instead of once per row.
	/// </summary>
	public bool ValidateRowBorders(TableRow foUnit, bool fireError)
	{
		if (PendingBorders > 0)
		{
			PendingBorders = 0;
			BorderWidth = 0;
			if (!fireError)
			{
				fireError = true;
				Logger.getLogger().warning("fo:table row at " + foUnit.getSourceLocation() + " when border-collapse='separate' table row elements cannot have borders");
			}
		}
		return fireError;
	}

    /// <summary>* Make bit copy
	/// </summary>
    public object Clone()
    {
        return base.MemberwiseClone();
    }
}
