using System.Globalization;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Class creation internal message
    /// </summary>
    internal static class Messages
    {
        #region ::. METHODS .::

        /// <summary>
        /// Message if the convert is not possible
        /// </summary>
        /// <returns>Translated string</returns>
        internal static string ImpossibleConvert()
        {
            return "Impossible to convert..";
        }

        /// <summary>
        /// Message if the convert is not possible
        /// </summary>
        /// <param name="originalUnit">Original unit</param>
        /// <param name="newUnit">New unit</param>
        /// <returns>Translated string</returns>
        internal static string ImpossibleConvert(Unit originalUnit, Unit newUnit)
        {
            const string Message = "Impossible to convert from '{0}' to '{1}'..";
            // Units are shown with the same symbols ToString produces, such as °C and µ.
            return string.Format(CultureInfo.CurrentCulture, Message, Convert.ToString(originalUnit), Convert.ToString(newUnit));
        }
        #endregion
    }
}
