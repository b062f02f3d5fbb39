/// <summary>
/// Shared calculations for writing text content.
/// </summary>
internal static class ContentWriterBase
{
	/// <summary>
	/// The baseline shift (property 93) of the source in millipoints, positive upward: "baseline"
	/// is 0, "sub" and "super" use the user agent's lengths, and a length or percentage is
	/// resolved against the source. When the property gives nothing for sub or super, a third of
	/// the font's ascender (down for sub, up for super) is used.
	/// </summary>
	public static float computeBaselineShift(FormattingObject source, IFontMetrics font, float fontSize)
	{
		if (source == null)
		{
			return 0f;
		}
		xslfo.properties.Property property = source.getProperty(93);
		if (property == null)
		{
			return 0f;
		}
		int shift = property.getMps(source);
		BaselineShiftProperty2 levelled = property as BaselineShiftProperty2;
		if (shift == 0 && levelled != null && levelled.GetShiftLevel() != BaselineLevel.Baseline)
		{
			// The ascender is in thousandths of the font size; a third of it is the shift.
			float ascender = font != null ? font.getAscender() : 750f;
			if (ascender <= 0f)
			{
				ascender = 750f;
			}
			float amount = fontSize * ascender / 3f;
			return levelled.GetShiftLevel() == BaselineLevel.Sub ? -amount : amount;
		}
		return shift;
	}
}
