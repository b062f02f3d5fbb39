/*
 * Extends ITextInputSettings for V5 byte entry with a settable default value and a network type of
 * Sonet, Sdh or Other.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework.TextInput;

    internal interface IV5ByteTextInputSettings : ITextInputSettings
    {
        string DefaultValue { get; set; }

        SonetSdhMode NetworkType { get; set; }
    }
}
