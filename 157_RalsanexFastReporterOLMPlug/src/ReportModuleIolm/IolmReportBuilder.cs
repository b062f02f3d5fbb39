namespace Ralsanex.Report.Module.Iolm
{
    using Ralsanex.Report.Module.Common;
    using Ralsanex.Report.Module.Common.Adapters;
    using Ralsanex.Report.Module.Common.Images;
    using Ralsanex.Report.Module.Common.Interfaces;
    using Ralsanex.Report.Module.Common.Metadata;
    using Ralsanex.Report.Module.Common.Xslt;

    /// <summary>
    /// Report builder of the iOLM reports (Iolm, biiolm: the artifact types of 162) over the summary of the MXP iOLM
    /// export (203): its templates (Iolm2xslfo.xslt, biiolm2xslfo.xslt) and strings are the resources of this assembly;
    /// the report has no images of its own.
    /// </summary>
    public class IolmReportBuilder : ReportBuilder
    {
        public IolmReportBuilder(MetaData metadata, IReportGenerator reportGenerator)
            : base(metadata, reportGenerator, new[] { "Iolm", "biiolm" })
        {
        }

        protected override XsltResources CreateResources(string reportType)
        {
            return new XsltResources(reportType, new AssemblyAdapter(typeof(IolmReportBuilder).Assembly));
        }

        protected override void OverrideImages(ReportImages images)
        {
        }
    }
}
