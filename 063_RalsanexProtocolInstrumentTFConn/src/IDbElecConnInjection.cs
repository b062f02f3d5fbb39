/*
 * Readable electrical injection settings: the alarm and alarm-burst types and the manual,
 * automated and burst error types, each chosen from a valid list, plus a frequency offset and its
 * on/off status.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnInjection : IDbBaseInjection
    {
        IDbDataValidList<ElectricalAlarmTypeTx> AlarmType { get; }
        IDbDataValidList<ElectricalAlarmTypeTx> AlarmBurstType { get; }
        IDbDataValidList<ElectricalErrorTypeTx> ManualErrorType { get; }
        IDbDataValidList<ElectricalErrorTypeTx> AutomatedErrorType { get; }
        IDbDataValidList<ElectricalErrorTypeTx> ErrorBurstType { get; }
        /// <summary>
        /// Unlike the other values, this is a container held within a valid range; the control side
        /// writes it through SetFrequencyOffset rather than through a property setter.
        /// </summary>
        IDbDataValidRange<IFrequencyOffsetContainer> FrequencyOffset { get; }
        IDbData<bool> FrequencyOffsetStatus { get; }
    }
}
