/*
 * Base optical connector settings, extended by the transmit variant: the framing type.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnConfigurationCoupled : IDbObject
    {
        IDbDataValidList<OpticalFramingType> FramingType { get; }
    }
}
