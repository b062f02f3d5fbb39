/*
 * Transmit control: inherits the line coding setter and adds an Lbo setter.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnConfigurationTxCtrl : IDbElecConnConfigurationCoupledCtrl
    {
        ElectricalLbo Lbo { set; }
    }
}
