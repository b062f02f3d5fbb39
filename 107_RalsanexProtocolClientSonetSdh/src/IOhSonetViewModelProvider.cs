using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; the model provider of OhSonetPagePresenter, which reads none of its members.
    internal interface IOhSonetViewModelProvider : IModelProvider
    {
    }
}
