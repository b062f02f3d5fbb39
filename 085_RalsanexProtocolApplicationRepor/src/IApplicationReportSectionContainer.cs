namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// An application report section that also creates and registers its composite report controls.
    /// </summary>
    public interface IApplicationReportSectionContainer<TFactoryProvider> : IApplicationReportSection, IApplicationReportControlCreator<TFactoryProvider>
        where TFactoryProvider : IApplicationReportControlFactoryProvider
    {
    }
}
