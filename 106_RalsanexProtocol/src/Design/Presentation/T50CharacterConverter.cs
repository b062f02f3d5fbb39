/*
 * Converts strings between stored character codes and a displayable form in which codes below 32
 * appear shifted up by 0x2400. The four public methods walk the input one character at a time and
 * concatenate the per-character results. The ForTx pair also turns code 0 into 0x20 in both
 * directions.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public class T50CharacterConverter
    {
        /// <summary>
        /// An empty input returns an empty string, and a null input throws NullReferenceException
        /// on Length.
        /// </summary>
        public static string GetActualFromDisplayString(string enteredValue)
        {
            var actualValue = string.Empty;
            for (var i = 0; i < enteredValue.Length; i++)
            {
                var displayAsciiValue = enteredValue[i];
                actualValue = actualValue + GetActualValue(displayAsciiValue);
            }
            return actualValue;
        }

        public static string GetActualFromDisplayStringForTx(string enteredValue)
        {
            var actualValue = string.Empty;
            for (var i = 0; i < enteredValue.Length; i++)
            {
                var displayAsciiValue = enteredValue[i];
                actualValue = actualValue + GetActualValueForTx(displayAsciiValue);
            }
            return actualValue;
        }

        public static string GetDisplayStringFromActual(string actualValue)
        {
            var displayValue = string.Empty;
            for (var i = 0; i < actualValue.Length; i++)
            {
                var actualAsciiValue = actualValue[i];
                displayValue = displayValue + GetDisplayValue(actualAsciiValue);
            }
            return displayValue;
        }

        public static string GetDisplayStringFromActualForTx(string actualValue)
        {
            var displayValue = string.Empty;
            for (var i = 0; i < actualValue.Length; i++)
            {
                var actualAsciiValue = actualValue[i];
                displayValue = displayValue + GetDisplayValueForTx(actualAsciiValue);
            }
            return displayValue;
        }

        /// <summary>
        /// Example: code 9 becomes 0x2409, while code 65 stays 65. Inputs are chars, so the result
        /// stays below 0x10000 and Convert.ToChar cannot overflow.
        /// </summary>
        private static char GetDisplayValue(int actualAsciiValue)
        {
            int converted;
            if (actualAsciiValue < 32)
            {
                converted = actualAsciiValue + 0x2400;
            }
            else
            {
                converted = actualAsciiValue;
            }
            var character = System.Convert.ToChar(converted);
            return character;
        }


        /// <summary>
        /// Code 0 becomes 0x20 instead of 0x2400, so GetActualFromDisplayStringForTx maps it back
        /// to 0x20, not to 0.
        /// </summary>
        private static char GetDisplayValueForTx(int actualAsciiValue)
        {
            int converted;
            if (actualAsciiValue == 0)
            {
                converted = 0x0020;
            }
            else if (actualAsciiValue < 32)
            {
                converted = actualAsciiValue + 0x2400;
            }
            else
            {
                converted = actualAsciiValue;
            }
            var character = System.Convert.ToChar(converted);
            return character;
        }

        /// <summary>
        /// Only 0x2400 to 0x241F is decoded, so 0x2409 gives 9, while 0x2420 and every other code
        /// pass through. A stored character that already lies in that range also decodes to a code
        /// below 32.
        /// </summary>
        private static char GetActualValue(int displayAsciiValue)
        {
            int converted;
            if (displayAsciiValue >= 0x2400 && displayAsciiValue <= 0x241f)
            {
                converted = displayAsciiValue - 0x2400;
            }
            else
            {
                converted = displayAsciiValue;
            }
            var character = System.Convert.ToChar(converted);
            return character;
        }

        /// <summary>
        /// Same as GetActualValue except that 0x2400 decodes to 0x20 rather than 0, so no code 0
        /// comes out of that range.
        /// </summary>
        private static char GetActualValueForTx(int displayAsciiValue)
        {
            int converted;
            if (displayAsciiValue >= 0x2400 && displayAsciiValue <= 0x241f)
            {
                converted = displayAsciiValue - 0x2400;
                if (converted == 0)
                {
                    converted = 0x0020;
                }
            }
            else
            {
                converted = displayAsciiValue;
            }
            var character = System.Convert.ToChar(converted);
            return character;
        }
    }
}
