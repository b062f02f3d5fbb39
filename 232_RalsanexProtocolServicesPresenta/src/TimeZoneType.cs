namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Whether times are shown in local time or in UTC (GMT).
	/// </summary>
	public enum TimeZoneType
	{
		Local = 0,
		UTCGMT = 1
	}
}
