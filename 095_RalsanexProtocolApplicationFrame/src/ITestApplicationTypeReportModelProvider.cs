/*
 * Model provider with one getter-only IModelID, ScenarioManagerSelectionUnitInfoID, and no
 * controller member.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface ITestApplicationTypeReportModelProvider : IModelProvider
    {
        IModelID ScenarioManagerSelectionUnitInfoID { get; }
    }
}
