using System;

namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Formats a date and time for display in one of the TimeFormatType formats. The caller converts the
	/// time to the zone it shows; the formatter keeps the preferences it is shown with.
	/// </summary>
	public abstract class FormatterDisplayTime
	{
		private TimeZoneType m_timeZoneDisplay = TimeZoneType.Local;
		private TestTimeDisplayType m_testTimeDisplayMode = TestTimeDisplayType.Relative;

		public TimeZoneType TimeZoneDisplay
		{
			get { return m_timeZoneDisplay; }
			set { m_timeZoneDisplay = value; }
		}

		public TestTimeDisplayType TestTimeDisplayMode
		{
			get { return m_testTimeDisplayMode; }
			set { m_testTimeDisplayMode = value; }
		}

		public abstract string GetDisplayTime(DateTime time);
	}
}
