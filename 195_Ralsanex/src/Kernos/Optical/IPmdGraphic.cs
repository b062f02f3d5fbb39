namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// The interferogram of a PMD measure: its points, from StartingPoint by Step.
	/// </summary>
	public interface IPmdGraphic
	{
		double[] Points { get; set; }

		double StartingPoint { get; set; }

		double Step { get; set; }
	}
}
