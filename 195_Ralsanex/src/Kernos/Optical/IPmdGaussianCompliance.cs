namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// A PMD measure that states how closely its interferogram follows a Gaussian.
	/// </summary>
	public interface IPmdGaussianCompliance
	{
		double GaussianCompliaceFactor { get; set; }
	}
}
