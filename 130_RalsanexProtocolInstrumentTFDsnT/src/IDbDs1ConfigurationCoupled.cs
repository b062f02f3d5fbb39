/*
 * Read-side view of coupled Ds1 configuration, with each setting wrapped in an IDbData: Framing
 * and Mode as valid lists, FractionalStatus and FdlEnable as plain bool values. The Tx variant
 * adds a zero code suppression choice on top of these same settings.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1ConfigurationCoupled : IDbObject
    {
        IDbDataValidList<Ds1Framing> Framing { get; }
        IDbData<bool> FractionalStatus { get; }
        IDbDataValidList<Ds0Mode> Mode { get; }
        IDbData<bool> FdlEnable { get; }
    }
    /// <summary>
    /// Inherits every coupled member, so a Tx object is also a full IDbDs1ConfigurationCoupled.
    /// </summary>
    public interface IDbDs1ConfigurationTx : IDbDs1ConfigurationCoupled, IDbObject
    {
        IDbDataValidList<Ds0ZeroSuppressionMethod> ZeroCodeSuppressionMethod { get; }
    }
}
