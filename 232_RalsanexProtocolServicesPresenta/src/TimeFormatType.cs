namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// How dates and times are shown: ISO (24 h, year first) or USA (12 h with AM/PM, month first).
	/// </summary>
	public enum TimeFormatType
	{
		ISO = 0,
		USA = 1
	}
}
