/*
 * Model provider with one getter-only IModelID, ReportDetailsModelID, the same member the
 * report-details provider declares.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IReportStructureAdaptiveContentModelProvider : IModelProvider
    {
        IModelID ReportDetailsModelID { get; }
    }
}
