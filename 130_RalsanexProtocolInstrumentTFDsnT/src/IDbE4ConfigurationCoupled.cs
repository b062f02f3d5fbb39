/*
 * Read-only view of the coupled E4 framing, held as a valid-list of E4Framing.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE4ConfigurationCoupled : IDbObject

    {
        IDbDataValidList<E4Framing> Framing { get; }
    }
}
