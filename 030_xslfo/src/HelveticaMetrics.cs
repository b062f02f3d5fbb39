/// <summary>
/// Built-in metrics for the upright sans-serif base font. Its glyphs are as wide as those of the
/// oblique face, so the widths come from there.
/// </summary>
class HelveticaMetrics : xslfo.HelveticaObliqueMetrics
{
	public HelveticaMetrics()
	{
		setUniqueName("Helv");
	}

	public override string getBaseFont()
	{
		return "Helvetica";
	}

	public override string getWindowsName()
	{
		return "helvetica";
	}
}
