/*
 * Internal provider for the settings identifier and processor, the same pair that
 * IOhRxModelProvider declares.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IOhSdhViewModelProvider : IModelProvider
    {
        IModelID OhSettingsID { get; }
        IDbOhSettingsProcessor OhSettingsOperation { get; }
    }
}
