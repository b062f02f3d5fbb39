/*
 * Model provider with a single getter-only IModelID; IReportGenerationViewModelProvider exposes
 * the same ReportJobInformationModelID along with its controller.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IJobInformationReportModelProvider : IModelProvider
    {
        // Report Generation Job Information Model ID
        IModelID ReportJobInformationModelID { get; }
    }
}
