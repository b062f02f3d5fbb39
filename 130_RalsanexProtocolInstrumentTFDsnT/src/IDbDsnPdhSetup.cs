/*
 * DsnPdh setup: a mapping choice and a position held as IDbData<ITFDsnPdhPositionContainer>.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDsnPdhSetup : IDbObject
    {
        IDbDataValidList<DsnPdhMapping> Mapping { get; }
        IDbData<ITFDsnPdhPositionContainer> Position { get; }
    }
}
