/*
 * List view exposing its rows by index as alarm entry view items.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IAlarmListViewViewItem : IViewItem
	{
		int RowsCount { get; }

		IAlarmErrorAppendageViewItem this[int index] { get; }
	}
}
