using System;
using torbera.logging;

/// <summary>
/// The style, width and color of one border edge.
/// </summary>
internal partial class BorderSegment : ICloneable
{
	public int Width;
	public ColorValue Color;

	public BorderSegment(BorderStyle style, int width, ColorValue color)
	{
		Style = style;
		Width = width;
		Color = color;
	}

	public object Clone()
	{
		// MemberwiseClone shares the reference-type fields. Only Color is cloned again, so the
		// copy's colour can be changed without affecting the original.
		BorderSegment copy = (BorderSegment)MemberwiseClone();
		if (Color != null)
		{
			copy.Color = (ColorValue)Color.Clone();
		}
		return copy;
	}

	public void LogDebug(Logger log, int column)
	{
		log.debug(" col=" + column + " width=" + Width + " style=" + Style);
	}
}	// class //
