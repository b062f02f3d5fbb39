/*
 * Meter bar view item with current, minimum and maximum values plus an optional threshold and side
 * meter size.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IMeterBarViewItem : IViewItem
	{
		double CurrentValue { get; set; }
		double MaximumValue { get; set; }
		double MinimumValue { get; set; }
		double ThresholdValue { get; set; }
		bool ThresholdEnabled { get; set; }
		int SideMeterSize { get; set; }
	}
}
