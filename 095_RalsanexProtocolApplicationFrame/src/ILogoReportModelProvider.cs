/*
 * Model provider with one getter-only IModelID, the ReportGenerationInfoModelID also exposed by
 * the footer provider.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface ILogoReportModelProvider : IModelProvider
    {
        IModelID ReportGenerationInfoModelID { get; }
    }
}
