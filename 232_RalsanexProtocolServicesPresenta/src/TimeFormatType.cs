namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// How dates and times are shown: ISO (24 h, year first) or USA (12 h with AM/PM, month first).
	/// The TIME_FORMAT_ names are the same two values.
	/// </summary>
	public enum TimeFormatType
	{
		ISO = 0,
		USA = 1,
		TIME_FORMAT_ISO = ISO,
		TIME_FORMAT_USA = USA,
		TIME_FORMAT_AMPM = USA
	}
}
