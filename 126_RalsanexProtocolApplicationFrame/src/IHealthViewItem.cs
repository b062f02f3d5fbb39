/*
 * Health indicator view item taking a status value and a status text.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IHealthViewItem : IViewItem
	{
		void SetHealthStatus(HealthViewItemStatus healthViewItemStatus);
		void SetHealthStatusText(string healthStatusText);
	}
}
