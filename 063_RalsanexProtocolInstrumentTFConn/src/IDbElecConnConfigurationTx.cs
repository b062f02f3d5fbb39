/*
 * Transmit electrical settings: inherits the line coding and adds an Lbo value chosen from a valid
 * list.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnConfigurationTx : IDbElecConnConfigurationCoupled
    {
        IDbDataValidList<ElectricalLbo> Lbo { get; }
    }
}
