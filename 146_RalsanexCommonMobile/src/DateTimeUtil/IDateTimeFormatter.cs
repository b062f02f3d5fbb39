using System;

namespace Ralsanex.Common.Mobile.DateTimeUtil
{
    /// <summary>
    ///     Represents the interface for a utility that handles specific DateTime formatting.
    /// </summary>
    public interface IDateTimeFormatter
    {
        #region Interface

        /// <summary>
        ///     Formats to a short date string.
        /// </summary>
        /// <param name="inputDateTime">The input date time.</param>
        /// <returns>A string with in the short date format.</returns>
        string FormatToShortDate(DateTime inputDateTime);

        /// <summary>
        ///     Formats to a short hour, minute and PM/AM string.
        /// </summary>
        /// <param name="inputDateTime">The input date time.</param>
        /// <returns>A string with in the short hour, minute and PM/AM format.</returns>
        string FormatToTime(DateTime inputDateTime);

        /// <summary>
        ///     Formats to a short date hour and minute.
        /// </summary>
        /// <param name="inputDateTime">The input date time.</param>
        /// <returns>A string with in the short date hour and minute format.</returns>
        string FormatToShortDateTime(DateTime inputDateTime);

        #endregion
    }
}
