/*
 * Base class for translators of T50 string values. Each character below 32 is moved up by
 * T50_OFFSET for display and moved back before parsing. Subclasses do the real conversion in
 * OnValueToString and OnStringToValue. The class also holds the trace format and padding settings
 * that subclasses can query.
 */
using System;
using System.Text;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public abstract class T50ValueTranslator<TDatatype> : ValueTranslator<TDatatype> where TDatatype : IStringContainerT50
    {

        private const int T50_OFFSET = 0x2400;

        #region ValueTranslator<TDatatype> Members

        public abstract TDatatype OnStringToValue(string unpaddedString);

        public abstract string OnValueToString(StringBuilder paddedT50String);

        public sealed override string ValueToString(TDatatype value)
        {
            // StringT50Util supplies the padded form of the value, so padding characters also go
            // through the shift.
            var t50 = new StringT50Util(value);
            var paddedString = t50.PaddedString;
            var padderString = new StringBuilder();
            char filled;
            foreach (var raw in paddedString)
            {
                filled = raw;
                // For example, character 0 becomes 0x2400 and character 13 becomes 0x240D.
                // Characters of 32 and above pass through unchanged.
                if (raw < 32) filled = Convert.ToChar(raw + T50_OFFSET);
                padderString.Append(filled);
            }

            return OnValueToString(padderString);
        }

        /// <summary>
        /// Undoes ValueToString. Every char from T50_OFFSET to T50_OFFSET + 31 is shifted down by it before the
        /// subclass parses the text.
        /// </summary>
        public sealed override TDatatype StringToValue(string text)
        {
            var padderString = new StringBuilder();
            char filled;
            foreach (var raw in text)
            {
                filled = raw;
                // Only the 32 characters from T50_OFFSET up to T50_OFFSET + 31 are mapped back.
                // Anything else, including higher characters, is kept as typed.
                if (raw >= T50_OFFSET && raw < T50_OFFSET + 32) filled = Convert.ToChar(raw - T50_OFFSET);
                padderString.Append(filled);
            }

            var result = OnStringToValue(padderString.ToString());
           return result;
        }

        #endregion

        #region Helper Properties
        public TraceFormat TraceFormat { get; set; }
        public T50Padding Padding { get; set; }

        #endregion


        /// <summary>
        /// Space and Null give ' ' and '\0'. Any other Padding value falls back to a space.
        /// </summary>
        public char GetPaddingChar()
        {
            char fillerChar = ' ';
            switch (Padding)
            {
                case T50Padding.Space:
                    fillerChar = ' ';
                    break;
                case T50Padding.Null:
                    fillerChar = '\0';
                    break;
                default:
                    break;
            }
            return fillerChar;
        }

        /// <summary>
        /// _16Bytes gives 15 and _64Bytes gives 62. Any other format gives 0.
        /// </summary>
        public static int GetMaxChar(TraceFormat traceFormat)
        {
            int max = 0;
            switch (traceFormat)
            {
                case TraceFormat._16Bytes:
                    max = 15;
                    break;
                case TraceFormat._64Bytes:
                    max = 62;
                    break;
                default:
                    break;
            }
            return max;
        }
    }
}
