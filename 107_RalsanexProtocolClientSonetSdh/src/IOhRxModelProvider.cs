/*
 * Rx model provider: a settings identifier with its processor, plus statistics identifiers for Rs,
 * Ms, Lop and Hop.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhRxModelProvider: IModelProvider
    {

        IModelID OhSettingsID { get; }
        IDbOhSettingsProcessor OhSettingsOperation { get; }
        /// <summary>
        /// Rs and Ms statistics are lists of identifiers, whereas Lop and Hop each have a single
        /// identifier.
        /// </summary>
        IList<IModelID> RsOhStatisticRxID { get; }
        IList<IModelID> MsOhStatisticRxID { get; }
        IModelID LopOhStatisticRxID { get; }
        IModelID HopOhStatisticRxID { get; }
    }
}
