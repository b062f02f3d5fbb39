/*
 * Receive control: inherits the line coding setter and adds a termination mode setter.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnConfigurationRxCtrl : IDbElecConnConfigurationCoupledCtrl
    {
        ElectricalTerminationMode TerminationMode { set; }
    }
}
