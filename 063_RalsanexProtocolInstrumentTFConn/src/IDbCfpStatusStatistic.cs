/*
 * Statistic exposing six boolean module status readings, each wrapped as database data: high power
 * on, ready, fault, absent, receive loss of signal and a global alarm.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbCfpStatusStatistic : IDbBaseStatistic
    {
        IDbData<bool> HiPowerOnStatus { get; }
        IDbData<bool> ModuleReadyStatus { get; }
        IDbData<bool> ModuleFaultStatus { get; }
        IDbData<bool> ModuleAbsentStatus { get; }
        IDbData<bool> RxLossOfSignalStatus { get; }
        IDbData<bool> GlobalAlarmStatus { get; }
    }
}
