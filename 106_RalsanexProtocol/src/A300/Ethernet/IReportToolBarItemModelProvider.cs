using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Model provider for the report toolbar item: the scenario's report generation models, whose
    /// report popup launcher action the item runs.
    /// </summary>
    public interface IReportToolBarItemModelProvider : IReportGenerationModelProvider
    {
    }
}
