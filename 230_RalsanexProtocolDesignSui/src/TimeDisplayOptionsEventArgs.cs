using System;
using System.Windows.Forms;

using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Presentation.UI;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Conteneur of the time option (time format, time zone) to be sent
	/// by the TimeDisplayOptionsEvent event.
	/// </summary>
	public class TimeDisplayOptionsEventArgs : EventArgs
	{
		/// <summary>
		/// With no setter called, an event carries AM/PM format, local zone and start-of-test
		/// display.
		/// </summary>
		private TimeFormatType m_timeFormat = TimeFormatType.USA;
		private TimeZoneType m_timezone = TimeZoneType.Local;
		private TestTimeDisplayType m_testTimeDisplayMode = TestTimeDisplayType.Relative;

		public TimeDisplayOptionsEventArgs()
		{
		}

		/// <summary>
		/// Get/Set time format.
		/// </summary>
		public TimeFormatType TimeFormat
		{
			get { return m_timeFormat; }
			set { m_timeFormat = value; }
		}

		/// <summary>
		/// Get/Set time zone.
		/// </summary>
		public TimeZoneType Timezone
		{
			get { return m_timezone; }
			set { m_timezone = value; }
		}

		/// <summary>
		/// Get/Set test time display mode (from the begining of the test or to the end of the test.
		/// </summary>
		public TestTimeDisplayType TestTimeDisplayMode
		{
			get { return m_testTimeDisplayMode; }
			set { m_testTimeDisplayMode = value; }
		}
	}
}
