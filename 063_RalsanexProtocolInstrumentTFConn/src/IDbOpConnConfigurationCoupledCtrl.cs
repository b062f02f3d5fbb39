/*
 * Setter for the framing type, extended by the transmit control interface.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnConfigurationCoupledCtrl : IDbObjectController
    {
        OpticalFramingType FramingType { set; }
    }
}
