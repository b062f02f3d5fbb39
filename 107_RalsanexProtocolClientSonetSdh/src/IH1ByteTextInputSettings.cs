using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    // Declared nowhere; written from H1ByteTextInputSettings and H1ByteEditionControlPresenter, like the other byte settings.
    internal interface IH1ByteTextInputSettings : ITextInputSettings
    {
        string DefaultValue { get; set; }
    }
}
