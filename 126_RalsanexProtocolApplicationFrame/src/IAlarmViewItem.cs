/*
 * Alarm indicator view item holding a status, a status text and a read-only flag.
 */
namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IAlarmViewItem : IViewItem
	{
		void SetAlarmStatus(AlarmViewItemStatus alarmViewItemStatus);
		void SetAlarmStatusText(string alarmStatusText);
		bool ReadOnly { set; get; }
	}
}
