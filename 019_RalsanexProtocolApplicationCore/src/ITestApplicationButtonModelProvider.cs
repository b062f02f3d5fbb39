/*
 * Model provider for a test application button, exposing the selection unit info model ID, the
 * unit selection model processor and the selection wait form processor.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ITestApplicationButtonModelProvider

        : IModelProvider

    {

        IModelID DbScenarioManagerSelectionUnitInfo { get; }



        IDbUnitSelectionModelProcessor UnitSelectionModelProcessor { get; }

		ITestApplicationSelectionWaitFormProcessor TestApplicationSelectionWaitFormProcessor { get; }
    }

}
