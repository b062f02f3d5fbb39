/*
 * Model IDs the NICSU emulation summary draws on: test activation, Rx frequency, global
 * alarm/error statistics, chronometer, power-up and restore statistics, and the two Ds1 loop-code
 * models.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface INICSUEmulationSummaryModelProvider : IModelProvider
    {
        //
        // Model IDs
        //

        IModelID TestActivationID { get; }

        IModelID FrequencyRxID { get; }

        IModelID GlobalAlarmErrorStatisticID { get; }

        IModelID TestChronometerID { get; }

        IModelID PowerUpAndRestoreStatisticsID { get; }

        /// ICSU loopback.
        /// - TX  : Loopback activation 
        /// - RX : Receive the loopback code from Rx.

        IModelID Ds1LoopcodeStatisticRxID { get; }

        /// <summary>
        /// Same name and type as on INICSUEmulationDs1LoopbackModelProvider, so one object can
        /// satisfy both contracts with a single member.
        /// </summary>
        IModelID Ds1LoopcodeInjectionRxID { get; }
    }
}
