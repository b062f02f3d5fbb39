namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Input settings for S1 byte entry; NetworkType limits which values are accepted.
    /// </summary>
    internal interface IS1ByteTextInputSettings : ITextInputSettings
    {
        /// <summary>Default string value </summary>
        string DefaultValue { get; set; }

        /// <summary>Network type - to restrict entry value</summary>
        SonetSdhMode NetworkType { get; set; }
    }
}
