using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Settings;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Contract;
using Ralsanex.Olm;
using Ralsanex.PPM350C.DataStorageReader;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Model;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Umm;
using Ralsanex.FastReporter.ElvoNix.Contracts;
using Ralsanex.FastReporter.ElvoNix.Structures;
using Ralsanex.FastReporter.ElvoNix.Structures.OpticalPowerMeter;
using Ralsanex.Otdr;
using Ralsanex.OtdrMultiAcquisition;
using ReferenceModeType = Ralsanex.FastReporter.ElvoNix.Structures.OpticalPowerMeter.ReferenceModeType;
using ReferenceOutputSourceStructure = Ralsanex.FastReporter.ElvoNix.Structures.OpticalPowerMeter.ReferenceOutputSourceStructure;
using ReferenceStructure = Ralsanex.FastReporter.ElvoNix.Structures.OpticalPowerMeter.ReferenceStructure;
using ThresholdsSettings = Ralsanex.FastReporter.Common.Settings.ThresholdsSettings;
using UnitRole = Ralsanex.Oltsx.UnitRole;
using Unit = Ralsanex.Kernos.Unit;
using LinkElementType = Ralsanex.Olm.LinkElementType;
using LinkElement = Ralsanex.Olm.LinkElement;
using LinkElementCollection = Ralsanex.Olm.LinkElementCollection;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// Helper methods for formatting, saving and validating iOLM and power meter measurements.
    /// </summary>
    internal static class OpmPpmOlmFileProcessing
    {
        /// <summary>
        /// Get the reference of local time
        /// </summary>
        private static TimeZone localZone = TimeZone.CurrentTimeZone;

        /// <summary>
        /// FileName and Window Name cant be retrieved from Session Objects since app is UI independent.
        /// </summary>
        private static IFileWindowServices fileWindowService;

        /// <summary>
        /// contains the symbol to show for - in PowerMeter
        /// </summary>
        public static double NegativeInfinitySymbol = double.NegativeInfinity;

        /// <summary>
        /// contains the symbol to show for + in PowerMeter
        /// </summary>
        public static double PositiveInfinitySymbol = double.PositiveInfinity;

        private static PMFormatter pmFormatter;

        static OpmPpmOlmFileProcessing()
        {
            fileWindowService = ServiceRepository.FilesWindowServices; //Injected
        }

        /// <summary>
        /// Get the string of Time from  UTC.
        /// </summary>
        /// <param name="datetime">DateTime of Utc</param>
        /// <param name="fileType">Type of the File</param>
        /// <param name="window">Window Name</param>
        /// <returns>Time String</returns>
        public static StringBuilder GetTime(DateTime datetime, string fileType, string window)
        {
            var time = new StringBuilder();
            IApplicationSetting applicationSetting = ServiceRepository.ApplicationSetting;

            DateTime localdateTime = datetime.ToLocalTime();
            // The offset shown next to the time is the one in force at that time, e.g. 02:00:00
            // for a summer time in a UTC+1 zone with daylight saving.
            TimeSpan temp = localZone.GetUtcOffset(localdateTime);

            // TimeSpan.ToString gives "hh:mm:ss", with a leading "-" for negative offsets. For
            // example, 05:30:00 or -04:00:00. The GMT suffix relies on this exact layout.
            string value = temp.ToString();

            // Only "iOLM" files are formatted. Any other file type returns an empty builder rather
            // than null.
            if (fileType == "iOLM")
            {
                GetTimeFormatForOpmPpmOlmFile(window, out time, applicationSetting, localdateTime, value);
            }

            return time;
        }

        /// <summary>
        /// Gets the Time Format for Opm PPM Olm File
        /// </summary>
        /// <param name="window">Window Name</param>
        /// <param name="time">Time Output Parameter</param>
        /// <param name="iApplicationSetting">Application Settings</param>
        /// <param name="localdateTime">Local time</param>
        /// <param name="temp">Difference between local time and UTC time</param>
        private static void GetTimeFormatForOpmPpmOlmFile(string window, out StringBuilder time, IApplicationSetting iApplicationSetting, DateTime localdateTime, string temp)
        {
            time = new StringBuilder();
            // A TimeFormat that is neither Local nor Utc leaves the output empty.
            switch (iApplicationSetting.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    GetLocalTimeFormatForOpmPpmOlmOlmFile(window, time, iApplicationSetting, localdateTime, temp);
                    break;

                case TimeFormat.UniversalTime:
                    GetUniversalTimeFormatForOpmPpmOlmOlmFile(window, time, iApplicationSetting, localdateTime);
                    break;
            }
        }

        /// <summary>
        /// Gets the Local Time Format for Opm Ppm Olm Olm File
        /// </summary>
        /// <param name="window">Window Name</param>
        /// <param name="time">Time Output Parameter</param>
        /// <param name="iApplicationSetting">Application Settings</param>
        /// <param name="localdateTime">Local time</param>
        /// <param name="temp">Difference between local time and UTC time</param>
        private static void GetLocalTimeFormatForOpmPpmOlmOlmFile(string window, StringBuilder time, IApplicationSetting iApplicationSetting, DateTime localdateTime, string temp)
        {
            if (iApplicationSetting.ShowTimeDifference)
            {
                // We have to delete the difference in daylight saving between the current moment and the moment of the file if it's not the same bewteen those times
                if (localZone.StandardName != TimeZone.CurrentTimeZone.StandardName)
                {
                    localZone = TimeZone.CurrentTimeZone;
                }

                // Window names outside the three known ones add no time text. The GMT suffix is
                // still appended, so the result starts with " (GMT".
                switch (window)
                {
                    case "FILEWINDOW":
                    case "MEASUREMENTWINDOW":
                        time.Append(localdateTime);
                        break;

                    case "IDENTIFICATIONWINDOW":
                        time.Append(localdateTime.ToShortTimeString());
                        break;
                }

                time.Append(" ");
                time.Append("(");
                time.Append("GMT");
                if (!temp.Contains("-"))
                {
                    time.Append("+");
                    // The first five characters keep hours and minutes, so 05:30:00 becomes
                    // "+05:30". Shorter strings would throw here, but the "hh:mm:ss" form always
                    // has at least eight characters.
                    time.Append(temp.Substring(0, 5));
                }
                else
                {
                    // Negative offsets take six characters so the sign is kept, so -04:00:00
                    // becomes "-04:00". No "+" is added because the sign is already present.
                    time.Append(temp.Substring(0, 6));
                }

                time.Append(")");
            }
            else
            {
                if (window == "FILEWINDOW" || window == "MEASUREMENTWINDOW")
                {
                    time.Append(localdateTime);
                }
                else if (window == "IDENTIFICATIONWINDOW")
                {
                    time.Append(localdateTime.ToShortTimeString());
                }
            }
        }

        /// <summary>
        /// Gets the Universal Time Format for Opm Ppm Olm Olm File
        /// </summary>
        /// <param name="window">Window Name</param>
        /// <param name="time">Time Output Parameter</param>
        /// <param name="iApplicationSetting">Application Settings</param>
        /// <param name="localdateTime">Local time</param>
        private static void GetUniversalTimeFormatForOpmPpmOlmOlmFile(string window, StringBuilder time, IApplicationSetting iApplicationSetting, DateTime localdateTime)
        {
            if (iApplicationSetting.ShowTimeDifference)
            {
                // In UTC mode the suffix is the fixed text "(UTC)" and no offset is computed. An
                // unknown window therefore yields only " (UTC)".
                switch (window)
                {
                    case "FILEWINDOW":
                    case "MEASUREMENTWINDOW":
                        time.Append(localdateTime.ToUniversalTime());
                        break;

                    case "IDENTIFICATIONWINDOW":
                        time.Append(localdateTime.ToUniversalTime().ToShortTimeString());
                        break;
                }

                time.Append(" ");
                time.Append("(");
                time.Append("UTC");
                time.Append(")");
            }
            else
            {
                if (window == "FILEWINDOW" || window == "MEASUREMENTWINDOW")
                {
                    time.Append(localdateTime.ToUniversalTime());
                    return;
                }

                // An unknown window name leaves the builder empty.
                if (window != "IDENTIFICATIONWINDOW") return;

                time.Append(localdateTime.ToUniversalTime().ToShortTimeString());
            }
        }

        /// <summary>
        /// Get the Date String
        /// </summary>
        /// <param name="dateTime">DateTime of Utc</param>
        /// <returns>Date String</returns>
        public static string GetDate(DateTime dateTime)
        {
            return GetdateFormatForDateFile(dateTime);
        }

        /// <summary>
        /// Gets the Date Format for Date File
        /// </summary>
        /// <param name="dateTime">DateTime of Utc</param>
        /// <returns>Date String</returns>
        private static string GetdateFormatForDateFile(DateTime dateTime)
        {
            IApplicationSetting iApplicationSetting = ServiceRepository.ApplicationSetting;
            var date = string.Empty;
            switch (iApplicationSetting.TimeFormat)
            {
                // An unrecognised TimeFormat returns an empty string.
                case TimeFormat.LocalTime:
                    date = GetLocalDateFormatForOpmppmOlmFile(dateTime);
                    break;

                case TimeFormat.UniversalTime:
                    date = GetUniversalDateFormatForOpmppmOlmFile(dateTime);
                    break;
            }

            return date;
        }

        /// <summary>
        /// Gets the Local Date Format for Opmppm Olm File
        /// </summary>
        /// <param name="dateTime">DateTime of Utc</param>
        /// <returns>Date String</returns>
        private static string GetLocalDateFormatForOpmppmOlmFile(DateTime dateTime)
        {
            string date;
            date = dateTime.ToLocalTime().ToShortDateString();
            return date;
        }

        /// <summary>
        /// Gets the Universal Date Format for Opmppm Olm File
        /// </summary>
        /// <param name="dateTime">DateTime of Utc</param>
        /// <returns>Date String</returns>
        private static string GetUniversalDateFormatForOpmppmOlmFile(DateTime dateTime)
        {
            string date;

            DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);

            // The date is converted to local time and back to UTC before the short date is taken.
            // The short date string follows the current culture.
            dateTime = dateTime.ToLocalTime();
            date = dateTime.ToUniversalTime().ToShortDateString();

            return date;
        }

        /// <summary>
        /// Save the iOlm File.
        /// </summary>
        /// <param name="olmData">OlmData</param>
        /// <param name="filefullname">Path of the olm File</param>
        /// <param name="message">Returned error message after the operation</param>
        /// <returns>iOlm file is saved or not</returns>
        internal static FileSaveStatus SaveAs(OlmData olmData, string filefullname, out string message)
        {
            FileSaveStatus fileSaveStatus = FileSaveStatus.Successful;
            message = string.Empty;

            string fileName = Path.GetFileName(filefullname);

            try
            {
                // Every failure is turned into a FileSaveStatus plus a localized message, and no
                // exception reaches the caller. The catch order matters. FileNotFoundException and
                // DirectoryNotFoundException derive from IOException, so they must come before it
                // to get their own status.
                OlmStorage.Save(olmData, filefullname, true);
            }
            catch (FileNotFoundException)
            {
                fileSaveStatus = FileSaveStatus.FileNotFoundException;
                message = string.Format(CultureInfo.InvariantCulture, Properties.Resource.Message_NoFoundFile, fileName);
            }
            catch (DirectoryNotFoundException)
            {
                fileSaveStatus = FileSaveStatus.DirectoryNotFoundException;
                message = string.Format(CultureInfo.InvariantCulture, Properties.Resource.Message_NoFoundDirectoryOrRemovableDisk, fileName);
            }
            catch (IOException)
            {
                // Any other IOException reuses the directory-or-removable-disk message, because
                // the specific cases are caught above.
                fileSaveStatus = FileSaveStatus.IoException;
                message = string.Format(CultureInfo.InvariantCulture, Properties.Resource.Message_NoFoundDirectoryOrRemovableDisk, fileName);
            }
            catch (UnauthorizedAccessException)
            {
                fileSaveStatus = FileSaveStatus.UnauthorizedAccessException;

                // UnauthorizedAccessException is split by cause. If the target file is read-only,
                // the message names the file. If the file exists but is not read-only, a generic
                // access note is added on a new line. If the file is absent, the message names the
                // folder.
                if (File.Exists(filefullname))
                {
                    if ((File.GetAttributes(filefullname) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        message = string.Format(CultureInfo.InvariantCulture, Properties.Resource.Message_ReadOnlyFileWithName, Path.GetFileName(filefullname));
                    }
                    else
                    {
                        string information = Properties.Resource.Message_FailToAccessFileForSave;
                        message = string.Format(CultureInfo.InvariantCulture, Properties.Resource.Message_FailtoSaveFile, Path.GetFileName(filefullname)) + Environment.NewLine + information;
                    }
                }
                else
                {
                    message = string.Format(CultureInfo.InvariantCulture, Properties.Resource.Message_FailToAccessPath, Path.GetDirectoryName(filefullname));
                }
            }
            catch
            {
                fileSaveStatus = FileSaveStatus.Exception;
                message = string.Format(CultureInfo.InvariantCulture, Properties.Resource.Message_FailtoSaveFile, Path.GetFileName(filefullname));
            }

            return fileSaveStatus;
        }

        /// <summary>
        /// Checks if the Element exists or not.
        /// </summary>
        /// <param name="custom">Custom element that needs to validate</param>
        /// <param name="measurement">measurement that needs to validate</param>
        /// <returns>TRUE/FALSE</returns>
        internal static bool CheckIfElementExist(CustomElement custom, IMeasurement measurement)
        {
            bool present = false;
            LinkElementCollection linkElements = null;

            // One-way measurements (AtoB or BtoA) are read as OlmMeasurement. Every other
            // direction is treated as bidirectional. The reader object must match the direction,
            // otherwise the cast yields null and the member access throws.
            if (measurement.TestFile.Direction == MeasurementDirection.AB || measurement.TestFile.Direction == MeasurementDirection.BA)
            {
                linkElements = (measurement.MeasurementReaderObject as OlmMeasurement).LinkElements;
            }
            else
            {
                linkElements = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).LinkElements;
            }

            if (linkElements != null)
            {
                foreach (LinkElement linkElement in linkElements)
                {
                    // An element with no sub-elements is matched on its own name and type. An
                    // element with sub-elements is matched only through them, never by its own
                    // name. A match requires both name and type to be equal.
                    if (linkElement.SubLinkElements.Count <= default(int))
                    {
                        if (linkElement.CustomElementName == custom.Name && linkElement.Type == custom.Type)
                        {
                            present = true;
                            break;
                        }
                    }
                    else
                    {
                        foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                        {
                            if (subLinkElement.CustomElementName == custom.Name && subLinkElement.Type == custom.Type)
                            {
                                present = true;
                                break;
                            }
                        }
                    }

                    // The inner break only leaves the sub-element loop, so this check stops the
                    // outer scan at the first match.
                    if (present)
                    {
                        break;
                    }
                }
            }


            return present;
        }

        /// <summary>
        /// Checks if the Element exists or not.
        /// </summary>
        /// <param name="name">Name of the custom element.</param>
        /// <param name="type">Type of the element.</param>
        /// <returns>True if the element exists else false.</returns>
        internal static bool CheckIfElementExist(string name, LinkElementType type)
        {
            bool present = false;
            // Searches every selected measurement and stops at the first match. Bidirectional or
            // non-OLM readers fail the cast and are skipped.
            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowService.SelectedMeasurements)
            {
                OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;

                if (olmMeasurement != null)
                {
                    foreach (LinkElement linkElement in olmMeasurement.LinkElements)
                    {
                        if (linkElement.SubLinkElements.Count <= default(int))
                        {
                            if (linkElement.CustomElementName == name && linkElement.Type == type)
                            {
                                present = true;
                                break;
                            }
                        }
                        else
                        {
                            foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                            {
                                if (subLinkElement.CustomElementName == name && subLinkElement.Type == type)
                                {
                                    present = true;
                                    break;
                                }
                            }
                        }

                        if (present)
                        {
                            break;
                        }
                    }
                }

                // Leaves the measurement loop once any link element has matched.
                if (present)
                {
                    break;
                }
            }

            return present;
        }

        /// <summary>
        /// This api checks if element name already exist in the collection
        /// </summary>
        /// <param name="collection">Collection of customElements</param>
        /// <param name="customelement">Custom Element name that needs to validate</param>
        /// <returns> True or False</returns>
        internal static bool CheckCustomElementNameAlreadyExist(CustomElementCollection collection, CustomElement customelement)
        {
            bool isAlreadyExist = false;

            // Matching is on name alone, case-sensitive and ordinal; type is ignored. An empty
            // collection returns false.
            foreach (CustomElement element in collection)
            {
                if (element.Name == customelement.Name)
                {
                    isAlreadyExist = true;
                    break;
                }
            }

            return isAlreadyExist;
        }

        /// <summary>
        /// return the PowerMeter object or create them and return based on the unit
        /// </summary>
        /// <returns> PMFormatter</returns>
        public static PMFormatter GetPmFormatter()
        {
            // The formatter is created once and cached, so the dBm unit and the infinity symbols
            // are set only on first use. The casts assume Loss and Power are CultureInfo
            // instances. The symbols are changed in place, so -∞ and +∞ readings show the LowPower
            // and HighPower texts.
            if (pmFormatter == null)
            {
                pmFormatter = PMFormatter.CurrentFormatter;
                pmFormatter.PowerUnit = Unit.dBm;

                CultureInfo lossFormat = (CultureInfo)pmFormatter.Loss;
                lossFormat.NumberFormat.NegativeInfinitySymbol = Properties.Resource.LowPower;
                lossFormat.NumberFormat.PositiveInfinitySymbol = Properties.Resource.HighPower;
                CultureInfo powerFormat = (CultureInfo)pmFormatter.Power;
                powerFormat.NumberFormat.NegativeInfinitySymbol = Properties.Resource.LowPower;
                powerFormat.NumberFormat.PositiveInfinitySymbol = Properties.Resource.HighPower;
            }

            return pmFormatter;
        }

        /// <summary>
        /// Fill MatchId
        /// </summary>
        /// <param name="dt">Data Table</param>
        /// <param name="measure">IMeasurement</param>
        /// <param name="dr">Data Row</param>
        /// <param name="reportDataSet">Data Set</param>
        internal static void FillMatchId(DataTable dt, IMeasurement measure, DataRow dr, DataSet reportDataSet)
        {
            if (dt.Columns.Contains("MatchID"))
            {
                // The lookup key is the file name with escape characters replaced, followed by the
                // measurement id in angle brackets. This is the same form FillUniqueId writes. If
                // no row matches, MatchID is left unchanged. If several rows match, the first one
                // is used.
                var rows = reportDataSet.Tables["MatchedFilesDetails"]
                   .Select("UniqueID='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "<" + measure.MeasurementWindowInfo.MeasurementId.Value + ">'");
                if (rows.Length > 0)
                {
                    dr["MatchID"] = rows[0]["MatchID"];
                }
            }
        }

        /// <summary>
        /// FillUniqueId
        /// </summary>
        /// <param name="dt">Data Table</param>
        /// <param name="measure">IMeasurement</param>
        /// <param name="dr">Data Row</param>
        internal static void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            // Tables without a UniqueID column are left untouched.
            if (dt.Columns.Contains("UniqueID"))
            {
                // Builds the key "FileName<MeasurementId>" used by FillMatchId. The file name is
                // stored raw; escaping happens only when the key is used in a Select filter.
                string uniqueId = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
                dr["UniqueID"] = uniqueId;
            }
        }

        /// <summary>
        /// Function to check if it is Multi Mode measurement
        /// </summary>
        /// <param name="olmMeasure">Igiven olm measurement</param>
        /// <returns>returns if olmMeasurement is Multimode</returns>
        internal static bool IsMultiModeMeasurement(IMeasure olmMeasure)
        {
            bool isMultimode = false;
            // Non-OLM or null measures count as single mode. A measurement is multimode if any
            // OTDR parameter set reports its first physical fiber as multimode. Each set is
            // assumed to have at least one fiber characteristic.
            if (olmMeasure != null && olmMeasure is OlmMeasurement)
            {
                var olmMeasurement = olmMeasure as OlmMeasurement;
                if (olmMeasurement.OtdrParameters.Count > 0)
                {
                    foreach (var otdrParameters in olmMeasurement.OtdrParameters)
                    {
                        if (otdrParameters.PhysicalFiberCharacteristics[0].IsMultiMode)
                        {
                            isMultimode = true;
                            break;
                        }
                    }
                }
            }

            return isMultimode;
        }

        /// <summary>
        /// Utility function to draw the rectangular box with color
        /// </summary>
        /// <param name="e">Owner draw event</param>
        /// <param name="rect">Rectangle</param>
        /// <param name="point">Coordinate that exits in the rectangle.</param>
        /// <param name="sType">Color of the Box.</param>
        /// <param name="isSelected">Flag indicates if the Flexgrid Colum is selected.</param>
        /// <param name="font">Font</param>
        internal static void DrawCell(C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e, ref Rectangle rect, ref Point point, string sType, bool isSelected, Font font)
        {
            SizeF sf = e.Graphics.MeasureString(e.Text, font);
            // The horizontal slack left after the text width, minus a 5-pixel margin. Half of it
            // is added to X to roughly centre the text.
            int xMin = rect.Width - (int)sf.Width - 5;
            Color foreColor = Color.Empty;

            using (SolidBrush backBrush = GetBackColor(sType, ref foreColor, isSelected))
            {
                // Status strings with no colour mapping leave foreColor empty. In that case
                // nothing is drawn over the cell.
                if (foreColor != Color.Empty)
                {
                    // Width and height are shrunk by one pixel so the fill stays inside the cell
                    // border.
                    e.Graphics.FillRectangle(backBrush, point.X, point.Y, rect.Width - 1, rect.Height - 1);
                    using (var foreBrush = new SolidBrush(foreColor))
                    {
                        e.Graphics.DrawString(e.Text, font, foreBrush, new Point(point.X + (xMin / 2), point.Y + 1));
                    }
                }
            }
        }

        /// <summary>
        /// Function to get the backcolor and forecolor on the basis of string
        /// </summary>
        /// <param name="sType">Color as string to get the solidbrush color and forecolor</param>
        /// <param name="foreColor">Parameter receiving the forecolor</param>
        /// <param name="isSelected">Flag indicates if the Flex Column is selected</param>
        /// <returns>Solid Brush</returns>
        private static SolidBrush GetBackColor(string sType, ref Color foreColor, bool isSelected)
        {
            // A selected column gets lightened colours so the selection stays visible. Fail text
            // stays white in both states. Undetermined text turns black on the lighter grey.
            SolidBrush sb = null;
            if (isSelected)
            {
                switch (sType)
                {
                    case "Fail":
                        sb = new SolidBrush(ControlPaint.LightLight(Color.Red));
                        foreColor = Color.White;
                        break;
                    case "Pass":
                        sb = new SolidBrush(ControlPaint.LightLight(Color.ForestGreen));
                        foreColor = Color.Black;
                        break;
                    case "Warning":
                        sb = new SolidBrush(ControlPaint.LightLight(Color.Yellow));
                        foreColor = Color.Black;
                        break;
                    case "Undetermined":
                        sb = new SolidBrush(ControlPaint.LightLight(Color.Gray));
                        foreColor = Color.Black;
                        break;
                }
            }
            else
            {
                switch (sType)
                {
                    case "Fail":
                        sb = new SolidBrush(Color.Red);
                        foreColor = Color.White;
                        break;
                    case "Pass":
                        sb = new SolidBrush(ControlPaint.LightLight(Color.Green));
                        foreColor = Color.Black;
                        break;
                    case "Warning":
                        sb = new SolidBrush(Color.Yellow);
                        foreColor = Color.Black;
                        break;
                    case "Undetermined":
                        sb = new SolidBrush(Color.Gray);
                        foreColor = Color.White;
                        break;
                }
            }

            return sb ?? new SolidBrush(Color.Empty);
        }

        /// <summary>
        /// Returns the verdict of pm measurement
        /// </summary>
        /// <param name="status">measure Status</param>
        /// <returns>verdict</returns>
        public static Verdict GetVerdict(MeasureStatus status)
        {
            // Warning and Undetermined both map to NotApplicable, so only clear Pass or Fail
            // statuses produce a verdict.
            switch (status)
            {
                case MeasureStatus.Fail:
                    return Verdict.Fail;

                case MeasureStatus.Pass:
                    return Verdict.Pass;

                case MeasureStatus.Unknown:
                case MeasureStatus.Warning:
                    return Verdict.Undetermined;

                default:
                    return Verdict.Undetermined;
            }
        }

        /// <summary>
        /// Gets the verdict for each pm measurement, based upon OPM threshold settings.
        /// </summary>
        /// <param name="pmMeasure">PMMeasure</param>
        /// <param name="pmMeasureData">PMMeasureData</param>
        /// <returns>Verdict</returns>
        internal static Verdict GetVerdict(PMMeasure pmMeasure, PMMeasureData pmMeasureData)
        {
            // Manual measurements are validated through the OLTS validator. Other measurements are
            // checked against their own power-meter thresholds.
            var oltsxm = pmMeasure as ManualMeasurement;
            if (oltsxm != null)
            {

                    // Only power-meter rows for the same wavelength as this data point are taken
                    // from fiber 1.
                    var manualVerdict =
                        OltsValidator.CurrentValidator.ValidateMeasure(pmMeasure, true)
                            .Fiber1Results.Rows.Where(row => row.Wavelength.Value == pmMeasureData.Wavelength && row.Group == RowGroup.ManualPower)
                            .ToList();
                    Verdict verdict = Verdict.Undetermined;
                    // Fail takes priority: once a row fails, later passes do not change the
                    // verdict. If no row passes or fails, the verdict stays NotApplicable.
                    foreach (FiberResultRow fiberResult in manualVerdict)
                    {
                        if (fiberResult.PassFail == PassFail.Fail)
                        {
                            verdict = Verdict.Fail;
                        }
                        else if (verdict != Verdict.Fail)
                        {
                            if (fiberResult.PassFail == PassFail.Pass)
                            {
                                verdict = Verdict.Pass;
                            }
                        }
                    }
                return verdict;
            }
            else
            {
                // Without thresholds no verdict can be given.
                if (pmMeasure.Thresholds == null)
                {
                    return Verdict.Undetermined;
                }


                PMThresholdsValidator pmThresholdsValidator = new PMThresholdsValidator(
                   pmMeasure.Thresholds.Elements, pmMeasureData.Wavelength, pmMeasure.DetectorType);

                // Power is checked against both the minimum and maximum limits.
                Verdict maxPowerVerdict =
                    OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdsValidator.ValidateMaximumPower(pmMeasureData.Power));
                Verdict minPowerVerdict =
                    OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdsValidator.ValidateMinimumPower(pmMeasureData.Power));

                // The combined verdict uses the worst result: Fail, then Warning, then Pass. For
                // example, a minimum-power Pass with a maximum-power Warning gives Warning.
                if (minPowerVerdict == Verdict.Fail || maxPowerVerdict == Verdict.Fail)
                {
                    return Verdict.Fail;
                }

                if (minPowerVerdict == Verdict.Warning || maxPowerVerdict == Verdict.Warning)
                {
                    return Verdict.Warning;
                }

                if (minPowerVerdict == Verdict.Pass || maxPowerVerdict == Verdict.Pass)
                {
                    return Verdict.Pass;
                }

                // Reached when neither check gives Pass, Warning or Fail.
                return Verdict.Undetermined;
            }
        }
    }
}
