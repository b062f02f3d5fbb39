/*
 * Read-only view of the coupled E3 framing, held as a valid-list of E3Framing.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE3ConfigurationCoupled : IDbObject

    {
        IDbDataValidList<E3Framing> Framing { get; }
    }
}
