/*
 * Receive electrical settings: inherits the line coding and adds a termination mode chosen from a
 * valid list.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnConfigurationRx : IDbElecConnConfigurationCoupled
    {
        IDbDataValidList<ElectricalTerminationMode> TerminationMode { get; }
    }
}
