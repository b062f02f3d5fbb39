/*
 * StringToValue builds a new MacAddress and sets its AddressString to the text; ValueToString
 * reads that property back.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public sealed class ValueTranslatorMacAddress : ValueTranslator<IMacAddress>
    {
        public override string ValueToString(IMacAddress value)
        {
            return value.AddressString;
        }
        
        public override IMacAddress StringToValue(string text)
        {
            return new MacAddress { AddressString = text };
        }
    }
}
