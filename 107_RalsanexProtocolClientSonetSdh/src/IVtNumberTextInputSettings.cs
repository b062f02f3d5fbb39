/*
 * Matches the TU number settings but without TuNaming: it holds a mask string and a settable LO
 * position utility.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal interface IVtNumberTextInputSettings : ITextInputSettings
    {
        string MaskString { get; }

        ITFSonetSdhLoPositionUtil SonetSdhLoPositionUtil { get; set; }
    }
}
