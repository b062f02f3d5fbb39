namespace Ralsanex.Protocol.Application.Report
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    /// <summary>
    /// A report section that is an application view: its controls are wrapped in view items, and it
    /// raises the view events.
    /// </summary>
    public interface IApplicationReportSection : IReportSection, IApplicationView<IApplicationReportViewItemFactory>
    {
    }
}
