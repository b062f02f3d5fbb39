/*
 * Controller for DsnPdh setup; Position takes the concrete TFDsnPdhPositionContainer, while the
 * read side exposes the interface type.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDsnPdhSetupCtrl : IDbObjectController, IDbObjectProcessor
    {
        DsnPdhMapping Mapping { set; }
        TFDsnPdhPositionContainer Position { set; }
    }
}
