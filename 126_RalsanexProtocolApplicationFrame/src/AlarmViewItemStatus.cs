/*
 * Four-state status shown by alarm view items; Unknown is the default value.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public enum AlarmViewItemStatus
	{
		Unknown,
		NoAlarm,
		Warning,
		Alarm,
	}
}
