/// <summary>
/// Built-in metrics for the bold oblique sans-serif base font; its glyphs are as wide as the bold
/// face's.
/// </summary>
class HelveticaBoldObliqueMetrics : HelveticaBoldMetrics
{
	public HelveticaBoldObliqueMetrics()
	{
		setUniqueName("HeBO");
	}

	public override string getBaseFont()
	{
		return "Helvetica-BoldOblique";
	}

	public override string getWindowsName()
	{
		return "helvetica";
	}
}
