/*
 * Builds the identification rows of an Excel report from the selected OTDR, bidirectional and AXS
 * measurements, and formats marker values for report cells. FillIdentification creates one row per
 * accepted measurement. It resolves each mapped column from a "dataset.group.field" path into the
 * measurement's data, or from a special rule for unit models, calibration and test dates,
 * pass/fail status and identifiers. Under the ACME custom template it also pairs short-shot files
 * by match ID and wavelength. Match IDs come from the MatchedFilesDetails table of reportDataSet,
 * and isInsertRow decides whether a value overwrites a cell or is appended to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.ReportData;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.AXS;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Translation;
using Ralsanex.FastReporter.OtdrPlug.UserControls;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Ws;
using Ralsanex.Otdr;

using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    internal partial class ExcelReports
    {
        /// <summary>
        /// Returns the wavelength text with " nm", followed by the fiber core size in parentheses
        /// unless that size is "9 µm". For example, 1310 with "50 µm" gives "1310 nm (50 µm)", and
        /// 1310 with "9 µm" gives "1310 nm". The explicit cast to IExtendedMeasurement throws for
        /// measurements that don't implement it.
        /// </summary>
        private static string GetWavelengthWithFiberCoreSize(IMeasurement measurement)
        {
            // A bidirectional measurement takes its fiber size from the A-to-B trace. Any other
            // measurement uses its reader object as a Trace, which is null when the object is not
            // a Trace.
            var fiberSize = MeasurementSummaryInformation.GetFiberSizeValue(measurement is BidirectionalMeasurement ? ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB : measurement.MeasurementReaderObject as Trace);
            IExtendedMeasurement extendedMeasurement = (IExtendedMeasurement)measurement;
            string realWavelength = extendedMeasurement.RealWavelength;
            // RealWavelength wins when it is set. Otherwise the numeric MeasurementWavelength is
            // used.
            string text = ((realWavelength != null) ? realWavelength : extendedMeasurement.MeasurementWavelength.ToString()) + " nm";
            if (fiberSize != "9 µm")
            {
                return $"{text} ({fiberSize})";
            }
            return text;
        }

        /// <summary>
        /// Writes one marker column into the row, with dataMapping as the [dataset, group, field]
        /// path. Position columns copy the display text. Marker and DeltaBALoss columns format a
        /// RangeField default value. All other columns parse the first word of the field value and
        /// format it with the precision for their column family.
        /// </summary>
        private void UpdateMarkersDataRow(string columnName, string[] dataMapping, IMeasurement measurement, DataRow dr)
        {
            // This test runs first, so a column whose name contains both "Position" and "Marker"
            // is handled here as a plain display value.
            if (columnName.Contains("Position"))
            {
                // Only the dataset and the group are checked for null. A missing field still fails
                // on the indexer.
                if (measurement.MeasurementData[dataMapping[0]] != null && measurement.MeasurementData[dataMapping[0]].GroupsList[dataMapping[1]] != null)
                {
                    dr[columnName] = measurement.MeasurementData[dataMapping[0]].GroupsList[dataMapping[1]].Fields[dataMapping[2]].DisplayValue;
                }
                return;
            }
            if (columnName.Contains("Marker") || columnName.Equals("DeltaBALoss") || columnName.Equals("DeltaBALossAtoB") || columnName.Equals("DeltaBALossBtoA"))
            {
                if (measurement.MeasurementData[dataMapping[0]] != null && measurement.MeasurementData[dataMapping[0]].GroupsList[dataMapping[1]] != null)
                {
                    // The precision is appended to "F". With LossPrecisionValue 3 the format is
                    // "F3", so 0.12345 becomes "0.123". The cast throws if the field is not a
                    // RangeField.
                    dr[columnName] = ((RangeField)measurement.MeasurementData[dataMapping[0]].GroupsList[dataMapping[1]].Fields[dataMapping[2]]).DefaultValue.ToString("F" + otdrProperties.LossPrecisionValue);
                }
                return;
            }

            // When the dataset is missing, the null-conditional gives a null group and the cell is
            // left untouched.
            var group = measurement.MeasurementData[dataMapping[0]]?.GroupsList[dataMapping[1]];
            if(group == null)
                return;

            string text = ((object)group.Fields[dataMapping[2]].Value).ToString();
            // The "*****" placeholder means there is no value, so it is copied as is instead of
            // being parsed.
            if (text != "*****")
            {
                // Splitting on spaces drops the unit, so "-45.2 dB" leaves "-45.2" in array[0].
                string[] array = text.Split(new char[1]
                {
                    ' '
                });

                var columnValue =
                    Convert.ToDouble(
                        array[0].Contains("<") ? array[0].Replace("<", "") : array[0].Contains(">") ? array[0].Replace(">", "") : array[0]);
                switch (columnName)
                {
                // Reflectance columns use the reflectance precision. NaN becomes the placeholder.
                case "ThreePointsReflectance":
                case "ThreePointsReflectanceAtoB":
                case "ThreePointsReflectanceBtoA":
                case "ThreePointsMaxReflectance":
                case "ThreePointsMaxReflectanceAtoB":
                case "ThreePointsMaxReflectanceBtoA":
                    if (double.IsNaN(columnValue))
                    {
                        dr[columnName] = "*****";
                        break;
                    }

                    dr[columnName] = columnValue.ToString("F" + otdrProperties.ReflectancePrecisionValue);
                    break;

                // Event and section loss columns share the loss precision with the marker branch
                // above.
                case "FourPointsEventLoss":
                case "FourPointsEventLossAtoB":
                case "FourPointsEventLossBtoA":
                case "ABLSALoss":
                case "ABLSALossAtoB":
                case "ABLSALossBtoA":
                    if (double.IsNaN(columnValue))
                    {
                        dr[columnName] = "*****";
                        break;
                    }

                    dr[columnName] = columnValue.ToString("F" + otdrProperties.LossPrecisionValue);
                    break;

                // Attenuation columns are formatted with the attenuation precision.
                case "TwoPointsSectionAttenuation":
                case "TwoPointsSectionAttenuationAtoB":
                case "TwoPointsSectionAttenuationBtoA":
                case "ABLSAAttenuation":
                case "ABLSAAttenuationAtoB":
                case "ABLSAAttenuationBtoA":
                    if (double.IsNaN(columnValue))
                    {
                        dr[columnName] = "*****";
                        break;
                    }

                    dr[columnName] = columnValue.ToString("F" + otdrProperties.AttenuationPrecisionValue);
                    break;

                case "ABORL":
                case "ABORLAtoB":
                case "ABORLBtoA":
                    // For ORL a value of exactly 0.0 is also shown as the placeholder, not only
                    // NaN.
                    if (double.IsNaN(columnValue) || columnValue == 0.0)
                    {
                        dr[columnName] = "*****";
                        break;
                    }

                    dr[columnName] = columnValue.ToString("F" + otdrProperties.OrlPrecisionValue);
                    break;

                // Unlisted columns get the raw first word, not the parsed number, so a "<" or ">"
                // prefix stays in the cell.
                default:
                    dr[columnName] = array[0];
                    break;
                }
            }
            else
            {
                dr[columnName] = text;
            }
        }

        /// <summary>
        /// Writes a key in the form "FileName&lt;MeasurementId&gt;", for example
        /// "trace.sor&lt;3&gt;". The ACME branch of FillIdentification searches MatchedFilesDetails
        /// by UniqueID values built in this same form, as does FillMatchIdForAxs. Tables without
        /// the column are skipped.
        /// </summary>
        private static void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (!(dt.Columns.Contains("UniqueID")))
            {
                return;
            }

            string uniqueIdField = $"{measure.TestFile.FileName}<{measure.MeasurementWindowInfo.MeasurementId.Value}>";
            dr["UniqueID"] = uniqueIdField;
        }

        /// <summary>
        /// An "OTDR" measurement keeps its type. Any other type is reported as "OTDR" when the
        /// direction is Bidir or AB_BA, and keeps its own type for every other direction.
        /// </summary>
        private static void FillMeasurementType(DataTable dt, IMeasurement measure, DataRow dr, MeasurementDirection direction)
        {
            if (!(dt.Columns.Contains("MeasurementType")))
            {
                return;
            }

            if (measure.MeasurementType == "OTDR")
                dr["MeasurementType"] = measure.MeasurementType;
            else
            {
                if (direction == MeasurementDirection.Bidir || direction == MeasurementDirection.AB_BA)
                    dr["MeasurementType"] = "OTDR";
                else
                    dr["MeasurementType"] = measure.MeasurementType;
            }
        }

        /// <summary>
        /// Looks up the match ID by the "FileName&lt;MeasurementId&gt;" key, and the first matching
        /// row wins. Only the file name passes through ReplaceEscapeChars before it goes into the
        /// filter expression.
        /// </summary>
        private void FillMatchIdForAxs(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (!(dt.Columns.Contains("MatchID")))
            {
                return;
            }

            DataRow[] rows = reportDataSet.Tables["MatchedFilesDetails"].
                    Select("UniqueID='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "<" + measure.MeasurementWindowInfo.MeasurementId.Value + ">'");
            if (rows.Length > 0)
            {
                dr["MatchID"] = rows[0]["MatchID"];
            }
        }

        /// <summary>
        /// Looks up the match ID by file name and wavelength. An AXS measurement gets an empty
        /// wavelength from GetWavelength, so it matches only rows whose Wavelength is empty. When
        /// no row matches, MatchID is left unset.
        /// </summary>
        private void FillMatchId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (!(dt.Columns.Contains("MatchID")))
            {
                return;
            }

            string wavelength = GetWavelength(measure);
            DataRow[] rows = reportDataSet.Tables["MatchedFilesDetails"].Select("FullFileName='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "' and Wavelength='" + wavelength + "'");
            if (rows.Length > 0)
            {
                dr["MatchID"] = rows[0]["MatchID"];
            }
        }

        /// <summary>
        /// Returns an empty string for AXS measurements. For the others it returns the numeric
        /// wavelength as text, for example "1550".
        /// </summary>
        private static string GetWavelength(IMeasurement measure)
        {
            string wavelength = string.Empty;
            if (!(measure is AxsMeasurement))
            {
                wavelength = Convert.ToString(((IExtendedMeasurement)measure).MeasurementWavelength);
            }

            return wavelength;
        }

        /// <summary>
        /// Adds one row per selected measurement that is OTDR, bidirectional or AXS, and skips all
        /// other types. For each fieldMapping entry the key names the column and the value holds
        /// the data path. An empty value marks a computed column. With isInsertRow true a value
        /// replaces the cell. Otherwise AppendContentToColumn merges it with what the cell already
        /// holds.
        /// </summary>
        private void FillIdentification(Dictionary<string, string> fieldMapping, DataTable dt, bool isInsertRow = false)
        {
            // Maps a match ID to the short-shot OTDR measurements already written to
            // GoogleFileNameAtoB during this call. The map starts empty on every call.
            Dictionary<string, List<IMeasurement>> currentMatchId = new Dictionary<string, List<IMeasurement>>();
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                if (measurement is OtdrMeasurement || measurement is BidirectionalMeasurement || measurement is AxsMeasurement)
                {
                    DataRow dr = dt.NewRow();
                    foreach (KeyValuePair<string, string> fieldMappingValues in fieldMapping)
                    {
                        // Any exception for one column, such as a missing key, a failed cast or an
                        // unparsable date, is swallowed by the empty catch below. That cell stays
                        // unfilled and the loop goes on to the next column.
                        try
                        {
                            // Direction is handled even when its mapping value is empty. An empty
                            // direction name leaves the cell untouched.
                            if (fieldMappingValues.Key == "Direction")
                            {
                                string directionName = GetDirectionString(Common.Utilities.GetDirectionString(measurement.Direction));
                                if (!string.IsNullOrEmpty(directionName))
                                {
                                    if (isInsertRow)
                                    {
                                        dr[fieldMappingValues.Key] = directionName;
                                    }
                                    else
                                    {
                                        dr[fieldMappingValues.Key] = AppendContentToColumn(directionName, dr[fieldMappingValues.Key]);
                                    }
                                }
                            }
                            else if (!string.IsNullOrEmpty(fieldMappingValues.Value))
                            {

                                // These keys have fixed sources. Their continue moves to the next
                                // mapping entry and skips the template lookup below. Unmatched
                                // keys fall through to that lookup.
                                switch (fieldMappingValues.Key)
                                {
                                    case "LocationAUnitModel":
                                        // Null-conditionals guard the dataset and the group but
                                        // not the "Unit model" field itself. A missing field
                                        // throws, and the catch absorbs it.
                                        dr[fieldMappingValues.Key] = measurement.MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationA]?.Fields["Unit model"].Value;
                                        continue;
                                    case "LocationBUnitModel":
                                        dr[fieldMappingValues.Key] = measurement.MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationB]?.Fields["Unit model"].Value;
                                        continue;
                                    case "LocationAUnitSerialNumber":
                                        dr[fieldMappingValues.Key] = measurement
                                            .MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationA]?.Fields["Unit Serial Number"].Value;
                                        continue;
                                    case "LocationBUnitSerialNumber":
                                        dr[fieldMappingValues.Key] = measurement
                                            .MeasurementData[Resources.Identification]?.GroupsList[Resources.LocationB]?.Fields["Unit Serial Number"].Value;
                                        continue;
                                    case "LocationACalibrationDate":
                                        // Location A reads the A-to-B calibration date, and
                                        // location B below reads the B-to-A one.
                                        dr[fieldMappingValues.Key] = OtdrBaseFileProcessing.GetCalibrationDateString(measurement, MeasurementDirection.AB);
                                        continue;
                                    case "LocationBCalibrationDate":
                                        dr[fieldMappingValues.Key] = OtdrBaseFileProcessing.GetCalibrationDateString(measurement, MeasurementDirection.BA);
                                        continue;
                                    // The full test date is written first, then replaced with its
                                    // date-only form.
                                    case "TestDate":
                                        dr[fieldMappingValues.Key] = measurement.MeasurementData[Resources.Identification]
                                            .GroupsList[Resources.GeneralIdentification].Fields["Test date"]
                                            .DisplayValue;
                                        GetTestDateWithoutTime(dr, fieldMappingValues);
                                        continue;
                                    case "TestDateAtoB":
                                        dr[fieldMappingValues.Key] = measurement.MeasurementData["Trace A To B Identification"].GroupsList[Resources.GeneralIdentification].Fields["Test date"].DisplayValue;
                                        GetTestDateWithoutTime(dr, fieldMappingValues);
                                        continue;
                                    case "TestDateBtoA":
                                        dr[fieldMappingValues.Key] = measurement.MeasurementData["Trace B To A Identification"].GroupsList[Resources.GeneralIdentification].Fields["Test date"].DisplayValue;
                                        GetTestDateWithoutTime(dr, fieldMappingValues);
                                        continue;
                                }

                                // Under the ACME template the match ID comes from
                                // MatchedFilesDetails by UniqueID and stays empty when no row
                                // matches. A file counts as short-shot when its name, in lower
                                // case, contains "short_shot" or "s_s". For example,
                                // "Fiber_S_S_1550.sor" qualifies.
                                if (ServiceRepository.ReportConfigurations.CustomTemplate.Equals(CustomTemplate.ACME))
                                {
                                    string uniqueIdField =
                                        $"{measurement.TestFile.FileName}<{measurement.MeasurementWindowInfo.MeasurementId.Value}>";
                                    DataRow[] rows = reportDataSet.Tables["MatchedFilesDetails"]
                                        .Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueIdField) + "'");
                                    string matchId = string.Empty;
                                    if (rows.Length > 0)
                                    {
                                        matchId = rows[0]["MatchID"].ToString();
                                    }
                                    // The cast to DockWindowInfo throws for other window info
                                    // types, which skips the column through the catch.
                                    string fileName = Path.GetFileName(((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value.ToString());
                                    bool isShortShotFile = fileName.ToLower().Contains("Short_Shot".ToLower())
                                                           || fileName.ToLower().Contains("S_S".ToLower());
                                    switch (fieldMappingValues.Key)
                                    {
                                        // The first short-shot OTDR measurement for a given match
                                        // ID and wavelength fills the A-to-B file name and is
                                        // recorded in currentMatchId. Later ones with the same
                                        // match ID and wavelength skip this column.
                                        case "GoogleFileNameAtoB":
                                            {
                                                if (!MatchPresent(currentMatchId, matchId, measurement) && measurement is OtdrMeasurement && isShortShotFile)
                                                {
                                                    if (currentMatchId.ContainsKey(matchId))
                                                    {
                                                        currentMatchId[matchId].Add(((IMeasurement)measurement));
                                                    }
                                                    else
                                                    {
                                                        currentMatchId.Add(matchId,
                                                            new List<IMeasurement>() {(IMeasurement)measurement});
                                                    }
                                                    string[] identificationValues =
                                                        fieldMappingValues.Value.Split(".".ToCharArray());
                                                    string fileNameAtoB =
                                                        ((IMeasurement) measurement).MeasurementData[
                                                            identificationValues[0]]
                                                        .GroupsList[identificationValues[1]]
                                                        .Fields[identificationValues[2]].DisplayValue;
                                                    FillIdentificationDetails(isInsertRow, dr, fieldMappingValues,
                                                        fileNameAtoB);
                                                    // Writing the plain value after
                                                    // FillIdentificationDetails leaves only this file
                                                    // name in the cell, even in append mode.
                                                    dr["GoogleFileNameAtoB"] = fileNameAtoB;
                                                    break;
                                                }

                                                break;
                                            }
                                        case "GoogleFileNameBtoA":
                                            {
                                                // Fills the B-to-A name only when a measurement with
                                                // this match ID and wavelength is already recorded
                                                // and comes from another file. For example, file X
                                                // reaches the loop first and takes A-to-B under
                                                // match "M1" at 1550 nm. Then file Y at 1550 nm
                                                // skips A-to-B and takes B-to-A. X fails here
                                                // because its own file is in the list.
                                                if (MatchPresent(currentMatchId, matchId, measurement) && measurement is OtdrMeasurement &&
                                                    isShortShotFile)
                                                {
                                                    if (!IsFilePresent(currentMatchId, matchId, measurement))
                                                    {
                                                        string[] identificationValues =
                                                            fieldMappingValues.Value.Split(".".ToCharArray());
                                                        string fileNameBtoA =
                                                            ((IMeasurement) measurement).MeasurementData[
                                                                identificationValues[0]]
                                                            .GroupsList[identificationValues[1]]
                                                            .Fields[identificationValues[2]].DisplayValue;
                                                        FillIdentificationDetails(isInsertRow, dr, fieldMappingValues,
                                                            fileNameBtoA);
                                                        dr["GoogleFileNameBtoA"] = fileNameBtoA;
                                                        break;
                                                    }

                                                    break;
                                                }

                                                break;
                                            }
                                        // A bidirectional measurement ends with the plain file
                                        // name in the cell. Other measurements only go through
                                        // FillIdentificationDetails, so in append mode their name
                                        // is merged.
                                        case "GoogleFileName":
                                            {
                                                if (measurement is BidirectionalMeasurement)
                                                {
                                                    string[] identificationValues =
                                                        fieldMappingValues.Value.Split(".".ToCharArray());
                                                    string fileName1 =
                                                        ((IMeasurement) measurement).MeasurementData[
                                                            identificationValues[0]]
                                                        .GroupsList[identificationValues[1]]
                                                        .Fields[identificationValues[2]].DisplayValue;
                                                    FillIdentificationDetails(isInsertRow, dr, fieldMappingValues,
                                                        fileName1);
                                                    dr["GoogleFileName"] = fileName1;
                                                    break;
                                                }

                                                string[] identificationValues1 =
                                                    fieldMappingValues.Value.Split(".".ToCharArray());
                                                string fileName2 =
                                                    ((IMeasurement) measurement).MeasurementData[
                                                        identificationValues1[0]]
                                                    .GroupsList[identificationValues1[1]]
                                                    .Fields[identificationValues1[2]].DisplayValue;
                                                FillIdentificationDetails(isInsertRow, dr, fieldMappingValues,
                                                    fileName2);
                                                break;
                                            }
                                        // Any other key reads the "dataset.group.field" path from
                                        // the mapping value. The split assumes at least three
                                        // parts and throws otherwise.
                                        default:
                                            {
                                                string[] identificationValues =
                                                    fieldMappingValues.Value.Split(".".ToCharArray());
                                                string identificationValue =
                                                    measurement.MeasurementData[identificationValues[0]]
                                                    .GroupsList[identificationValues[1]]
                                                    .Fields[identificationValues[2]].DisplayValue;
                                                FillIdentificationDetails(isInsertRow, dr, fieldMappingValues,
                                                    identificationValue);
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    // Outside ACME a missing field yields null through ?., and the
                                    // value falls back to a caption search in
                                    // GetValuesForCustomIdentifiers.
                                    string[] identificationValues = fieldMappingValues.Value.Split(".".ToCharArray());
                                    string identificationValue = ((IMeasurement)measurement).MeasurementData[identificationValues[0]]
                                        .GroupsList[identificationValues[1]].Fields[identificationValues[2]]?.DisplayValue ?? GetValuesForCustomIdentifiers(identificationValues, measurement);

                                    FillIdentificationDetails(isInsertRow, dr, fieldMappingValues, identificationValue);
                                }
                            }
                            else
                            {
                                // Computed columns. NumberOfFiber is the count of all selected
                                // measurements, including those skipped by the type filter. Both
                                // spellings of the identifiers key read the same "Identifiers"
                                // field.
                                switch (fieldMappingValues.Key)
                                {
                                    case "NumberOfFiber":
                                        dr[fieldMappingValues.Key] = selectedMeasurements.Count;
                                        break;
                                    case "MeasurementPassFailStatus":
                                        dr[fieldMappingValues.Key] = measurement.Status.ToString();
                                        break;
                                    case "Indentifiers":
                                    case "Identifiers":
                                        dr[fieldMappingValues.Key] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                                        break;
                                }
                            }
                        }
                        catch { }
                    }

                    // These run after all mapped columns, outside the per-column try. Each one
                    // checks its column first.
                    FillMatchId(dt, measurement, dr);
                    FillUniqueId(dt, measurement, dr);

                    // Written with no column check, so the table needs a MeasurementType column,
                    // because indexing a DataRow by a missing column name throws.
                    dr["MeasurementType"] = measurement.MeasurementType;
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Resolves four known field names by caption when the path lookup found no field. It
        /// searches the group strings[1] of the first dataset, not of strings[0], and accepts the
        /// localized caption or the English caption in any case. Any other field name, or no
        /// matching caption, returns an empty string.
        /// </summary>
        private static string GetValuesForCustomIdentifiers(string[] strings, IMeasurement measurement)
        {
            string identificationValue = string.Empty;
            switch (strings[2])
            {
                case "CableID":
                    var idFieldCableID = measurement.MeasurementData[0].GroupsList[strings[1]].Fields.FirstOrDefault(x =>
                        x.Caption == Resources.CABLE_ID ||
                        x.Caption.ToLower().Equals("Cable ID".ToLower()));
                    if (idFieldCableID != null)
                    {
                        identificationValue = idFieldCableID.DisplayValue;
                    }
                    break;

                case "FiberID":
                    var idFieldFiberId = measurement.MeasurementData[0].GroupsList[strings[1]].Fields.FirstOrDefault(x =>
                        x.Caption == Resources.FiberId ||
                        x.Caption.ToLower() == "Fiber ID".ToLower());
                    if (idFieldFiberId != null)
                    {
                        identificationValue = idFieldFiberId.DisplayValue;
                    }
                    break;

                case "LocationA":
                    var idFieldLocationA = measurement.MeasurementData[0].GroupsList[strings[1]].Fields.FirstOrDefault(x =>
                        x.Caption == Resources.LocationA ||
                        x.Caption.ToLower().Equals("Location A".ToLower()));
                    if (idFieldLocationA != null)
                    {
                        identificationValue = idFieldLocationA.DisplayValue;
                    }
                    break;

                case "LocationB":
                    var idFieldLocationB = measurement.MeasurementData[0].GroupsList[strings[1]].Fields.FirstOrDefault(x =>
                        x.Caption == Resources.LocationB ||
                        x.Caption.ToLower().Equals("Location B".ToLower()));
                    if (idFieldLocationB != null)
                    {
                        identificationValue = idFieldLocationB.DisplayValue;
                    }
                    break;
            }
            
            return identificationValue;
        }

        /// <summary>
        /// Tells whether this exact file, at the same wavelength, is already recorded under the
        /// match ID. The indexer needs the key to exist, so it is called only after MatchPresent
        /// returns true. The list holds only OtdrMeasurement items, because FillIdentification adds
        /// only those, so the "as" casts give non-null objects.
        /// </summary>
        private static bool IsFilePresent(Dictionary<string, List<IMeasurement>> currentMatchId, string matchId, IMeasurement measurement) =>
            currentMatchId[matchId].Any(item => item.TestFile.FileName == measurement.TestFile.FileName 
                                                && (item as OtdrMeasurement).MeasurementWavelength == (measurement as OtdrMeasurement).MeasurementWavelength);

        /// <summary>
        /// Returns true when some measurement at the same wavelength is recorded under the match
        /// ID, whatever file it came from.
        /// </summary>
        private static bool MatchPresent(Dictionary<string, List<IMeasurement>> currentMatchId, string matchId, IMeasurement measurement)
        {
            return currentMatchId.ContainsKey(matchId) &&
                   currentMatchId[matchId].Any(item => (item as OtdrMeasurement).MeasurementWavelength == (measurement as OtdrMeasurement).MeasurementWavelength);
        }

        /// <summary>
        /// A null or empty value leaves the cell as it is. Otherwise the value overwrites the cell
        /// or is appended to it, depending on isInsertRow.
        /// </summary>
        private static void FillIdentificationDetails(bool isInsertRow, DataRow dr, KeyValuePair<string, string> var, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (isInsertRow)
            {
                dr[var.Key] = value;
            }
            else
            {
                dr[var.Key] = AppendContentToColumn(value, dr[var.Key]);
            }
        }

        /// <summary>
        /// Parses the text in the cell with the current culture and writes it back in the short
        /// date pattern "d", which drops the time. Text that cannot be parsed throws
        /// FormatException, and the caller's catch absorbs it.
        /// </summary>
        private static void GetTestDateWithoutTime(DataRow dr, KeyValuePair<string, string> var)
        {
            DateTime testDate = Convert.ToDateTime(Convert.ToString(dr[var.Key]));
            dr[var.Key] = testDate.ToString("d");
        }
    }
}
