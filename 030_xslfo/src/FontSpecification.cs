using System;

/// <summary>
/// The individual font values parsed from a font shorthand.
/// </summary>
class FontSpecification
{
	/// <summary>
	/// Result of parsing one shorthand, kept in the cache. Stretch holds the line height.
	/// </summary>
	public String Size;
	public String Family;
	public String Style;
	public String Weight;
	public String Variant;
	public String Stretch;
	public FontSpecification()
	{
	}
}
