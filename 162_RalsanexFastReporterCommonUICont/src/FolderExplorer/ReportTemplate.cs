using System.Collections.Specialized;
using System.Configuration;

namespace Ralsanex.FastReporter.Common.UI.Controls.FolderExplorer
{
    /// <summary>
    /// The user's report template tree state: the paths of the expanded folder nodes, saved in
    /// the user settings.
    /// </summary>
    public class ReportTemplate : ApplicationSettingsBase
    {
        [UserScopedSetting]
        public StringCollection ExpandedReportTemplateNode
        {
            get { return (StringCollection)this["ExpandedReportTemplateNode"]; }
            set { this["ExpandedReportTemplateNode"] = value; }
        }
    }
}
