/*
 * Turns a boolean setting into display text in one direction only: ValueToString picks one of two
 * localized resource strings, and parsing text back into a value is not supported.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;

using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    public sealed class PatternAnalysisValueTranslator : ValueTranslator<bool>
    {
        #region ValueTranslator Overloads

        /// <param name="text">The text.</param>
        /// <returns></returns>
        public override bool StringToValue(string text)
        {
            // Any attempt to parse text throws, so this translator only suits read-only display.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Converts a value to a string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override string ValueToString(bool value)
        {
            if (!value)
            {
                return LanguageResources.Disabled;
            }
            return LanguageResources.Enabled;
        }

        #endregion
    }
}
