/// <summary>
/// Abstract font base requiring getBaseFont from subclasses; Clone defers to the base.
/// </summary>
internal abstract class FontDictionary : PdfFontBase, IPdfWritable, System.ICloneable
{
	public abstract override string getBaseFont();

	public FontDictionary(FontMetrics logical)
		: base(logical)
	{
	}

	public override object Clone()
	{
		return base.Clone();
	}
}
