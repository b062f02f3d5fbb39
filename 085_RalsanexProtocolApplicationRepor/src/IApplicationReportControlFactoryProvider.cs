namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// Provides the concrete application report control factories to a report section container.
    /// </summary>
    public interface IApplicationReportControlFactoryProvider
    {
    }
}
