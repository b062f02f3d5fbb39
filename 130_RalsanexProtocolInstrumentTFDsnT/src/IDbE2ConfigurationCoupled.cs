/*
 * Read-only view of the coupled E2 framing, held as a valid-list of E2Framing.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE2ConfigurationCoupled : IDbObject

    {
        IDbDataValidList<E2Framing> Framing { get; }
    }
}
