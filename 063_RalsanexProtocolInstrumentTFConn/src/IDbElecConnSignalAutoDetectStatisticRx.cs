/*
 * Extends the generic receive signal auto-detect statistic with the line coding detected on an
 * electrical connector.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnSignalAutoDetectStatisticRx : IDbSignalAutoDetectStatisticRx
    {
        IDbData<ElectricalLineCoding> AutoDetectedLineCoding { get; }
    }
}
