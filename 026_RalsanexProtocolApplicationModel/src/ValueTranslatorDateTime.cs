/*
 * Converts between text and instrument timestamps. Parsing uses DateTime.Parse, which throws
 * FormatException on bad text, and display keeps only the yyyy-MM-dd date, dropping the time of
 * day.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class ValueTranslatorDateTime : ValueTranslator<long>
    {
        public override long StringToValue(string text)
        {
            return DateTime.Parse(text).ToInstrumentTimestamp();
        }

        public override string ValueToString(long value)
        {
            return value.ToInstrumentDateTime().ToString("yyyy-MM-dd");
        }
    }
}
