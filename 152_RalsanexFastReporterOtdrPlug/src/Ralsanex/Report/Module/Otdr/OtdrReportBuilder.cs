namespace Ralsanex.Report.Module.Otdr
{
    using Ralsanex.Report.Module.Common;
    using Ralsanex.Report.Module.Common.Adapters;
    using Ralsanex.Report.Module.Common.Images;
    using Ralsanex.Report.Module.Common.Interfaces;
    using Ralsanex.Report.Module.Common.Metadata;
    using Ralsanex.Report.Module.Common.Xslt;

    /// <summary>
    /// Report builder of the OTDR report: its template (Otdr2xslfo.xslt) and strings are resources of the assembly
    /// that holds it; the trace images come from the artifacts.
    /// </summary>
    public class OtdrReportBuilder : ReportBuilder
    {
        public OtdrReportBuilder(MetaData metadata, IReportGenerator reportGenerator)
            : base(metadata, reportGenerator, new[] { "Otdr" })
        {
        }

        protected override XsltResources CreateResources(string reportType)
        {
            return new XsltResources(reportType, new AssemblyAdapter(typeof(OtdrReportBuilder).Assembly));
        }

        protected override void OverrideImages(ReportImages images)
        {
        }
    }
}
