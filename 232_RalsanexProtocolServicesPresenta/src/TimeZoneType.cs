namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Whether times are shown in local time or in UTC (GMT); the other names are the same two values.
	/// </summary>
	public enum TimeZoneType
	{
		Local = 0,
		UTCGMT = 1,
		LocalTime = Local,
		TIME_ZONE_LOCAL = Local,
		UTC = UTCGMT
	}
}
