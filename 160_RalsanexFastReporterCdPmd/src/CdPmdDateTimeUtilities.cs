using System;
using System.Globalization;
using System.Text;

using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// Date Time Utilities
    /// </summary>
    public static class CdPmdDateTimeUtilities
    {
        /// <summary>
        /// Get Date & time from DateTime object
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="fileType">fileType</param>
        /// <param name="window">window</param>
        /// <returns>Date & Time</returns>
        public static StringBuilder GetTime(DateTime datetime, string fileType, string window)
        {
            // The result stays empty when fileType or window matches no case; callers get an empty
            // builder rather than an error.
            StringBuilder time = new StringBuilder();
            // The local copy is used only by the CDPMD branch; the CD, PMD and PMDB branches
            // format the value passed in as it stands.
            DateTime localDateTime = datetime.ToLocalTime();
            // The gap is worked out from the test time, so a test taken in the other daylight
            // period gets the offset that was in force then.
            TimeSpan gmtGap = GetGmtGap(ref localDateTime);
            // TimeSpan text starts with a minus sign only when negative, e.g. "05:30:00" or
            // "-03:00:00"; the GMT suffix below relies on that shape.
            string temp = gmtGap.ToString();

            switch (fileType)
            {
                case "CDPMD":
                    GetTimeFormatForSedaFile(window, time, localDateTime, temp);
                    break;

                case "CD":
                case "PMDB":
                case "PMD":
                    // Any file type other than "CDPMD", "CD", "PMDB" or "PMD" appends nothing.
                    GetTimeFormatForCdPmdFile(datetime, window, time, temp);
                    break;
            }

            return time;
        }

        /// <summary>
        /// Get Time Format For Cd, Pmd, Pmdb and DorlerexCd File
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="temp">temp</param>
        private static void GetTimeFormatForCdPmdFile(DateTime datetime, string window, StringBuilder time, string temp)
        {
            // A TimeFormat value other than Local or Universal leaves the builder empty.
            switch (ServiceRepositoryBase.ReportSettings.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    GetLocalTimeFormatForCdPmdFile(datetime, window, time, temp);
                    break;

                case TimeFormat.UniversalTime:
                    GetUniversalTimeFormatForCdPmdFile(datetime, window, time);
                    break;
            }
        }

        /// <summary>
        /// Get Universal Time Format For Cd, Pmd, Pmdb and DorlerexCd File
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        private static void GetUniversalTimeFormatForCdPmdFile(DateTime datetime, string window, StringBuilder time)
        {
            if (ServiceRepositoryBase.ReportSettings.ShowTimeDifference)
            {
                GetUniversalTimeFormatWithTimeDifferenceForCdPmdFile(datetime, window, time);
            }
            else
            {
                GetUniversalTimeFormatWithoutTimeDifferenceForCdPmdFile(datetime, window, time);
            }
        }

        /// <summary>
        /// Get Universal Time Format without time difference For Cd, Pmd, Pmdb and DorlerexCd File
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        private static void GetUniversalTimeFormatWithoutTimeDifferenceForCdPmdFile(DateTime datetime, string window, StringBuilder time)
        {
            switch (window)
            {
                case "FILEWINDOW":
                    // Only the file window is converted to UTC here; the measurement and
                    // identification windows show the value unconverted even in universal mode.
                    time.Append(datetime.ToUniversalTime());
                    break;

                case "MEASUREMENTWINDOW":
                    // Current culture is named so the text follows the user's regional settings.
                    time.Append(datetime.ToString(CultureInfo.CurrentCulture));
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(datetime.ToLongTimeString());
                    break;
            }
        }

        /// <summary>
        /// Get Universal Time Format With time difference For Cd, Pmd, Pmdb and DorlerexCd File
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        private static void GetUniversalTimeFormatWithTimeDifferenceForCdPmdFile(DateTime datetime, string window, StringBuilder time)
        {
            switch (window)
            {
                case "FILEWINDOW":
                    // Appending a DateTime uses its default ToString, which is culture dependent.
                    time.Append(datetime.ToUniversalTime());
                    time.Append(" ");
                    time.Append("(");
                    time.Append("UTC");
                    time.Append(")");
                    break;

                case "MEASUREMENTWINDOW":
                    time.Append(datetime.ToString(CultureInfo.CurrentCulture));
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(datetime.ToLongTimeString());
                    break;
            }
        }

        /// <summary>
        /// Get Local Time Format For Cd, Pmd, Pmdb and DorlerexCd File
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="temp">temp</param>
        private static void GetLocalTimeFormatForCdPmdFile(DateTime datetime, string window, StringBuilder time, string temp)
        {
            if (ServiceRepositoryBase.ReportSettings.ShowTimeDifference)
            {
                GetLocalTimeFormatWithTimeDifferenceForCdPmdFile(datetime, window, time, temp);
            }
            else
            {
                GetLocalTimeFormatWithoutTimeDifferenceForCdPmdFile(datetime, window, time);
            }
        }

        /// <summary>
        /// Get Local Time Format Without Time Difference For Cd, Pmd, Pmdb and DorlerexCd File
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        private static void GetLocalTimeFormatWithoutTimeDifferenceForCdPmdFile(DateTime datetime, string window, StringBuilder time)
        {
            switch (window)
            {
                case "FILEWINDOW":
                case "MEASUREMENTWINDOW":
                    time.Append(datetime.ToString(CultureInfo.CurrentCulture));
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(datetime.ToLongTimeString());
                    break;
            }
        }

        /// <summary>
        /// Get Local Time Format With Time Difference For Cd, Pmd, Pmdb and DorlerexCd File
        /// </summary>
        /// <param name="datetime">datetime</param>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="temp">temp</param>
        private static void GetLocalTimeFormatWithTimeDifferenceForCdPmdFile(DateTime datetime, string window, StringBuilder time, string temp)
        {
            switch (window)
            {
                case "FILEWINDOW":
                    // The first five characters of a positive gap are hours and minutes, e.g.
                    // "05:30:00" gives "GMT+05:30"; a negative gap needs six to keep the sign,
                    // e.g. "-03:00:00" gives "GMT-03:00".
                    time.Append(datetime);
                    time.Append(" ");
                    time.Append("(");
                    time.Append("GMT");
                    // Substring throws if the gap text is shorter than the length taken, which the
                    // TimeSpan format here never produces.
                    if (!temp.Contains("-"))
                    {
                        time.Append("+");
                        time.Append(temp.Substring(0, 5));
                    }
                    else
                    {
                        time.Append(temp.Substring(0, 6));
                    }

                    time.Append(")");
                    break;

                case "MEASUREMENTWINDOW":
                    time.Append(datetime.ToString(CultureInfo.CurrentCulture));
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(datetime.ToLongTimeString());
                    break;
            }
        }

        /// <summary>
        /// Get Time Format For Seda File
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="localDateTime">localDateTime</param>
        /// <param name="temp">temp</param>
        private static void GetTimeFormatForSedaFile(string window, StringBuilder time, DateTime localDateTime, string temp)
        {
            switch (ServiceRepositoryBase.ReportSettings.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    GetLocalTimeFormatForSedaFile(window, time, localDateTime, temp);
                    break;

                case TimeFormat.UniversalTime:
                    GeUniversalTimeFormatForSedaFile(window, time, localDateTime);
                    break;
            }
        }

        /// <summary>
        /// Get Universal Time Format For Seda File
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="localDateTime">localDateTime</param>
        private static void GeUniversalTimeFormatForSedaFile(string window, StringBuilder time, DateTime localDateTime)
        {
            if (ServiceRepositoryBase.ReportSettings.ShowTimeDifference)
            {
                GeUniversalTimeFormatWithTimeDifferenceForSedaFile(window, time, localDateTime);
            }
            else
            {
                GeUniversalTimeFormatWithoutTimeDifferenceForSedaFile(window, time, localDateTime);
            }
        }

        /// <summary>
        /// Get Universal Time Format Without Time Difference For Seda File
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="localDateTime">localDateTime</param>
        private static void GeUniversalTimeFormatWithoutTimeDifferenceForSedaFile(string window, StringBuilder time, DateTime localDateTime)
        {
            switch (window)
            {
                case "FILEWINDOW":
                case "MEASUREMENTWINDOW":
                    // localDateTime was already made local, so this converts it back to UTC for
                    // display.
                    time.Append(localDateTime.ToUniversalTime());
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(localDateTime.ToUniversalTime().ToLongTimeString());
                    break;
            }
        }

        /// <summary>
        /// Get Universal Time Format With Time Difference For Seda File
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="localDateTime">localDateTime</param>
        private static void GeUniversalTimeFormatWithTimeDifferenceForSedaFile(string window, StringBuilder time, DateTime localDateTime)
        {
            switch (window)
            {
                case "FILEWINDOW":
                case "MEASUREMENTWINDOW":
                    time.Append(localDateTime.ToUniversalTime());
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(localDateTime.ToUniversalTime().ToLongTimeString());
                    break;
            }

            // The "(UTC)" suffix is appended after every window, including identification, unlike
            // the CD and PMD path where only the file window gets it.
            time.Append(" ");
            time.Append("(");
            time.Append("UTC");
            time.Append(")");
        }

        /// <summary>
        /// Get Local Time Format For Seda File
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="localDateTime">localDateTime</param>
        /// <param name="temp">temp</param>
        private static void GetLocalTimeFormatForSedaFile(string window, StringBuilder time, DateTime localDateTime, string temp)
        {
            if (ServiceRepositoryBase.ReportSettings.ShowTimeDifference)
            {
                GetLocalTimeFormatWithTimeDifferenceForSedaFile(window, time, localDateTime, temp);
            }
            else
            {
                GetLocalTimeFormatWithoutTimeDifferenceForSedaFile(window, time, localDateTime);
            }
        }

        /// <summary>
        /// Get Local Time Format Without Time Difference For Seda File
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="localDateTime">localDateTime</param>
        private static void GetLocalTimeFormatWithoutTimeDifferenceForSedaFile(string window, StringBuilder time, DateTime localDateTime)
        {
            switch (window)
            {
                case "FILEWINDOW":
                case "MEASUREMENTWINDOW":
                    time.Append(localDateTime.ToString(CultureInfo.CurrentCulture));
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(localDateTime.ToLongTimeString());
                    break;
            }
        }

        /// <summary>
        /// Get Local Time Format With Time Difference For Seda File
        /// </summary>
        /// <param name="window">window</param>
        /// <param name="time">time</param>
        /// <param name="localDateTime">localDateTime</param>
        /// <param name="temp">temp</param>
        private static void GetLocalTimeFormatWithTimeDifferenceForSedaFile(string window, StringBuilder time, DateTime localDateTime, string temp)
        {
            switch (window)
            {
                case "FILEWINDOW":
                case "MEASUREMENTWINDOW":
                    time.Append(localDateTime.ToString(CultureInfo.CurrentCulture));
                    break;

                case "IDENTIFICATIONWINDOW":
                    time.Append(localDateTime.ToLongTimeString());
                    break;
            }

            // The GMT offset suffix follows every window here; see the CD and PMD local formatter
            // for how the sign and length are chosen.
            time.Append(" ");
            time.Append("(");
            time.Append("GMT");
            if (!temp.Contains("-"))
            {
                time.Append("+");
                time.Append(temp.Substring(0, 5));
            }
            else
            {
                time.Append(temp.Substring(0, 6));
            }

            time.Append(")");
        }

        /// <summary>
        /// Calculates the amount of minutes the time specified is deviating from GMT on the PC currently runnig the application.
        /// </summary>
        /// <param name="localDateTime">localDateTime param</param>
        /// <returns>GMT Gap</returns>
        private static TimeSpan GetGmtGap(ref DateTime localDateTime)
        {
            return TimeZone.CurrentTimeZone.GetUtcOffset(localDateTime);
        }
    }
}
