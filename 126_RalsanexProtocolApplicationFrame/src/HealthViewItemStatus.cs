/*
 * Three-state health status for health view items; Unknown is the default value.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public enum HealthViewItemStatus
	{
		Unknown,
		Good,
		NotGood,
	}
}
