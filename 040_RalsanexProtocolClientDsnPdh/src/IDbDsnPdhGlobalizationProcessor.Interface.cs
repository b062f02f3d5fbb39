/*
 * Merges the globalization and object-processor contracts and adds a write-only ManageInterface
 * switch that cannot be read back through this interface.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbDsnPdhGlobalizationProcessor : IDbGlobalizationProcessor, IDbObjectProcessor
    {
        bool ManageInterface { set; }
    }
}
