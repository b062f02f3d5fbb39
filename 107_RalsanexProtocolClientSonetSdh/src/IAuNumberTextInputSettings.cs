/*
 * Extends text input settings for Au number entry with a mask string, the AuNaming scheme and a
 * settable ITFSonetSdhHoPositionUtil helper.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IAuNumberTextInputSettings : ITextInputSettings
    {
        string MaskString { get; }
        AuNaming AuNaming { get; }
        ITFSonetSdhHoPositionUtil SonetSdhHoPositionUtil { get; set; }
    }
}
