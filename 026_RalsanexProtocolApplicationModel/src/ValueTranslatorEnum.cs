/*
 * Turns a value into display text by looking it up in a valid-reference list. Only the
 * value-to-string direction is overridden here.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public sealed class ValueTranslatorEnum<DataType> : ValueTranslator<DataType>
    {
        private readonly ValidListReference<DataType> m_validReferenceList;

        public ValueTranslatorEnum(ValidListReference<DataType> validReferenceList)
        {
            m_validReferenceList = validReferenceList;
        }

        public override string ValueToString(DataType data)
        {
            return m_validReferenceList.GetString(data);
        }
    }
}
