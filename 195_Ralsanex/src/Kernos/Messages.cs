using System;
using System.Globalization;
using Ralsanex.Kernos.Properties;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Utility class to assist with various exception messages.
    /// </summary>
    static class Messages
    {
        #region Internal Static Functions
        #region Exceptions

        /// <summary>
        /// Formats an impossible convert message.
        /// </summary>
        internal static String ImpossibleConvert()
        {
            return Resources.ImpossibleConvertExceptionMessage;
        }

        /// <summary>
        /// Formats an impossible convert message.
        /// </summary>
        /// <param name="originalUnit">The original unit.</param>
        /// <param name="newUnit">The new unit.</param>
        internal static String ImpossibleConvert(Unit originalUnit, Unit newUnit)
        {
            String format = Resources.ImpossibleConvertExceptionMessageUnits;
            // The resource format takes the two unit texts as {0} and {1}.
            return String.Format(
                CultureInfo.CurrentCulture, format, Convert.ToString(originalUnit), Convert.ToString(newUnit));
        }

        /// <summary>
        /// Formats a windows api error message.
        /// </summary>
        /// <param name="functionName">The name of the windows api function.</param>
        /// <param name="errorCode">The windows error code.</param>
        internal static String WindowsApiError(String functionName, Int32 errorCode)
        {
            String format = Resources.WindowsApiExceptionMessage;
            // The resource format takes the function name as {0} and the error code as {1}.
            return String.Format(CultureInfo.CurrentCulture, format, functionName, errorCode);
        }

        #endregion
        #endregion
    }
}
