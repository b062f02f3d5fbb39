namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>Which signal a measure is: a PON upstream, downstream or video signal, a spare, or an OPM measure.</summary>
	public enum MeasureType
	{
		None,
		Upstream,
		Downstream,
		Video,
		Spare,
		Opm,
		// The OPM measures, by the wavelength they are taken at (the reporting program's Excel summary, 154).
		Wavelength1310,
		Wavelength1490,
		Wavelength1550,
		WavelengthOpm
	}
}
