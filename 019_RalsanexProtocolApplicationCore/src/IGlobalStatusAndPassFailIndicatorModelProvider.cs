/*
 * Combined indicator model provider. It inherits the global status, running timer and alarm
 * indicator providers and adds an expert mode statistic model ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalStatusAndPassFailIndicatorModelProvider

        : IGlobalStatusIndicatorModelProvider

        , IRunningTimerModelProvider

        , IAlarmIndicatorModelProvider

        , IModelProvider

    {

        IModelID ExpertModeStatisticID { get; }

    }

}
