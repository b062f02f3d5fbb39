/*
 * Supplies SonetSdh globalization with the setup model's IModelID and the
 * IDbApplicationGlobalizationProcessor it works through.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IDbSonetSdhGlobalizationDependenciesModelProvider : IModelProvider
    {
        IModelID SonetSdhSetupID { get; }
        IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; }
    }
}
