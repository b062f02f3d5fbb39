/*
 * Declares two internal contracts for editing an STS number. The text input settings add a mask
 * string and a settable HO position utility. The edition control raises FieldFocusChanged and lets
 * callers mark each field valid or invalid by its index.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal interface IStsNumberTextInputSettings : ITextInputSettings
    {
        string MaskString { get; }
        ITFSonetSdhHoPositionUtil SonetSdhHoPositionUtil { get; set; }
    }

    internal interface IStsNumberEditionControl : IEditionControl
    {
        event FieldFocusChangedEventHandler FieldFocusChanged;

        void SetFieldValidState(int fieldIndex, bool isValid);
    }
}
