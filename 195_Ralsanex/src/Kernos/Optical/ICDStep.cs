namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// A CD measure acquired wavelength by wavelength: the step between two acquired wavelengths, in metres.
	/// The reporting program's CD plug-in reads it from every CD measure that is not single-ended.
	/// </summary>
	public interface ICDStep
	{
		double Step { get; }
	}
}
