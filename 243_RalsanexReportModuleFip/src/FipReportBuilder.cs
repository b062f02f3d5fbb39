namespace Ralsanex.Report.Module.Fip
{
    using Ralsanex.Report.Module.Common;
    using Ralsanex.Report.Module.Common.Adapters;
    using Ralsanex.Report.Module.Common.Images;
    using Ralsanex.Report.Module.Common.Interfaces;
    using Ralsanex.Report.Module.Common.Metadata;
    using Ralsanex.Report.Module.Common.Xslt;

    /// <summary>
    /// Report builder of the FIP (inspection, "Cmax") PDF report: its template (Cmax2xslfo.xslt) and strings are the
    /// resources of this assembly, laid over the summary of the MXP FIP module (202); the report has no images of its own.
    /// </summary>
    public class FipReportBuilder : ReportBuilder
    {
        public FipReportBuilder(MetaData metadata, IReportGenerator reportGenerator)
            : base(metadata, reportGenerator, new[] { "Cmax" })
        {
        }

        protected override XsltResources CreateResources(string reportType)
        {
            return new XsltResources(reportType, new AssemblyAdapter(typeof(FipReportBuilder).Assembly));
        }

        protected override void OverrideImages(ReportImages images)
        {
        }
    }
}
