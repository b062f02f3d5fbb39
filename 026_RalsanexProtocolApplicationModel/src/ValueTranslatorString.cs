/*
 * Both directions return the given string unchanged.
 */
namespace Ralsanex.Protocol.Application.ModelServices
{
    public sealed class ValueTranslatorString : ValueTranslator<string>
    {
        public override string StringToValue(string text)
        {
            return text;
        }

        public override string ValueToString(string value)
        {
            return value;
        }
    }
}
