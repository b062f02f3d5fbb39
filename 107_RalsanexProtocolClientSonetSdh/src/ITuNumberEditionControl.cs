/*
 * Lets a presenter follow focus changes between TU number fields and mark any one field, chosen by
 * index, as valid or invalid.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{

    internal interface ITuNumberEditionControl
    {
        event Ralsanex.Protocol.Application.Core.FieldFocusChangedEventHandler FieldFocusChanged;

        void SetFieldValidState(int fieldIndex, bool isValid);
    }
}
