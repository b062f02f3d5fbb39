/*
 * Internal mask-range text input settings, extended with a string default value and a string
 * title.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IOhByteTextInputSettings : IMaskRangeTextInputSettings
    {
        string DefaultValue { get;set;}
        string Title { get; set;}
    }
}
