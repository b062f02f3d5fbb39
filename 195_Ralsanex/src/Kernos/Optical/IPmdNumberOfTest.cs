namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// A PMD measure that states how many tests (scans) it was made of.
	/// </summary>
	public interface IPmdNumberOfTest
	{
		int NumberOfTest { get; }
	}
}
