/*
 * Readable optical injection settings: alarm and alarm-burst types drawn from the receive alarm
 * enum, a laser flag, and a range-bounded frequency offset with its status flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnInjection : IDbBaseInjection
    {
        IDbDataValidList<OpticalAlarmTypeRx> AlarmType { get; }
        IDbDataValidList<OpticalAlarmTypeRx> AlarmBurstType { get; }
        IDbData<bool> LaserStatus { get; }
        IDbDataValidRange<IFrequencyOffsetContainer> FrequencyOffset { get; }
        IDbData<bool> FrequencyOffsetStatus { get; }
    }
}
