/*
 * Internal contract for an Au number editor with indexed fields: it reports focus changes and
 * accepts a validity flag for each field.
 */
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    internal interface IAuNumberEditionControl
    {
        event FieldFocusChangedEventHandler FieldFocusChanged;

        void SetFieldValidState(int fieldIndex, bool isValid);
    }
}
