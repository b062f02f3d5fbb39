/*
 * Extends ITextInputSettings for TU number entry with a mask string, a TuNaming scheme (KLM or LM)
 * and a settable LO position utility.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal interface ITuNumberTextInputSettings : ITextInputSettings
    {
        string MaskString { get; }

        TuNaming TuNaming { get; }

        ITFSonetSdhLoPositionUtil SonetSdhLoPositionUtil { get; set; }
    }
}
