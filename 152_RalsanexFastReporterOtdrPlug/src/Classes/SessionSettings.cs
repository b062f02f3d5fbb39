/*
 * Holds the standard report details as static shared state, null until assigned.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    internal static class SessionSettings
    {
        internal static ReportDetails StandardReportSetting { get; set; }
    }
}
