namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	/// <summary>
	/// Unknown comes first, so it is the default value of the enum.
	/// </summary>
	public enum AlarmViewItemStatus
	{
		Unknown,
		NoAlarm,
		Warning,
		Alarm,
		// The names 116's test status presenter gives a failed, a passed and an inconclusive verdict.
		True = Alarm,
		False = NoAlarm,
		Invalid = Unknown,
	}
}
