/*
 * Writes a report as a plain HTML file in place: SaveFile forces the .html extension, points the
 * extern-file set and TempFilePath at that same final file, and only then runs the base class's
 * CreateReportInfo.
 */
namespace Ralsanex.Report.Module.Fip
{
    using Ralsanex.Report.Module.Common.Metadata;
    using System;
    using System.Diagnostics;
    using System.IO;

    public class HtmlReportFactory : BaseReportFactory
    {
        public HtmlReportFactory(FipMetadata fipMetaData, MetaData metaData, string fileName) : base(fipMetaData, metaData, fileName)
        {
        }

        public void SaveFile(Ralsanex.Kernos.Optical.OpticalData fipData)
        {
            // For example, report.xml becomes report.html, and a name with no extension gains
            // .html.
            FileName = Path.ChangeExtension(FileName, ReportUtil.HtmlFileExtension);
            ExternFiles = new FipReportExternFiles(FileName);
            TempFilePath = FileName;
            try
            {
                // Failures are traced and then rethrown, so a caller can tell a saved report
                // from a failed one.
                CreateReportInfo(fipData);
            }
            catch (Exception)
            {
                Trace.WriteLine(("Failed to save file: " + FileName));
                throw;
            }
        }
    }
}
