/*
 * Exposes a transmit frequency injection as readable database values: a range-bounded double
 * offset and a boolean on/off status.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbAuiLaneControllerFrequencyInjectionTx : IDbBaseInjection
    {
        IDbDataValidRange<double> FrequencyOffset { get; }
        IDbData<bool> FrequencyOffsetStatus { get; }
    }
}
