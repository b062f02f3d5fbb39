using System;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Translates one way only, from PatternID to its display text.
    /// </summary>
    public sealed class PatternValueTranslator : ValueTranslator<PatternID>
    {
        #region ValueTranslator Overloads

        /// <summary>
        /// Converts a string to a value.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        /// <exception cref="NotSupportedException"></exception>
        public override PatternID StringToValue(string text)
        {
            // Parsing text back into a PatternID is not supported and always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts a value to a string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override string ValueToString(PatternID value)
        {
            // The text comes from the same reference list that the presenter uses for the pattern
            // list.
            var validList = new ValidListReferencePatternID();
            return validList.GetString(value);
        }
        #endregion
    }
}
