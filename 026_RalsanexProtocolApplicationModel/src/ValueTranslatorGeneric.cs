/*
 * Translates through two caller-supplied delegates. Either one may be null, and then StringToValue
 * returns default(T) and ValueToString returns an empty string. SetFormatMask ignores the mask, so
 * the mask string only matters to the base class.
 */
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class ValueTranslatorGeneric<T> : MaskValueTranslator<T>
    {
        private readonly Func<string, T> m_stringToValue;
        private readonly Func<T, string> m_valueToString;

        public ValueTranslatorGeneric(Func<string, T> stringToValue, Func<T, string> valueToString, string maskString) : base(maskString)
        {
            m_stringToValue = stringToValue;
            m_valueToString = valueToString;
        }

        public ValueTranslatorGeneric(Func<string, T> stringToValue, Func<T, string> valueToString)
            : this(stringToValue, valueToString, string.Empty)
        {
        }

        public ValueTranslatorGeneric(Func<T, string> valueToString)
            : this(null, valueToString)
        {
        }

        public ValueTranslatorGeneric(Func<string, T> stringToValue)
            : this(stringToValue, null)
        {
        }

        public override T StringToValue(string text)
        {
            // Constructors that take only a formatter leave this delegate null.
            if (m_stringToValue == null) { return default(T); }

            return m_stringToValue(text);
        }

        public override string ValueToString(T value)
        {
            if (m_valueToString == null) { return string.Empty; }

            return m_valueToString(value);
        }

        protected override void SetFormatMask(string maskString)
        {
        }
    }
}
