/*
 * Transmit E1 controller: all coupled setters plus one for ZeroCodeSuppressionMethod.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1ConfigurationTxCtrl : IDbE1ConfigurationCoupledCtrl
    {
        E0ZeroSuppressionMethod ZeroCodeSuppressionMethod { set; }
    }
}
