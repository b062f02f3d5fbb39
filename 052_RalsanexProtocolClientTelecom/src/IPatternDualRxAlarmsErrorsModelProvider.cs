/*
 * Extends the single-port pattern alarms/errors provider with the statistic model ID of the second
 * Rx port, so both ports' statistics are reachable from one provider.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Sdk.Common;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IPatternDualRxAlarmsErrorsModelProvider : IPatternSinglePortAlarmsErrorsModelProvider, IModelProvider
    {
        IModelID PatternStatisticRx2ID { get; }
    }
}
