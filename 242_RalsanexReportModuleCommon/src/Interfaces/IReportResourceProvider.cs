/*
 * Internal contract for a report's XSLT sources: the main stylesheet stream, dependency streams
 * keyed by string, custom images, and replaceable variables and stylesheet loaders.
 */
using System.Collections.Generic;
using System.IO;
using Ralsanex.Report.Module.Common.Images;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.Module.Common.Xslt;

namespace Ralsanex.Report.Module.Common.Interfaces
{
    internal interface IReportResourceProvider
    {
        void AddCustomImages(ReportImages images);
        Dictionary<string, Stream> GetDependancies(XsltWriter xsltWriter);
        Stream MainXsltStream { get; }
        ILoader Variables { get; set; }
        ILoader StyleSheet { get; set; }
    }
}
