namespace Ralsanex.Pmd.PmdB
{
	/// <summary>
	/// The wavelength band a PMD-B acquisition swept; kept as the file's band number (Parameters.WavelengthBand).
	/// </summary>
	public enum WavelengthBands
	{
	}
}
