/*
 * Model provider that supplies three processor and model ID pairs, for the running test monitor,
 * director test exclusivity and selection unit info.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IScenarioManagerAvailibilityProcessorModelProvider

        : IModelProvider

    {

        IDbRunningTestMonitorProcessor RunningTestMonitorProcessor { get; }



        IModelID RunningTestMonitorID { get; }



        IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor { get; }



        IModelID DirectorTestExclusivityID { get; }



        IModelID SelectionUnitInfoID { get; }



        IDbSelectionUnitInfoProcessor SelectionUnitInfoProcessor { get; }

    }

}
