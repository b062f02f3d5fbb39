using Ralsanex.Protocol.Client.SonetSdh.Infrastructure.Views;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class S1ByteValueEditionControl : Ralsanex.Kernos.UI.Framework.TextInput.EditionControl, IS1ByteValueEditionControlView
    {
    }
}
