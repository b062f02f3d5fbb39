namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Protocol.Application.Report;

    /// <summary>
    /// An activable builder of a report section, registered with the report section registration
    /// service.
    /// </summary>
    public interface IApplicationReportSectionBuilder : IApplicationBuilder, IReportSectionBuilder {
    }
}
