namespace Ralsanex.Protocol.Design.Report
{
    /// <summary>
    /// These values are visible to the issue collector, so should be kept consistent with the 
    /// issue collector system.
    /// </summary>
    public enum EReportAlarmState
    {
        /// <summary>
        /// Numbering differs from AlarmState, where 0 is Inactive. Map by name, never by cast.
        /// </summary>
        ReportAlarmStateAbsent = 0,
        ReportAlarmStateInactive = 1,
        ReportAlarmStatePresent = 2
    }
}
