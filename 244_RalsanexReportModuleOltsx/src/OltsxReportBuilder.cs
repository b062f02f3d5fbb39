namespace Ralsanex.Report.Module.Oltsx
{
    using Ralsanex.Report.Module.Common;
    using Ralsanex.Report.Module.Common.Adapters;
    using Ralsanex.Report.Module.Common.Images;
    using Ralsanex.Report.Module.Common.Interfaces;
    using Ralsanex.Report.Module.Common.Metadata;
    using Ralsanex.Report.Module.Common.Xslt;

    /// <summary>
    /// Report builder of the OLTS report: its template (Oltsx2xslfo.xslt) and strings are the resources of this
    /// assembly; the report has no images of its own.
    /// </summary>
    public class OltsxReportBuilder : ReportBuilder
    {
        public OltsxReportBuilder(MetaData metadata, IReportGenerator reportGenerator)
            : base(metadata, reportGenerator, new[] { "Oltsx" })
        {
        }

        protected override XsltResources CreateResources(string reportType)
        {
            return new XsltResources(reportType, new AssemblyAdapter(typeof(OltsxReportBuilder).Assembly));
        }

        protected override void OverrideImages(ReportImages images)
        {
        }
    }
}
