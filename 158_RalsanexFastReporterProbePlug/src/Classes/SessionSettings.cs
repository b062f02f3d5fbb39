using Ralsanex.FastReporter.Common.UI.Controls.Forms;


namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// TO hold the current session level settings
    /// </summary>
    internal static class SessionSettings
    {
        /// <summary>
        /// Standard report settings
        /// </summary>
        internal static ReportDetails StandardReportSetting { get; set; }
    }
}
