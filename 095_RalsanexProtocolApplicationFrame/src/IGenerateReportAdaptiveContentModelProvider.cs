/*
 * Model provider with two getter-only IModelID values; ReportGenerationInfoModelID is also exposed
 * by the footer and logo report providers.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IGenerateReportAdaptiveContentModelProvider : IModelProvider
    {
        //Report model
        IModelID ReportGenerationModelID { get; }

        IModelID ReportGenerationInfoModelID { get; }
    }
}
