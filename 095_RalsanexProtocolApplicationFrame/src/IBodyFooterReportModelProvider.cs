/*
 * Model provider with two getter-only IModelID values; ReportDetailsModelID is also declared by
 * the header, report-details and report-structure providers.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IBodyFooterReportModelProvider : IModelProvider
    {
        IModelID ReportGenerationInfoModelID { get; }

        //Report details model
        IModelID ReportDetailsModelID { get; }
    }
}
