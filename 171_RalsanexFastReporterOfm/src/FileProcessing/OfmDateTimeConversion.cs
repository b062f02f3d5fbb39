/*
 * Formats a measurement timestamp as a short date string, choosing local or universal conversion
 * from the application's time-format setting; both paths use the current culture's short date
 * pattern.
 */
using System;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.Services;

namespace Ralsanex.FastReporter.Ofm.FileProcessing
{
    internal static class OfmDateTimeConversion
    {
        public static string GetDateFormatForDateFile( DateTime dateTime)
        {
            string timeFormat = string.Empty;
            // Any setting other than LocalTime or UniversalTime leaves the result as an empty
            // string.
            switch (OfmServiceRepository.ApplicationSetting.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    timeFormat = GetLocalDateFormat(dateTime);
                    break;
                case TimeFormat.UniversalTime:
                    timeFormat = GetUniversalDateFormat(dateTime);
                    break;
            }

            return timeFormat;
        }
        private static string GetLocalDateFormat(DateTime dateTime)
        {
          return dateTime.ToLocalTime().ToShortDateString();
        }

        private static string GetUniversalDateFormat(DateTime dateTime)
        {
            DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            // The value is taken to local time first and then back to UTC before formatting.
            dateTime = dateTime.ToLocalTime();
            return dateTime.ToUniversalTime().ToShortDateString();
        }
    }
}
