/*
 * Setter for the line coding, extended by the receive and transmit control interfaces.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnConfigurationCoupledCtrl : IDbObjectController
    {
        ElectricalLineCoding LineCoding { set; }
    }
}
