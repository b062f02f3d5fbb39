/*
 * Text input settings that also carry a default value string that can be read and written.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IDefaultValueTextInputSettings : ITextInputSettings
    {
        string DefaultValue { get; set; }
    }
}
