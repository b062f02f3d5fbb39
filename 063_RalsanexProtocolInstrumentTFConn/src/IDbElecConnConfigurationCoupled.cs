/*
 * Base electrical connector settings that the receive and transmit variants extend: the line
 * coding.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbElecConnConfigurationCoupled : IDbObject
    {
        IDbDataValidList<ElectricalLineCoding> LineCoding { get; }
    }
}
