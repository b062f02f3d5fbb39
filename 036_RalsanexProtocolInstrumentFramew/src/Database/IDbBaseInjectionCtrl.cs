/*
 * Controller for injection settings: SendManualError takes no arguments, and the remaining members
 * write the values read through IDbBaseInjection. Burst durations and periods are set through
 * methods rather than properties because each call needs both a BurstInjectionUnit and a Double.
 * Every other setting is a single write-only property.
 */
using System;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IDbBaseInjectionCtrl : ProtocolDb.IDbObjectController,
                                            ProtocolDb.IDbObjectProcessor
    {
        #region methods
        void SendManualError();
        
        void SetAlarmBurstDuration(BurstInjectionUnit alarmBurstUnit, Double alarmBurstDuration);
        void SetAlarmBurstPeriod(BurstInjectionUnit alarmBurstUnit, Double alarmBurstPeriod);

        void SetErrorBurstDuration(BurstInjectionUnit errorBurstUnit, Double errorBurstDuration);
        void SetErrorBurstPeriod(BurstInjectionUnit errorBurstUnit, Double errorBurstPeriod);
        #endregion methods

        #region members
        Boolean             AlarmGenerationStatus          { set; }
        BurstInjectionMode  AlarmBurstMode                 { set; }
        Boolean             AlarmBurstStatus               { set; }

        /// <summary>
        /// Because the setter takes a Byte, the manual error amount can only be 0 through 255.
        /// </summary>
        Byte                AmountOfManualErrors           { set; }

        Double              AutomatedErrorRate             { set; }
        Boolean             AutomatedErrorGenerationStatus { set; }
        Boolean             AutomatedErrorContinuousModeStatus { set; }
        BurstInjectionMode  ErrorBurstMode                 { set; }
        Boolean             ErrorBurstStatus               { set; }
        #endregion members
    }
}
