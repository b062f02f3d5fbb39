/*
 * Static checks on values typed into identifier fields: digit-only numbers, 32-bit integers, range
 * checks for auto-increment settings and the absence of path-unsafe characters in names. Error is
 * a plain holder for a row index, a column name and a message.
 */
using System;
using System.Linq;

namespace Ralsanex.Olm.Cuif.Windows.Controls
{
    /// <summary>
    /// Helps to validated data that came from the identifier control.
    /// </summary>
    public class Validation
    {
        /// <summary>
        /// Returns true only when number is a digit string inside the range for the named
        /// parameter; when it falls outside, defaultValue receives the nearest bound, otherwise it
        /// stays 0. Example: "12000" with "step" gives false and 9999, and "0" with "start" gives
        /// false and 1.
        /// </summary>
        public static bool IsValidAutoIncrement(object number, string autoIncrementParameter, out int defaultValue)
        {
            bool validParameter = false;
            int parameterStartRange = 0;
            int parameterEndRange = 0;
            defaultValue = 0;
            //Verify that the input parameters are valid

            try
            {
                System.Text.RegularExpressions.Regex expretionVerificator =
                    new System.Text.RegularExpressions.Regex("^[0-9]+[0-9]*$");

                if (IsPositiveNumber(number))
                {
                    // The three names share the range 1 to 9999; any other name leaves the range
                    // at 0 to 0, so only zero passes.
                    if (autoIncrementParameter == "start")
                    {
                        parameterStartRange = 1;
                        parameterEndRange = 9999;
                    }
                    else if (autoIncrementParameter == "stop")
                    {
                        parameterStartRange = 1;
                        parameterEndRange = 9999;
                    }
                    else if (autoIncrementParameter == "step")
                    {
                        parameterStartRange = 1;
                        parameterEndRange = 9999;
                    }

                    // Digit strings too long for a long make Convert.ToInt64 throw an
                    // OverflowException, which the catch turns into false with defaultValue 0.
                    if (Convert.ToInt64(number) >= parameterStartRange && Convert.ToInt64(number) <= parameterEndRange)
                    {
                        validParameter = true;
                    }
                    if (Convert.ToInt64(number) < parameterStartRange)
                    {
                        defaultValue = parameterStartRange;
                    }
                    else if (Convert.ToInt64(number) > parameterEndRange)
                    {
                        defaultValue = parameterEndRange;
                    }
                }
                else
                {
                    validParameter = false;
                }
            }
            catch
            {
                validParameter = false;
            }

            return validParameter;
        }

        public static bool IsPositiveNumber(object number)
        {
            System.Text.RegularExpressions.Regex expretionVerificator =
                new System.Text.RegularExpressions.Regex("^[0-9]+[0-9]*$");

            // One or more ASCII digits after trimming, so zero passes; no sign, decimal point or
            // inner space is allowed, and null becomes an empty string that fails.
            return expretionVerificator.IsMatch(Convert.ToString(number).Trim());
        }

        /// <summary>
        /// True when the text parses as an Int32; anything outside -2147483648 to 2147483647,
        /// non-numeric or null text makes Parse throw and yields false.
        /// </summary>
        public static bool IsInteger(object number)
        {
            bool validNumber = true;
            try
            {
                Int32.Parse(Convert.ToString(number));
            }
            catch
            {
                validNumber = false;
            }
            return validNumber;
        }

        /// <summary>
        /// In effect the trimmed name passes when it contains none of | * ? : / " &lt; &gt; ; an
        /// empty name passes too, and a backslash is not rejected here.
        /// </summary>
        public static bool IsValidIdentifierName(object identifierName)
        {
            System.Text.RegularExpressions.Regex expretionVerificator =
                new System.Text.RegularExpressions.Regex("^(a-z|A-Z|0-9)*[^|*?://\\\"<>]*$");
            return expretionVerificator.IsMatch(Convert.ToString(identifierName).Trim());
        }

        /// <summary>
        /// Validation for special characters.
        /// </summary>
        public static bool validateSpecialCharacters(string data)
        {
            bool valiData = false;

            System.Text.RegularExpressions.Regex expretionVerificator =
                new System.Text.RegularExpressions.Regex("^(a-z|A-Z|0-9)*[^|*?://\\\"<>]*$");

            valiData = expretionVerificator.IsMatch(Convert.ToString(data).Trim());
            if (valiData)
            {
                // The pattern allows a backslash, so it is rejected separately: "a\b" passes
                // IsValidIdentifierName but fails here.
                if (data.Contains(@"\"))
                {
                    valiData = false;
                }
                else
                {
                    valiData = true;
                }
            }
            return valiData;
        }
    }

    /// <summary>
    /// Describes one validation failure by row index, column name and message text.
    /// </summary>
    public class Error
    {
        private int errorRow;
        private string errorColumn;
        private string errorText;

        public int ErrorRow
        {
            get { return errorRow; }
            set { errorRow = value; }
        }

        public string ErrorColumn
        {
            get { return errorColumn; }
            set { errorColumn = value; }
        }

        public string ErrorText
        {
            get { return errorText; }
            set { errorText = value; }
        }
    }
}
