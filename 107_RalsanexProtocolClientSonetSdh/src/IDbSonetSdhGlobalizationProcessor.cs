/*
 * SonetSdh globalization processor with a write-only ManageInterface flag that callers can set but
 * not read back.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbSonetSdhGlobalizationProcessor : IDbGlobalizationProcessor, IDbObjectProcessor
    {
        bool ManageInterface { set; }
    }
}
