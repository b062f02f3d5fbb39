/*
 * Read-side Ds3 coupled configuration: a framing choice and a Feac enable flag.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3ConfigurationCoupled : IDbObject
    {
        IDbDataValidList<Ds3Framing> Framing { get; }
        IDbData<bool> FeacEnable { get; }
    }
}
