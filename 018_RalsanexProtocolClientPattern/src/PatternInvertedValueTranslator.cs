/*
 * Turns a bool into a display label: true becomes the localized "Inverted" text in parentheses,
 * and false becomes an empty string. Only this one direction is supported.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    public sealed class PatternInvertedValueTranslator : ValueTranslator<bool>
    {
        #region Overrides of ValueTranslator<bool>

        public override bool StringToValue(string text)
        {
            // Parsing text back into a bool is unsupported, so this translator can only display
            // values.
            throw new NotSupportedException();
        }

        public override string ValueToString(bool value)
        {
            // For true, the result is "(" + LanguageResources.Inverted + ")". For false, the
            // result is empty, so nothing is shown.
            return value ? "(" + LanguageResources.Inverted + ")" : string.Empty;
        }

        #endregion
    }
}
