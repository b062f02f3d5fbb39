/*
 * Holds the last accepted standard report settings in one static property.
 */
using Ralsanex.FastReporter.Common.UI.Controls.Forms;

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    internal static class SessionSettings
    {
        internal static ReportDetails StandardReportSetting { get; set; }
    }
}
