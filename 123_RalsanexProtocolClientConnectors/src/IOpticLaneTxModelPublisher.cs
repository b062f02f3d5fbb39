/*
 * Tx lane publisher that receives an ITAOpticLaneTx; both base interfaces declare
 * OpticLaneTxLaserInjectionID with one signature, so one property serves both.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IOpticLaneTxModelPublisher :  IMultiLaneLaserOnOffOpticLaneTxProvider, 
        ISinglePortInterfaceOpticLaneTxProvider
    {
        ITAOpticLaneTx OpticLaneTx { set; }
    }
}
