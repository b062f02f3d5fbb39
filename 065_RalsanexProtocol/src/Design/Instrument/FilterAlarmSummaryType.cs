#region Using Directives


using Ralsanex.Protocol.Instrument.Interop;

#endregion

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Represents a filter alarm summary type.
	/// </summary>
    public class FilterAlarmSummaryType
	{
		#region Public methods

		/// <summary>
		/// Provides a string representation of the alarm summary type.
		/// </summary>
		/// <returns>The string representation of the alarm summary type.</returns>
		public override string ToString()
		{
            return m_filterAlarmSummaryType.ToString();
		}

		#endregion

		#region Private members

        private int m_filterAlarmSummaryType;
		#endregion

        public FilterAlarmSummaryType(int filterAlarmSummaryType)
        {
            m_filterAlarmSummaryType = filterAlarmSummaryType;
        }
    }
}
