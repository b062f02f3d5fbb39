using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal partial class S1ByteEntryTextInputForm : Ralsanex.Selnerix.UI.Framework.TextInput.TextInputForm
    {
    }
}
