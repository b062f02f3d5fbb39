/*
 * Holds a pattern loss item and a bit error item for each of two Rx ports, four items in all, told
 * apart by the P1 and P2 suffixes.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IPatternDualRxAlarmsErrorsView : IApplicationViewContent
    {
        // port 1
        IAlarmErrorAppendageViewItem PatternLossP1 { get; }
        IAlarmErrorAppendageViewItem BitErrorP1 { get; }

        // port 2
        IAlarmErrorAppendageViewItem PatternLossP2 { get; }
        IAlarmErrorAppendageViewItem BitErrorP2 { get; }
    }
}
