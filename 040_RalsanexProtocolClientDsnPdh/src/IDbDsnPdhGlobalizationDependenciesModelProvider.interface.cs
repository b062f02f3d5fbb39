/*
 * Gathers what Ds/Pdh globalization work needs from the model layer. It provides the setup model
 * ID, an application globalization processor and a capabilities object, all get-only.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDbDsnPdhGlobalizationDependenciesModelProvider : IModelProvider
    {
        IModelID DsnPdhSetupID { get; }

        IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; }

        IDsnPdhCapabilities DsnPdhCapabilities { get; }
    }
}
