/*
 * Database object view of error and alarm injection settings. It holds a burst frame rate, alarm
 * generation with its own burst mode, duration, period and status, and a manual error amount.
 * Automated error generation follows, with a rate, a continuous mode and a second, parallel set of
 * burst fields. Each burst duration and period is an IBurstUnitContainer, so the value comes
 * paired with a unit. IDbBaseInjectionCtrl writes these values but has no setter for
 * BurstFrameRate.
 */
using System;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IDbBaseInjection : ProtocolDb.IDbObject
    {
        #region members
        ProtocolDb.IDbData<UInt16>                            BurstFrameRate             { get; }

        ProtocolDb.IDbData<Boolean>                           AlarmGenerationStatus      { get; }
        ProtocolDb.IDbDataValidList<BurstInjectionMode>       AlarmBurstMode             { get; }
        ProtocolDb.IDbDataValidRange<IBurstUnitContainer>     AlarmBurstDuration         { get; }
        ProtocolDb.IDbDataValidRange<IBurstUnitContainer>     AlarmBurstPeriod           { get; }
        ProtocolDb.IDbData<Boolean>                           AlarmBurstStatus           { get; }

        ProtocolDb.IDbDataValidRange<Byte>                    AmountOfManualErrors       { get; }

        ProtocolDb.IDbDataValidRange<Double>                  AutomatedErrorRate         { get; }
        ProtocolDb.IDbData<Boolean>                           AutomatedErrorGenerationStatus { get; }
        ProtocolDb.IDbData<Boolean>                           AutomatedErrorContinuousModeStatus { get; }
        ProtocolDb.IDbDataValidList<BurstInjectionMode>       ErrorBurstMode             { get; }
        ProtocolDb.IDbDataValidRange<IBurstUnitContainer>     ErrorBurstDuration         { get; }
        ProtocolDb.IDbDataValidRange<IBurstUnitContainer>     ErrorBurstPeriod           { get; }
        ProtocolDb.IDbData<Boolean>                           ErrorBurstStatus           { get; }
        #endregion members
    }
}
