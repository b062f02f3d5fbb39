/*
 * Static helpers for the reporting code: time, direction, unit and number formatting, network
 * reachability checks, string checks and cleanup, and DataSet pruning that trims a report's
 * matched-file rows and the caller's measurement list together. The only shared state is the
 * escape table built once by the static constructor and read by ReplaceEscapeChars, which the
 * pruning methods use when building quoted filter literals. The internet check layers three
 * probes: a ping, then a DNS lookup, then the Win32 connected-state query. Measurement identity
 * throughout is the "file<id>" text built by GetMeasurementIdByFileName and matched against the
 * UniqueID column.
 */
using System.Data;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using SkiaSharp;

#region Using Directives

using System;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos;
using Convert = System.Convert;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

#endregion Using Directives

namespace Ralsanex.FastReporter.Common
{
    /// <summary>
    /// Holds no instance state; every member is static and needs no setup call before use.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The field of application whose support (IApplicationSetting.SupportedFoa) turns on the power meter features
        /// of the OLTS/OPM files (the PPM/OPM plug-in, 154, names an OLTS file with OPM results "OLTS, OPM" only then):
        /// the FTTx (PON power) field.
        /// </summary>
        public const FieldOfApplication OpticalFeatures = FieldOfApplication.Fttx;

        #region Support Methods

        /// <summary>
        /// Win32 import from wininet.dll, so IsConnectionAvailable only works where that library
        /// loads; connection flags come back through the out parameter and the reserved value is
        /// passed as 0.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int connDescription, int reservedValue);

        #endregion Support Methods

        #region Supporting Data

        /// <summary>
        /// Maps each substring to its replacement for ReplaceEscapeChars; filled once by the static
        /// constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<string, string> EscapeChars;

        #endregion Supporting Data

        #region Constructor

        /// <summary>
        /// Runs once before the first use of the class; the single entry doubles a single quote,
        /// which is how DataTable filter expressions write a quote inside a quoted literal.
        /// </summary>
        static Utilities()
        {
            //// ESCAPE SPECIAL CHARACTERS

            EscapeChars = new Dictionary<string, string>
                          {
                              { "'", "''" },
                          };
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Check if another process is using the internet
        /// </summary>
        /// <returns>True - if connection available.</returns>
        public static bool IsConnectionAvailable()
        {
            int desc;
            // Only the returned flag is used; the flag bits written to desc are dropped, so a true
            // result says nothing about the kind of connection.
            return InternetGetConnectedState(out desc, 0);
        }

        /// <summary>
        /// Check the Internet Connection
        /// Reference taken from http://msdn.microsoft.com/
        /// </summary>
        /// <returns>System.Boolean</returns>
        public static bool IsInternetConnectionAvailable()
        {
            bool result = false;
            try
            {
                PingReply pingReply;
                // The Ping is disposed before the reply is examined; the reply object stays usable
                // after disposal.
                using (Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    byte[] buffer = new byte[32];
                    PingOptions pingOptions = new PingOptions();
                    // Sends a 32-byte zero payload to a fixed host name with a 10000 ms timeout; a
                    // timeout comes back as a reply with a non-success status, while a failed
                    // lookup or send throws into the catch below.
                    pingReply = ping.Send("www.google.com", 10000, buffer, pingOptions);
                }

                // On success the answer is true; otherwise the DNS lookup is tried and, if that
                // fails, the Win32 query decides, so a network that blocks ping can still report
                // true.
                if (pingReply != null && pingReply.Status == IPStatus.Success)
                {
                    result = pingReply.Status == IPStatus.Success;
                }
                else
                {
                    if (!IsConnectedToInternet())
                    {
                        return IsConnectionAvailable();
                    }
                    else
                    {
                        result = true;
                    }
                }
                return result;
            }
            catch (System.Exception)
            {
                // Same fallback order as the non-exception path, DNS lookup first and the Win32
                // query last; the inner catch makes the Win32 query the final answer if the lookup
                // path throws.
                try
                {
                    if (!IsConnectedToInternet())
                    {
                        return IsConnectionAvailable();
                    }
                    else
                    {
                        result = true;
                    }
                }
                catch
                {
                    return IsConnectionAvailable();
                }
                return result;
            }
        }

        /// <summary>
        /// To Convert UTC DateTime to Local DateTime
        /// </summary>
        /// <param name="dt">Date and Time to convert</param>
        /// <returns>DateTime - Local date time</returns>
        public static DateTime GetLocalDateTime(DateTime dt)
        {
            // ToLocalTime treats an Unspecified value as UTC, so a value read without a kind is
            // shifted; e.g. 12:00 Unspecified at UTC+2 becomes 14:00 Local. Local values pass
            // through unchanged.
            if (dt.Kind == DateTimeKind.Utc || dt.Kind == DateTimeKind.Unspecified)
            {
                dt = dt.ToLocalTime();
            }
            return dt;
        }

        /// <summary>
        /// To Convert Local DateTime to UTC DateTime
        /// </summary>
        /// <param name="dt">Date and Time to convert</param>
        /// <returns>DateTime - UTC date time</returns>
        public static DateTime GetUtcDateTime(DateTime dt)
        {
            // Only Local values are converted; Utc and Unspecified come back as given, so an
            // Unspecified time is taken to be UTC already, matching GetLocalDateTime.
            if (dt.Kind == DateTimeKind.Local)
            {
                dt = dt.ToUniversalTime();
            }
            return dt;
        }

        /// <summary>
        /// Convert to UTC date given a datetime object
        /// </summary>
        /// <param name="dt">datetime object</param>
        /// <param name="displayTimeDifferenceFromGmt">Display time difference if true, else not.</param>
        /// <returns>string contianing UTC time.</returns>
        public static string GetUtcDateTimeString(DateTime dt, bool displayTimeDifferenceFromGmt)
        {
            var dtime = GetUtcDateTime(dt);
            // Time of day only, with the culture's AM/PM designator: 14:05 UTC gives "2:05 PM",
            // plus " (UTC)" when asked; ConvertToDateTime parses this form back.
            var timeString = dtime.ToString("h:mm tt");

            if (displayTimeDifferenceFromGmt)
            {
                timeString += " (UTC)";
            }

            return timeString;
        }

        /// <summary>
        /// To Get Identifiers of a Measurement.
        /// </summary>
        /// <param name="measurement">Measurement instance</param>
        /// <returns>string</returns>
        public static String GetIdentifiers(IMeasurement measurement)
        {
            var stringResult = String.Empty;
            FieldCollection identifiers;

            // Job files, local job files and measurements without matching info read identifiers
            // from the measurement's own Identification group; the rest use their matching info.
            bool isReadOnlyFile = measurement.TestFile is BaseJobFile
                                  || measurement.TestFile is BaseLocalJobFile
                                  || measurement.MatchingInfo == null;

            // Either branch can yield null, through the null-conditional lookups or a missing
            // group, and the method then returns an empty string.
            identifiers = isReadOnlyFile
                              ? measurement.MeasurementData[Resources.Identification]?.GroupsList[Resources.Identifiers]?.Fields
                              : measurement.MatchingInfo;

            if (identifiers != null)
            {
                // Skips empty values and the Frame field and joins the rest with "; "; e.g. values
                // A, empty, B give "A; B; " before the trim.
                stringResult = identifiers.Where(field => !String.IsNullOrEmpty(field.DisplayValue) && field.Caption != Resources.Frame).
                                           Aggregate(stringResult, (current, field) => current + field.DisplayValue + "; ");

                //// To remove the unwanted characters appended in the last of the string
                stringResult = stringResult.Trim("; ".ToCharArray());
            }

            return stringResult;
        }

        /// <summary>
        /// Convert to Local date given a datetime object
        /// </summary>
        /// <param name="dt">datetime object</param>
        /// <param name="displayTimeDifferenceFromGmt">Display time difference if true, else not.</param>
        /// <returns>string contianing Local time.</returns>
        public static string GetLocalDateTimeString(DateTime dt, bool displayTimeDifferenceFromGmt)
        {
            DateTime dtime = GetLocalDateTime(dt);
            // GetLocalDateTime treats an Unspecified input as UTC, so the shown time may differ
            // from the raw value.
            string timeString = dtime.ToString("h:mm tt");

            if (displayTimeDifferenceFromGmt)
            {
                // zzz renders the signed local offset, e.g. "+05:30", so 14:05 local gives "2:05
                // PM (GMT +05:30)"; ConvertToDateTime drops this suffix when parsing.
                timeString += string.Format(" (GMT {0})", dtime.ToString("zzz"));
            }

            return timeString;
        }

        /// <summary>
        /// To Get MeasurementId given measurement object.
        /// </summary>
        /// <param name="measurement">Measurement instance</param>
        /// <returns>string</returns>
        public static string GetMeasurementIdByMeasurement(IMeasurement measurement)
        {
            // TestFile must be set; a null MeasurementWindowInfo only gives a null id, and the
            // result then ends in "<>".
            var filename = measurement.TestFile.FileName;
            var measurementId = measurement.MeasurementWindowInfo?.MeasurementId.Value.ToString();

            return GetMeasurementIdByFileName(filename, measurementId);
        }

        // Static method for MeasurementId creation using filename and MeasurementId
        public static string  GetMeasurementIdByFileName(string filename,Object measurementId)
        {
            // Builds the identity held in UniqueID columns, e.g. "file1" and 3 give "file1<3>";
            // RemoveExtraWavelengths builds the same form inline, so both must stay in step.
            return string.Format("{0}<{1}>", filename, measurementId);
        }

        /// <summary>
        /// To check the file is Read Only
        /// </summary>
        /// <returns></returns>
        public static bool IsReadOnlyFile(string fileName)
        {
            var isReadOnly = false;
            // A missing file counts as writable; only the ReadOnly attribute bit is tested.
            if (File.Exists(fileName))
                isReadOnly = (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
            return isReadOnly;
        }

        /// <summary>
        /// To convert light-grey string format time to DateTime format
        /// </summary>
        /// <param name="date"></param>
        public static DateTime ConvertToDateTime(string date)
        {
            DateTime dateTime;
            // Reverses the strings built by GetUtcDateTimeString and GetLocalDateTimeString: text
            // before "(UTC)" is parsed as Unspecified and then treated as UTC by ToLocalTime,
            // while text before "(GMT" is parsed as local with its offset ignored. Time-only text
            // gets today's date, and unparseable text throws FormatException.
            if (date.Contains("(UTC)"))
                dateTime = DateTime.Parse(date.Substring(0, date.IndexOf("(UTC)", StringComparison.Ordinal))).ToLocalTime();
            else if (date.Contains("(GMT"))
                dateTime = DateTime.Parse(date.Substring(0, date.IndexOf("(GMT", StringComparison.Ordinal)));
            else
                dateTime = DateTime.Parse(date);

            return dateTime;
        }

        /// <summary>
        /// Method to Get Short Time
        /// <param name="dateTime">Date and Time of Measurement</param>
        /// </summary>
        /// <returns>string</returns>
        public static string GetShortTime(DateTime dateTime, TimeFormat timeFormat, bool showTimeDiff)
        {
            var sbTime = new StringBuilder();
            var timeZone = TimeZone.CurrentTimeZone;
            // Unspecified input is treated as UTC and converted and Local input stays, so both
            // branches below start from a local instant.
            var timeofMeasurement = dateTime.ToLocalTime();

            if (timeFormat == TimeFormat.LocalTime)
            {
                // The offset is taken at the measurement time, so a time in daylight saving
                // shows the daylight offset.
                TimeSpan timeDiff = timeZone.GetUtcOffset(timeofMeasurement);
                // TimeSpan text has the form hh:mm:ss with a leading "-" only when negative; the
                // substrings below rely on that.
                String resultOfTimeDiff = timeDiff.ToString();
                sbTime.Append(timeofMeasurement.ToShortTimeString());

                if (showTimeDiff)
                {
                    //Format added to include the Time Difference in case of GMT
                    sbTime.Append(" ");
                    sbTime.Append("(");
                    sbTime.Append("GMT");
                    // A non-negative offset gets an explicit "+" and its first five characters:
                    // 05:30:00 gives "GMT+05:30" and 00:00:00 gives "GMT+00:00"; a negative one
                    // keeps six so the sign stays: -05:00:00 gives "GMT-05:00".
                    if (!resultOfTimeDiff.Contains("-"))
                    {
                        sbTime.Append("+");
                        sbTime.Append(resultOfTimeDiff.Substring(0, 5));
                    }
                    else
                    {
                        sbTime.Append(resultOfTimeDiff.Substring(0, 6));
                    }
                    sbTime.Append(")");
                }
            }
            else if (timeFormat == TimeFormat.UniversalTime)
            {
                // Converts the local instant back to UTC; any TimeFormat other than these two
                // leaves the builder empty and the method returns an empty string.
                sbTime.Append(timeofMeasurement.ToUniversalTime().ToShortTimeString());
                if (showTimeDiff)
                {
                    //Format added to include the Time Difference in case of UTC
                    sbTime.Append(" ");
                    sbTime.Append("(");
                    sbTime.Append("UTC");
                    sbTime.Append(")");
                }
            }

            return sbTime.ToString();
        }

        /// <summary>
        /// Method to Get Long Time
        /// <param name="dateTime">Date and Time of Measurement</param>
        /// </summary>
        /// <returns>string</returns>
        public static string GetLongTime(DateTime dateTime, TimeFormat timeFormat, bool showTimeDiff)
        {
            var sbTime = new StringBuilder();
            var timeZone = TimeZone.CurrentTimeZone;
            // Same steps as GetShortTime except for the long time pattern, which adds seconds; the
            // offset suffix rules of the two must stay in step.
            var timeofMeasurement = dateTime.ToLocalTime();

            if (timeFormat == TimeFormat.LocalTime)
            {
                // The offset is taken at the measurement time, so daylight saving at that instant
                // is reflected.
                TimeSpan timeDiff = timeZone.GetUtcOffset(timeofMeasurement);
                String resultOfTimeDiff = timeDiff.ToString();
                sbTime.Append(timeofMeasurement.ToLongTimeString());
                if (showTimeDiff)
                {
                    //Format added to include the Time Difference in case of GMT
                    sbTime.Append(" ");
                    sbTime.Append("(");
                    sbTime.Append("GMT");
                    if (!resultOfTimeDiff.Contains("-"))
                    {
                        sbTime.Append("+");
                        sbTime.Append(resultOfTimeDiff.Substring(0, 5));
                    }
                    else
                    {
                        sbTime.Append(resultOfTimeDiff.Substring(0, 6));
                    }
                    sbTime.Append(")");
                }
            }
            else if (timeFormat == TimeFormat.UniversalTime)
            {
                sbTime.Append((timeofMeasurement.ToUniversalTime().ToLongTimeString()));
                if (showTimeDiff)
                {
                    //Format added to include the Time Difference in case of UTC
                    sbTime.Append(" ");
                    sbTime.Append("(");
                    sbTime.Append("UTC");
                    sbTime.Append(")");
                }
            }

            return sbTime.ToString();
        }

        /// <summary>
        /// Method to Get Time
        /// <param name="dateTime">Date and Time of Measurement</param>
        /// </summary>
        /// <returns>string</returns>
        public static string GetTime(DateTime dateTime, bool showTimeDiff, TimeFormat timeFormat)
        {
            // Takes showTimeDiff before timeFormat, the reverse of GetShortTime and GetLongTime,
            // so callers moving between them must swap those arguments.
            var sbTime = new StringBuilder();
            var timeZone = TimeZone.CurrentTimeZone;
            var timeofMeasurement = dateTime.ToLocalTime();

            if (timeFormat == TimeFormat.LocalTime)
            {
                TimeSpan timeDiff = timeZone.GetUtcOffset(timeofMeasurement);
                string resultOfTimeDiff = timeDiff.ToString();
                // Full date and time in the current culture's general pattern rather than time
                // only; the offset suffix follows the GetShortTime rules.
                sbTime.Append(timeofMeasurement.ToString(CultureInfo.CurrentCulture));
                if (showTimeDiff)
                {
                    //Format added to include the Time Difference in case of GMT
                    sbTime.Append(" ");
                    sbTime.Append("(");
                    sbTime.Append("GMT");
                    if (!resultOfTimeDiff.Contains("-"))
                    {
                        sbTime.Append("+");
                        sbTime.Append(resultOfTimeDiff.Substring(0, 5));
                    }
                    else
                    {
                        sbTime.Append(resultOfTimeDiff.Substring(0, 6));
                    }
                    sbTime.Append(")");
                }
            }
            else if (timeFormat == TimeFormat.UniversalTime)
            {
                // The UTC form is also formatted with the current culture, so date order and
                // separators follow the user's settings.
                sbTime.Append((timeofMeasurement.ToUniversalTime().ToString(CultureInfo.CurrentCulture)));
                if (showTimeDiff)
                {
                    //Format added to include the Time Difference in case of UTC
                    sbTime.Append(" ");
                    sbTime.Append("(");
                    sbTime.Append("UTC");
                    sbTime.Append(")");
                }
            }

            return sbTime.ToString();
        }

        /// <summary>
        /// To Get Distance Units in short form.
        /// </summary>
        /// <param name="unit">unit</param>
        /// <returns>string</returns>
        public static string GetDistanceUnit(Unit unit)
        {
            {
                // Returns the same text as the enum member name for each listed unit.
                switch (unit)
                {
                    case Unit.km:
                        return "km";
                    case Unit.m:
                        return "m";
                    case Unit.mi:
                        return "mi";
                    case Unit.ft:
                        return "ft";
                    case Unit.kft:
                        return "kft";
                }
                // Any unit not listed, including values outside the enum, falls back to km.
                return "km";
            }
        }

        /// <summary>
        /// Static method to find the string exists in array
        /// </summary>
        /// <param name="stringToSearch"></param>
        /// <param name="sourceArray"></param>
        /// <returns></returns>
        public static bool StringExistsInArray(string stringToSearch, string[] sourceArray)
        {
            // Both sides are trimmed and compared case-sensitively, so " abc" matches "abc " but
            // not "ABC"; a null element or null search string throws once compared, and a null
            // array throws from Array.Exists.
            Predicate<string> match = targetToMatch => targetToMatch.Trim() == stringToSearch.Trim();
            return (Array.Exists(sourceArray, match));
        }

        /// <summary>
        /// To format a double value.
        /// </summary>
        /// <param name="inputValue">Value to be Formatted</param>
        /// <param name="format">int</param>
        /// <returns>double</returns>
        public static double FormatNumber(double inputValue, int format)
        {
            // NaN and positive or negative infinity all come back as NaN, giving callers one
            // marker for values that cannot be shown.
            if (inputValue.Equals(Double.NaN))
            {
                return Double.NaN;
            }
            if (double.IsInfinity(inputValue))
            {
                return Double.NaN;
            }
            if (inputValue > double.MaxValue)
            {
                return double.NaN;
            }
            // Rounds to format decimal places with ties away from zero: 2.5 at 0 places gives 3
            // and -2.5 gives -3, where the default rounding to even would give 2 and -2.
            return Math.Round(inputValue, format, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Method will return the direction in the required format.
        /// </summary>
        /// <param name="direction"></param>
        /// <returns></returns>
        public static string GetDirectionString(MeasurementDirection direction)
        {
            string directionString;
            // Combined directions list each part separated by "; ", with Bidir placed first in the
            // three-way case; unknown values give an empty string.
            switch (direction)
            {
                case MeasurementDirection.AB:
                    directionString = "A->B";
                    break;

                case MeasurementDirection.BA:
                    directionString = "B->A";
                    break;

                case MeasurementDirection.Bidir:
                    directionString = "Bidir";
                    break;

                case MeasurementDirection.AB_BA:
                    directionString = "A->B; B->A";
                    break;

                case MeasurementDirection.AB_BA_Bidir:
                    directionString = "Bidir; A->B; B->A";
                    break;

                default:
                    directionString = string.Empty;
                    break;
            }
            return directionString;
        }

        /// <summary>
        /// Shorter arrow forms than GetDirectionString, and only the three single directions are
        /// mapped, so AB_BA and AB_BA_Bidir give an empty string here.
        /// </summary>
        public static string GetDirectionStringForOpmMf(MeasurementDirection direction)
        {
            string directionString;
            switch (direction)
            {
                case MeasurementDirection.AB:
                    directionString = "A>B";
                    break;

                case MeasurementDirection.BA:
                    directionString = "B>A";
                    break;

                case MeasurementDirection.Bidir:
                    directionString = "Bidir";
                    break;

                default:
                    directionString = string.Empty;
                    break;
            }
            return directionString;
        }

        /// <summary>
        /// To get the list of rows which is filtered over a Datatable.
        /// </summary>
        /// <param name="queriedParameters">dictionary of colname and corresponding values.</param>
        /// <param name="dataTable">DataTable</param>
        /// <returns>list of datarows which have filter cretaria mentioned in parameter </returns>
        public static List<DataRow> GetQueriedRowsFromDataTable(Dictionary<string, object> queriedParameters, DataTable dataTable)
        {
            var queriedRows = new List<DataRow>();

            // Each row is checked against every key; the result keeps table order.
            foreach (DataRow row in dataTable.Rows)
            {
                var isQueried = true;

                foreach (string column in queriedParameters.Keys)
                {
                    // A row passes only if every listed column's text equals the wanted value's
                    // text, and one mismatch keeps it false; an empty dictionary keeps every row,
                    // a column missing from the table throws, and a null wanted value throws.
                    isQueried = row[column].ToString() == queriedParameters[column].ToString() ? isQueried : false;
                }

                if (isQueried)
                {
                    queriedRows.Add(row);
                }
            }
            return queriedRows;
        }

        /// <summary>
        /// Method will check whether the key is custom identifier.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static bool IsCustomIdentifiersKey(object fieldName)
        {
            var isCustomIdentifierKey = false;
            var idList = new ArrayList();
            // Accepts exactly "Identifiers0" through "Identifiers5", case-sensitively; a null
            // fieldName throws from ToString.
            for (int i = 0; i < 6; ++i)
            {
                string id = "Identifiers" + i.ToString();
                idList.Add(id);
            }
            if (idList.Contains(fieldName.ToString()))
                isCustomIdentifierKey = true;
            return isCustomIdentifierKey;
        }

        /// <summary>
        /// To Check for escape characters in a string and replace it
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns>string with no escape characters</returns>
        public static string ReplaceEscapeChars(string inputString)
        {
            // Null or empty input is returned as is; otherwise each table entry is replaced in
            // turn, e.g. O'Brien becomes O''Brien so it can sit inside a quoted filter literal.
            if (!string.IsNullOrEmpty(inputString))
            {
                foreach (var escapeChar in EscapeChars)
                {
                    inputString = inputString.Replace(escapeChar.Key, escapeChar.Value);
                }
            }

            return inputString;
        }

        /// <summary>
        /// Method to remove extra Measurements
        /// </summary>
        /// <param name="reportDataSet"></param>
        public static void RemoveExtraMeasurements(DataSet reportDataSet, List<IMeasurement> selectedMeasurements, int requiredMeasurementCount, List<string> supportedMeasurementTypes)
        {
            // The MatchedFilesDetails table needs MeasurementType, MatchID, UniqueID, FullFileName
            // and MeasurementID columns; rows are removed in place, so both the data set and
            // selectedMeasurements change.
            var dataTable = reportDataSet.Tables["MatchedFilesDetails"];
            string filter = String.Empty;
            // Builds an OR filter over the supported types, e.g. X and Y give "MeasurementType='X'
            // OR MeasurementType='Y'"; type names are inserted as they stand, so they must not
            // contain a single quote.
            foreach (var supportedType in supportedMeasurementTypes)
            {
                if (filter == String.Empty)
                {
                    filter = "MeasurementType='" + supportedType + "'";
                }
                else
                {
                    filter = filter + " OR " + "MeasurementType='" + supportedType + "'";
                }
            }
            // Distinct MatchID values among rows of supported types; when nothing matches, the
            // Clone branch supplies an empty table, since CopyToDataTable throws on an empty row
            // set.
            var matchGroups =
                (dataTable.Select(filter).Any()
                ? dataTable.Select(filter).CopyToDataTable()
                : dataTable.Clone())
                .DefaultView.ToTable(true, "MatchID").Rows;
            foreach (DataRow matchGroup in matchGroups)
            {
                // MatchID goes into the filter unquoted, so it is compared as the column's own
                // value; the distinct UniqueIDs keep view order, and the first
                // requiredMeasurementCount of them are the ones kept.
                var measurementIdDistinctRows =
                dataTable.Select("MatchID=" + matchGroup["MatchID"] + " and (" + filter + ")")
                .CopyToDataTable()
                .DefaultView.ToTable(true, "UniqueID");

                if (measurementIdDistinctRows.Rows.Count > requiredMeasurementCount)
                {
                    // E.g. required 2 and a group with four distinct UniqueIDs: the third and
                    // fourth are removed, with every table row carrying them and their
                    // measurements in the list.
                    for (int i = requiredMeasurementCount; i < measurementIdDistinctRows.Rows.Count; i++)
                    {
                        string measurementUniqueId = measurementIdDistinctRows.Rows[i]["UniqueID"].ToString();

                        // Select returns an array snapshot, so removing rows inside this loop does
                        // not disturb the enumeration.
                        foreach (DataRow removeRow in dataTable.Select("UniqueID='" + ReplaceEscapeChars(measurementUniqueId) + "'"))
                        {
                            var filename = removeRow["FullFileName"];
                            var measurementId = removeRow["MeasurementID"];
                            IMeasurement extraMeasurement = null;
                            foreach (var measurement in selectedMeasurements)
                            {
                                // A measurement matches a row by full file name and integer id;
                                // the casts expect a DockWindowInfo and an int id and throw
                                // InvalidCastException otherwise.
                                if (((string)((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value).Equals(filename) &&
                                ((int)measurement.MeasurementWindowInfo.MeasurementId.Value).Equals(measurementId))
                                {
                                    extraMeasurement = measurement;
                                    break;
                                }
                            }

                            if (extraMeasurement != null)
                            {
                                selectedMeasurements.Remove(extraMeasurement);
                            }

                            // The row is deleted even when no measurement in the list matched it.
                            dataTable.Rows.Remove(removeRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to remove extra Wavelengths
        /// </summary>
        /// <param name="reportDataSet"></param>
        public static void RemoveExtraWavelengths(DataSet reportDataSet, List<IMeasurement> selectedMeasurements, int requiredMeasurementCount, List<string> supportedMeasurementTypes)
        {
            string filter = String.Empty;
            foreach (var supportedType in supportedMeasurementTypes)
            {
                if (filter == String.Empty)
                {
                    filter = "MeasurementType='" + supportedType + "'";
                }
                else
                {
                    filter = filter + " OR " + "MeasurementType='" + supportedType + "'";
                }
            }
            // Same table, columns and filter rules as RemoveExtraMeasurements, plus a Wavelength
            // column.
            DataTable dataTable = reportDataSet.Tables["MatchedFilesDetails"];
            var matchGroups =
                (dataTable.Select(filter).Any()
                ? dataTable.Select(filter).CopyToDataTable()
                : dataTable.Clone())
                .DefaultView.ToTable(true, "MatchID").Rows;
            foreach (DataRow matchGroup in matchGroups)
            {
                // Counts wavelength groups within the match group in view order, DBNull groups
                // included, since the increment sits outside the null check.
                int countOfWavelength = 0;
                foreach (DataRow wavelengthGroup in
                (dataTable.Select("MatchID=" + matchGroup["MatchID"] + " and (" + filter + ")")
                .CopyToDataTable()
                .DefaultView.ToTable(true, "Wavelength").Rows))
                {
                    if (wavelengthGroup["Wavelength"] != DBNull.Value)
                    {
                        var startLoop = 0;
                        // For the first requiredMeasurementCount wavelengths, rows past the first
                        // requiredMeasurementCount are removed; for every later wavelength
                        // startLoop stays 0 and all its rows go. E.g. required 1 with W1 (3 rows)
                        // and W2 (2 rows): W1 keeps one row and W2 keeps none.
                        if (countOfWavelength < requiredMeasurementCount)
                        {
                            startLoop = requiredMeasurementCount;
                        }
                        // Wavelength is inserted unquoted, like MatchID, so it is compared as the
                        // column's own value.
                        DataRow[] removerows = dataTable.Select("MatchID=" + matchGroup["MatchID"]
                                      + " and " + "Wavelength=" + wavelengthGroup["Wavelength"]
                                      + " AND " + "( " + filter + ")");
                        for (int i = startLoop; i < removerows.Length; i++)
                        {
                            var filename = removerows[i]["FullFileName"];
                            var measurementId = removerows[i]["MeasurementID"];
                            IMeasurement extraMeasurement = null;
                            foreach (var measurement in selectedMeasurements)
                            {
                                if (((string)((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value).Equals(filename) &&
                                ((int)measurement.MeasurementWindowInfo.MeasurementId.Value).Equals(measurementId))
                                {
                                    extraMeasurement = measurement;
                                    break;
                                }
                            }

                            if (extraMeasurement != null)
                            {
                                // A row is deleted only when a selected measurement matches it;
                                // the list itself is left alone here and reconciled after the
                                // loop.
                                reportDataSet.Tables["MatchedFilesDetails"].Rows.Remove(removerows[i]);
                            }
                        }
                    }
                    countOfWavelength++;
                }
            }
            // Rebuilds the kept set: a supported measurement survives only if a row with its
            // file<id> UniqueID remains, and measurements of other types are never dropped.
            List<IMeasurement> setMeasurements = new List<IMeasurement>();
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (supportedMeasurementTypes.Contains(measurement.MeasurementType))
                {

                    string fileName = ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString();
                    int measurementId = (int)measurement.MeasurementWindowInfo.MeasurementId.Value;
                    // Same form as GetMeasurementIdByFileName; the id is escaped before going into
                    // the quoted filter literal.
                    string uniqueId = string.Format("{0}<{1}>", fileName, measurementId);
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        if (dataTable.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' ").Length > 0 && !setMeasurements.Contains(measurement))
                            setMeasurements.Add(measurement);
                    }
                }
            }
            // Supported measurements whose rows were removed are dropped from the caller's list.
            selectedMeasurements.RemoveAll(m => supportedMeasurementTypes.Contains(m.MeasurementType) && !setMeasurements.Contains(m));
        }

        // Method to return false if provided data has a special character that is not allowed in Filename.
        public static bool ValidateSpecialCharactersForIdentifiers(string data)
        {
            // Fails on a backslash, slash, colon, asterisk, question mark, <, >, | or the
            // character appended from Convert.ToChar(34); a null argument throws from Regex.Match.
            if (Regex.Match(data, @"[\\\/\:\*\?\" + Convert.ToChar(34).ToString() + @"\<\>\|]").Success)
                return false;
            else
                return true;
        }

        // Method will return the cumulative status(Pass,Warning,Fail) from the comparision of status values fetched.
        public static string GetCumulativeStatus(string tempStatus, string status)
        {
            string cumulativeStatus = string.Empty;
            // Precedence is Advisor, then Fail, Warning and Pass, so folding statuses pairwise
            // keeps the most severe: ("Pass","Warning") gives "Warning" and ("Fail","Advisor")
            // gives empty. Matching is case-sensitive, and two unrecognised values give an empty
            // string.
            if (tempStatus == "Advisor" || status == "Advisor")
                cumulativeStatus = string.Empty;
            else if (tempStatus == "Fail" || status == "Fail")
                cumulativeStatus = "Fail";
            else if (tempStatus == "Warning" || status == "Warning")
                cumulativeStatus = "Warning";
            else if (tempStatus == "Pass" || status == "Pass")
                cumulativeStatus = "Pass";

            return cumulativeStatus;
        }

        /// <summary>
        /// Checks the connection status of the system to the internet
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public static bool IsConnectedToInternet()
        {
            try
            {
                // Resolves a fixed external host name; any failure, including a missing resolver,
                // counts as offline.
                Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Method to remove invalid characters from the original character.
        /// </summary>
        /// <param name="originalString"></param>
        /// <param name="invalidChar"></param>
        /// <returns></returns>
        public static string RemoveInvalidCharactersFromString(string originalString, char[] invalidChar)
        {
            var sbReplaceFilename = new StringBuilder(originalString);
            char[] cArray = originalString.ToCharArray();

            // StringBuilder.Replace removes every occurrence at once, so a repeated character is
            // cleared on its first hit and later hits find nothing; e.g. "a:b:c" with ':' gives
            // "abc".
            for (int cArrayIndex = 0; cArrayIndex < originalString.Length; cArrayIndex++)
            {
                if (CharExistsInArray(cArray[cArrayIndex], invalidChar))
                {
                    sbReplaceFilename.Replace(cArray[cArrayIndex].ToString(), String.Empty);
                }
            }

            return sbReplaceFilename.ToString();
        }

        /// <summary>
        /// Static method to find the string exists in array
        /// </summary>
        /// <param name="stringToSearch"></param>
        /// <param name="sourceArray"></param>
        /// <returns></returns>
        private static bool CharExistsInArray(char stringToSearch, char[] sourceArray)
        {
            // Exact char comparison; a null sourceArray throws ArgumentNullException from
            // Array.Exists.
            Predicate<char> match = targetToMatch => targetToMatch == stringToSearch;
            return (Array.Exists(sourceArray, match));
        }

        /// <summary>
        /// Method will get the file and measurement counts for OPM MF and PM Telemetry RF reports.
        /// </summary>
        /// <param name="testFiles"></param>
        /// <param name="fileTypes"></param>
        /// <param name="measurementTypes"></param>
        public static void GetFileAndMeasurementCounts(List<ITestFile> testFiles,
            out Dictionary<string, double> fileTypes, out Dictionary<string, double> measurementTypes)
        {
            // Both dictionaries exist before the loop, so when an exception is swallowed by the
            // empty catch the caller still gets the counts gathered up to that point.
            fileTypes = new Dictionary<string, double>();
            measurementTypes = new Dictionary<string, double>();
            try
            {
                foreach (var testFile in testFiles)
                {
                    // The window info must be a DockWindowInfo; otherwise the cast throws and
                    // counting stops there.
                    var fileType = (((DockWindowInfo)testFile.FileWindowInfo).Type.Value).ToString();
                    fileType = ConvertMultilingualTypeToEnglish(fileType);

                    // The file type is translated to English first, but a TelemetryType custom
                    // property then replaces it untranslated.
                    if (testFile.CustomProperties != null && testFile.CustomProperties.Contains("TelemetryType"))
                    {
                        fileType = testFile.CustomProperties["TelemetryType"].ToString();
                    }
                    if (fileTypes.ContainsKey(fileType))
                    {
                        fileTypes[fileType]++;
                    }
                    else
                    {
                        fileTypes.Add(fileType, 1);
                    }
                    foreach (var measurement in testFile.Measurements)
                    {
                        var measurementType = (((DockWindowInfo)measurement.MeasurementWindowInfo).Type.Value).ToString();
                        if (measurement.CustomProperties != null && measurement.CustomProperties.Contains("TelemetryType"))
                        {
                            measurementType = measurement.CustomProperties["TelemetryType"].ToString();
                        }
                        // Keeps the text before the first '-' untrimmed, or before the first '('
                        // trimmed; e.g. "Loss (1)" gives "Loss" while "Loss - 1" gives "Loss "
                        // with a trailing space.
                        if (measurementType.Contains("-"))
                        {
                            measurementType = measurementType.Split('-')[0];
                        }

                        else if (measurementType.Contains("("))
                        {
                            measurementType = measurementType.Split('(')[0].Trim();
                        }
                        // Translation runs after the cut, so only shortened text equal to a
                        // resource string is mapped.
                        measurementType = ConvertMultilingualTypeToEnglish(measurementType);
                        if (measurementTypes.ContainsKey(measurementType))
                        {
                            measurementTypes[measurementType]++;
                        }
                        else
                        {
                            measurementTypes.Add(measurementType, 1);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Method will get the measurement counts for toolbox hotlist.
        /// </summary>
        /// <param name="measurements"></param>
        /// <param name="measurementTypes"></param>
        public static void GetMeasurementCounts(List<IMeasurement> measurements,
            out Dictionary<string, double> measurementTypes)
        {
            measurementTypes = new Dictionary<string, double>();
            try
            {
                foreach (var measurement in measurements)
                {
                    // Same counting as the measurement part of GetFileAndMeasurementCounts,
                    // without the TelemetryType override; an exception leaves the partial counts.
                    var measurementType = (((DockWindowInfo)measurement.MeasurementWindowInfo).Type.Value).ToString();

                    if (measurementType.Contains("-"))
                    {
                        measurementType = measurementType.Split('-')[0];
                    }

                    else if (measurementType.Contains("("))
                    {
                        measurementType = measurementType.Split('(')[0].Trim();
                    }
                    measurementType = ConvertMultilingualTypeToEnglish(measurementType);
                    if (measurementTypes.ContainsKey(measurementType))
                    {
                        measurementTypes[measurementType]++;
                    }
                    else
                    {
                        measurementTypes.Add(measurementType, 1);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps localized type names from the resources to fixed English keys so counts share keys
        /// across UI languages; matches are exact and case-sensitive, other text passes through,
        /// and a null type throws.
        /// </summary>
        private static string ConvertMultilingualTypeToEnglish(string type)
        {
            if (type.Equals(Resources.Loss_MF))
                return "Loss MF";
            if (type.Equals(Resources.Power_MF))
                return "Power MF";
            if (type.Equals(Resources.Loss))
                return "Loss";
            if (type.Equals(Resources.MeasurementTypeIOLM_Config))
                return "iOLM Config";
            if (type.Equals(Resources.MeasurementTypePM_Config))
                return "PM Config";
            
            return type;
        }
        #endregion Public Methods
    }
}
