using System.IO;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.ReportingServices.UI
{
    /// <summary>
    /// Questions the report export asks the user.
    /// </summary>
    internal static class ReportDataService
    {
        /// <summary>True when the report file may be written: it does not exist, or the user agrees to replace it.</summary>
        internal static bool ShowReplaceFileMessage(string filePath)
        {
            return !File.Exists(filePath)
                   || MessageBox.Show(string.Format(Resources.ReplaceReportFile, Path.GetFileName(filePath)), Application.ProductName,
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
