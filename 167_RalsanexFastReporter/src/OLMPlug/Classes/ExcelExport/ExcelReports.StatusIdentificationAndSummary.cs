/*
 * Builds the identification and summary rows of an Excel report for the OLM measurements in
 * selectedMeasurements, and computes pass/fail verdicts for link length, ORL and loss. Each status
 * method picks the OlmMeasurement or OlmBidirectionalMeasurement that fits a direction or column
 * key, builds a ThresholdsValidator from its thresholds, and maps the resulting MeasureState to a
 * Verdict through OtdrOlmStatusCalculation. The Fill methods walk selectedMeasurements, map each
 * fieldMapping key to a column, and tag rows with UniqueID and MatchID looked up in the shared
 * reportDataSet table MatchedFilesDetails, so that table must be filled before they run.
 * FillSummaryData reuses a row already keyed by the same UniqueID, while the identification fills
 * always add new rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OLMPlug.Helpers;
using Ralsanex.FastReporter.Otdr;
using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
    public partial class ExcelReports
    {
        /// <summary>
        /// Judges the link length of a single-direction measurement against that measurement's own
        /// Thresholds. double.NaN goes in the second validator argument, where the ORL and loss
        /// checks pass linkResult.Wavelength. The result comes back as a Verdict from the same
        /// MeasureState mapping that every status method here uses.
        /// </summary>
        internal Verdict GetLinkLengthStatus(IMeasurement selectedMeasurement,
            OlmMeasurement olmMeasure)
        {
            var validator = new ThresholdsValidator(
                    olmMeasure.Thresholds, double.NaN, olmMeasure);
            var measureState = validator.ValidateLinkLength(olmMeasure.LinkLength);

            return OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
        }

        /// <summary>
        /// Overload for one leg (A to B or B to A) of a bidirectional measurement; FillSummaryData
        /// calls it with MeasurementAB or MeasurementBA and that leg's own Thresholds. Unlike the
        /// other two overloads, the validator is built from the thresholds and double.NaN only,
        /// without the measurement object.
        /// </summary>
        internal Verdict GetLinkLengthStatusBdr(IMeasurement selectedMeasurement, OlmMeasurement olmMeasurement, Thresholds olmMeasurementThresholds)
        {
            var validator = new ThresholdsValidator(
                    olmMeasurementThresholds, double.NaN);
            var measureState = validator.ValidateLinkLength(olmMeasurement.LinkLength);

            return OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
        }

        /// <summary>
        /// Overload for the combined bidirectional result: it checks the bidirectional object's own
        /// LinkLength against its own Thresholds and passes true as a fourth validator argument, as
        /// GetOrlStatusBdr also does for the bidirectional object.
        /// </summary>
        internal Verdict GetLinkLengthStatusBdr(
        IMeasurement selectedMeasurement, OlmBidirectionalMeasurement olmbdrMeasure)
        {
            var validator = new ThresholdsValidator(
                            olmbdrMeasure.Thresholds, double.NaN, olmbdrMeasure, true);
            var measureState = validator.ValidateLinkLength(olmbdrMeasure.LinkLength);

            return OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
        }

        /// <summary>
        /// Picks which measurement's thresholds judge linkResult.Orl from the column key and the
        /// measurement direction. For a Bidir measurement the AtoB key uses MeasurementAB and the
        /// BtoA key MeasurementBA; for any other direction both keys read the reader object as a
        /// plain OlmMeasurement. The plain LinkORLPassFailStatus key ignores Direction.
        /// linkResult.Wavelength is passed to every validator along with the thresholds.
        /// </summary>
        internal Verdict GetOrlStatus(LinkResult linkResult, IMeasurement measurement, string key)
        {
            // Starts at the enum's zero value; a key that matches none of the three exact,
            // case-sensitive comparisons below reaches the verdict mapping with this value
            // unchanged.
            MeasureState measureState = 0;
            if (key == "LinkORLAtoBPassFailStatus")
            {
                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    // The as-cast and the MeasurementAB read happen in one expression, so a reader
                    // object that is not an OlmBidirectionalMeasurement makes this line throw
                    // NullReferenceException to the caller instead of yielding a verdict.
                    OlmMeasurement bAMeasure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
                    var validatorAB = new ThresholdsValidator(bAMeasure.Thresholds, linkResult.Wavelength,
                            bAMeasure);
                    measureState = validatorAB.ValidateLinkOrl(linkResult.Orl);
                }
                else
                {
                    // A unidirectional measurement answers the AtoB key from its own thresholds
                    // whatever its actual direction, so an AB and a BA file are both judged here.
                    OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                    var validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength,
                        olmMeasure);
                    measureState = validator.ValidateLinkOrl(linkResult.Orl);
                }
            }
            else if (key == "LinkORLBtoAPassFailStatus")
            {
                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    // Same pattern as the AtoB branch, but taking the B to A leg so the ORL is
                    // compared with the thresholds stored for that direction.
                    OlmBidirectionalMeasurement bAMeasure = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    OlmMeasurement baMeasure = bAMeasure.MeasurementBA;
                    var validator = new ThresholdsValidator(baMeasure.Thresholds, linkResult.Wavelength,
                        baMeasure);
                    measureState = validator.ValidateLinkOrl(linkResult.Orl);
                }
                else
                {
                    OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                    var validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength,
                        olmMeasure);
                    measureState = validator.ValidateLinkOrl(linkResult.Orl);
                }
            }
            else if (key == "LinkORLPassFailStatus")
            {
                // The undirected key never looks at Direction and always reads the reader object
                // as a single OlmMeasurement.
                OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                var validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength,
                        olmMeasure);
                measureState = validator.ValidateLinkOrl(linkResult.Orl);
            }

            // Every branch converts its MeasureState the same way, so the three keys differ only
            // in which thresholds were used.
            return OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
        }

        /// <summary>
        /// Judges the ORL of a BidirectionalResult against the combined Thresholds of the
        /// bidirectional measurement rather than either leg's, with the extra true argument also
        /// used by the bidirectional link-length overload. The reader object must be an
        /// OlmBidirectionalMeasurement; otherwise reading Thresholds throws NullReferenceException.
        /// </summary>
        internal Verdict GetOrlStatusBdr(BidirectionalResult linkResult, IMeasurement measurement)
        {
            OlmBidirectionalMeasurement bAMeasure = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
            var validator = new ThresholdsValidator(bAMeasure.Thresholds, linkResult.Wavelength,
                bAMeasure, true);
            var measureState = validator.ValidateLinkOrl(linkResult.Orl);

            return OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
        }

        /// <summary>
        /// Mirrors GetOrlStatus key for key and direction for direction, but validates
        /// linkResult.Loss together with linkResult.UnderEstimatedLoss, so both values reach the
        /// validator for every key.
        /// </summary>
        internal Verdict GetLossStatus(LinkResult linkResult, IMeasurement measurement, string key)
        {
            // As in GetOrlStatus, an unmatched key leaves the zero MeasureState for the final
            // mapping.
            MeasureState measureState = 0;
            if (key == "LinkLossAtoBPassFailStatus")
            {
                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    // Bidir measurements judge A to B loss against the MeasurementAB leg; a reader
                    // object of another type throws here.
                    OlmMeasurement bAMeasure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
                    var validatorAB = new ThresholdsValidator(bAMeasure.Thresholds, linkResult.Wavelength, bAMeasure);
                    measureState = validatorAB.ValidateLinkLoss(linkResult.Loss,
                        linkResult.UnderEstimatedLoss);
                }
                else
                {
                    OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                    var validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength,
                        olmMeasure);
                    measureState = validator.ValidateLinkLoss(linkResult.Loss,
                        linkResult.UnderEstimatedLoss);
                }
            }
            else if (key == "LinkLossBtoAPassFailStatus")
            {
                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    // The B to A leg supplies the thresholds for the B to A loss column of a
                    // bidirectional measurement.
                    OlmBidirectionalMeasurement bAMeasure = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    OlmMeasurement baMeasure = bAMeasure.MeasurementBA;
                    var validator = new ThresholdsValidator(baMeasure.Thresholds, linkResult.Wavelength,
                        baMeasure);
                    measureState = validator.ValidateLinkLoss(linkResult.Loss,
                        linkResult.UnderEstimatedLoss);
                }
                else
                {
                    OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                    var validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength,
                        olmMeasure);
                    measureState = validator.ValidateLinkLoss(linkResult.Loss,
                        linkResult.UnderEstimatedLoss);
                }
            }
            else if (key == "LinkLossPassFailStatus")
            {
                // The undirected loss key always reads the reader object as a single
                // OlmMeasurement, whatever the direction.
                OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                var validator = new ThresholdsValidator(olmMeasure.Thresholds, linkResult.Wavelength,
                        olmMeasure);
                measureState = validator.ValidateLinkLoss(linkResult.Loss,
                    linkResult.UnderEstimatedLoss);
            }

            return OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
        }

        /// <summary>
        /// Maps a CompletionStatus to the English text shown in the AcquisitionStatus column; for
        /// example CompletionStatus.Aborted gives "Stopped by user". Any value without a case in
        /// the switch keeps the initial string.Empty, so the cell is blank rather than failing.
        /// </summary>
        public static String GetAquisitionStatus(CompletionStatus completionStatus)
        {
            string acqStatus = string.Empty;

            switch (completionStatus)
            {
                case CompletionStatus.Aborted:
                    acqStatus = "Stopped by user";
                    break;
                case CompletionStatus.Completed:
                    acqStatus = "Completed";
                    break;
                case CompletionStatus.HardwareError:
                    acqStatus = "Hardware error";
                    break;
                case CompletionStatus.LiveFiber:
                    acqStatus = "Live fiber detected";
                    break;
                case CompletionStatus.NotDone:
                    acqStatus = "Not Completed";
                    break;
            }

            return acqStatus;
        }

        /// <summary>
        /// Writes the key that ties a row to its measurement: the test file name followed by the
        /// measurement id in angle brackets, so a file "run1.iolm" with id 3 gives
        /// "run1.iolm&lt;3&gt;". Tables without a UniqueID column are left untouched, which lets
        /// the same call serve every table.
        /// </summary>
        public static void FillUniqueId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (dt.Columns.Contains("UniqueID"))
            {
                // string.Format writes a null argument as empty text, so a missing id value yields
                // "run1.iolm<>".
                string uniqueID = string.Format("{0}<{1}>", measure.TestFile.FileName, measure.MeasurementWindowInfo.MeasurementId.Value);
                dr["UniqueID"] = uniqueID;
            }
        }

        /// <summary>
        /// Copies MatchID from the MatchedFilesDetails row whose UniqueID is built as FillUniqueId
        /// builds it. When several rows match, only the first is used; with none, the MatchID cell
        /// keeps whatever it held. Tables without a MatchID column are skipped before any lookup.
        /// </summary>
        public static void FillMatchId(DataTable dt, IMeasurement measure, DataRow dr)
        {
            if (dt.Columns.Contains("MatchID"))
            {
                // reportDataSet is reached through the class name from this static method, so
                // every report shares it. The file name passes through
                // Utilities.ReplaceEscapeChars before going inside the quoted Select filter. If
                // MatchedFilesDetails is absent, the table indexer returns null and Select throws.
                DataRow[] drFiles = ExcelReports.reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(measure.TestFile.FileName) + "<" + measure.MeasurementWindowInfo.MeasurementId.Value?.ToString() + ">'");
                if (drFiles.Length > 0)
                {
                    dr["MatchID"] = drFiles[0]["MatchID"];
                }

            }
        }
        /// <summary>
        /// Adds one new row to dt for each OlmMeasurment or OlmBdrMeasurement in
        /// selectedMeasurements. An empty mapping value marks a computed column (fiber count,
        /// direction, status, identifiers); the location keys read fixed Identification fields; any
        /// other value is a dotted "data.group.field" path into MeasurementData. isInsertRow
        /// chooses between writing a value directly and passing it with the cell's current content
        /// to AppendContentToColumn.
        /// </summary>
        private void FillIdentification(Dictionary<string, string> fieldMapping, DataTable dt, bool isInsertRow)
        {
            foreach (IMeasurement olmMeasure in selectedMeasurements)
            {
                // Measurements of any other type in the selection get no identification row.
                if (olmMeasure is OlmMeasurment || olmMeasure is OlmBdrMeasurement)
                {
                    DataRow dr = dt.NewRow();

                    foreach (KeyValuePair<string, string> pairs in fieldMapping)
                    {
                        // The try wraps a single key, so one failed lookup leaves only that column
                        // empty and the rest of the row is still filled; the exception is
                        // discarded.
                        try
                        {
                            if (string.IsNullOrEmpty(pairs.Value))
                            {
                                // For a BaseJobFile the count is the number of OLM measurements of
                                // either kind in the file, so a job holding two unidirectional and
                                // one bidirectional measurement gives 3; any other file reports
                                // its own FiberCount.
                                if (pairs.Key == "NumberOfFiber")
                                {
                                    if(olmMeasure.TestFile is BaseJobFile)
                                    {
                                        dr[pairs.Key] = (olmMeasure.TestFile.Measurements.Count(m => m is OlmMeasurment|| m is OlmBdrMeasurement));
                                    }
                                    else
                                    {
                                       dr[pairs.Key] = (olmMeasure.TestFile.FiberCount);
                                    }
                                    
                                }
                                if (pairs.Key == "Direction")
                                {
                                    // The direction enum goes through Utilities.GetDirectionString
                                    // first and the resulting text through
                                    // OlmBaseFileProcessing.GetDirectionString for the cell.
                                    dr[pairs.Key] = OlmBaseFileProcessing.GetDirectionString(Utilities.GetDirectionString(olmMeasure.Direction));
                                }
                                if (pairs.Key == "MeasurementPassFailStatus")
                                {
                                    // Stored as the Verdict name text.
                                    dr[pairs.Key] = olmMeasure.Status.ToString();
                                }
                                // Both spellings of the key are accepted and both read the
                                // DisplayValue of the same "Identifiers" field in
                                // MeasurementWindowInfo.
                                if (pairs.Key == "Identifiers" || pairs.Key == "Indentifiers")
                                {
                                    string indentifierValue = olmMeasure.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
                                    dr[pairs.Key] = indentifierValue;
                                }

                            }
                            else if (pairs.Key == "LocationAUnitModel")
                            {
                                // The location keys are tested only after the empty-value check,
                                // so they apply when the mapping value is non-empty, and that
                                // value is then ignored. The ?. operators stop the chain when the
                                // Identification entry, the group or the field comes back null.
                                dr[pairs.Key] = olmMeasure.MeasurementData[CommonResources.Identification]?.GroupsList[CommonResources.LocationA]?.Fields["Unit model"]?.Value;
                            }
                            else if (pairs.Key == "LocationBUnitModel")
                            {
                                dr[pairs.Key] = olmMeasure.MeasurementData[CommonResources.Identification]?.GroupsList[CommonResources.LocationB]?.Fields["Unit model"]?.Value;
                            }
                            else if (pairs.Key == "LocationAUnitSerialNumber")
                            {
                                dr[pairs.Key] = olmMeasure.MeasurementData[CommonResources.Identification]?.GroupsList[CommonResources.LocationA]?.Fields["Unit Serial Number"]?.Value;
                            }
                            else if (pairs.Key == "LocationBUnitSerialNumber")
                            {
                                dr[pairs.Key] = olmMeasure.MeasurementData[CommonResources.Identification]?.GroupsList[CommonResources.LocationB]?.Fields["Unit Serial Number"]?.Value;
                            }
                            else if (pairs.Key == "LocationACalibrationDate")
                            {
                                // Unlike unit model and serial number, the calibration date field
                                // has a different name in each location group.
                                dr[pairs.Key] = olmMeasure.MeasurementData[CommonResources.Identification]?.GroupsList[CommonResources.LocationA]?.Fields["Calibration date A"]?.Value;
                            }
                            else if (pairs.Key == "LocationBCalibrationDate")
                            {
                                dr[pairs.Key] = olmMeasure.MeasurementData[CommonResources.Identification]?.GroupsList[CommonResources.LocationB]?.Fields["Calibration date B"]?.Value;
                            }
                            else
                            {
                                // The mapping value is split on '.' into data, group and field
                                // names, so "Identification.General.Operator" gives three parts. A
                                // value with fewer than three parts throws
                                // IndexOutOfRangeException, which the per-key catch absorbs.
                                string[] keyPaire = pairs.Value.Split(".".ToCharArray());
                                string value = string.Empty;
                                // This read runs even for the two file name keys overridden below,
                                // so a path that fails here throws before the override and that
                                // column stays empty.
                                value = olmMeasure.MeasurementData[keyPaire[0]].GroupsList[keyPaire[1]].Fields[keyPaire[2]].DisplayValue;

                                // For a bidirectional measurement the two file name columns come
                                // from MeasurementABFileName and MeasurementBAFileName of the
                                // reader object instead of the MeasurementData path.
                                if (olmMeasure is OlmBdrMeasurement)
                                {
                                    if (pairs.Key == "FileNameAtoB")
                                    {
                                        value = (olmMeasure.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementABFileName;
                                    }
                                    else if (pairs.Key == "FileNameBtoA")
                                    {
                                        value = (olmMeasure.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementBAFileName;
                                    }
                                }

                                // Empty results are skipped, so append mode never adds an empty
                                // piece to the cell's existing content.
                                if (!string.IsNullOrEmpty(value))
                                {
                                    if (isInsertRow)
                                    {
                                        dr[pairs.Key] = value;
                                    }
                                    else
                                    {
                                        dr[pairs.Key] = AppendContentToColumn(value, dr[pairs.Key]);
                                    }

                                }
                            }

                        }
                        catch(Exception)
                        {
                        }

                    }
                    // These bookkeeping columns run outside the per-key try. FillMatchId and
                    // FillUniqueId write only when dt has those columns, but MeasurementType is
                    // assigned unconditionally, so dt must have that column or the exception
                    // leaves this method. It also overwrites any mapped MeasurementType value.
                    FillMatchId(dt, olmMeasure, dr);
                    dr["MeasurementType"] = olmMeasure.MeasurementType;

                    FillUniqueId(dt, olmMeasure, dr);
                    dt.Rows.Add(dr);
                }
            }
        }
        /// <summary>
        /// Adds one row per OLM measurement for user-defined identifier columns. Each mapping value
        /// is a dotted "group.field.part" path inside the Identification data, where a third part
        /// of "Name" picks the field's Caption and anything else its DisplayValue. For
        /// bidirectional measurements, keys containing AtoB or BtoA read from the AB or BA
        /// measurement of the same test file. Values always go through AppendContentToColumn.
        /// </summary>
        private void FillCustomIdentifiers(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // The resource name is read once and reused as the data key for every lookup in the
            // loop.
            string Identification = CommonResources.Identification;
            foreach (IMeasurement olmMeasure in selectedMeasurements)
            {
                if (olmMeasure is OlmMeasurment || olmMeasure is OlmBdrMeasurement)
                {
                    DataRow dr = dt.NewRow();

                    foreach (KeyValuePair<string, string> pairs in fieldMapping)
                    {
                        try
                        {
                            // The path order differs from FillIdentification: the first part is
                            // the group and the third only selects caption or value, so
                            // "Site.Operator.Name" gives the Caption of field Operator in group
                            // Site.
                            string[] keyPaire = pairs.Value.Split(".".ToCharArray());
                            string filedDisplayName = string.Empty;
                            if (keyPaire[2] == "Name")
                            {
                                filedDisplayName = olmMeasure.MeasurementData[Identification].GroupsList[keyPaire[0]].Fields[keyPaire[1]].Caption;


                            }
                            else
                            {
                                filedDisplayName = olmMeasure.MeasurementData[Identification].GroupsList[keyPaire[0]].Fields[keyPaire[1]].DisplayValue;

                            }
                            // For a bidirectional measurement, the value read above from the
                            // measurement itself stays in effect for keys that contain neither
                            // AtoB nor BtoA.
                            if (olmMeasure is OlmBdrMeasurement)
                            {
                                // The first measurement in the same test file with direction AB
                                // (and below, BA) supplies the per-direction values; both searches
                                // run for every key of a bidirectional measurement.
                                IMeasurement oleBdrMeaureA = olmMeasure.TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.AB);
                                IMeasurement oleBdrMeaureB = olmMeasure.TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.BA);

                                // Contains is a case-sensitive substring test, so any key with
                                // AtoB anywhere in its name takes this branch, and a key holding
                                // both substrings takes the AtoB branch.
                                if (pairs.Key.Contains("AtoB"))
                                {

                                    if (keyPaire[2] == "Name")
                                    {

                                        filedDisplayName = oleBdrMeaureA.MeasurementData[Identification].GroupsList[keyPaire[0]].Fields[keyPaire[1]].Caption;


                                    }
                                    else
                                    {
                                        filedDisplayName = oleBdrMeaureA.MeasurementData[Identification].GroupsList[keyPaire[0]].Fields[keyPaire[1]].DisplayValue;

                                    }
                                }
                                else if (pairs.Key.Contains("BtoA"))
                                {
                                    if (keyPaire[2] == "Name")
                                    {

                                        filedDisplayName = oleBdrMeaureB.MeasurementData[Identification].GroupsList[keyPaire[0]].Fields[keyPaire[1]].Caption;


                                    }
                                    else
                                    {
                                        filedDisplayName = oleBdrMeaureB.MeasurementData[Identification].GroupsList[keyPaire[0]].Fields[keyPaire[1]].DisplayValue;

                                    }
                                }

                            }

                            // Empty captions or values leave the column untouched.
                            if (!string.IsNullOrEmpty(filedDisplayName))
                            {
                                dr[pairs.Key] = AppendContentToColumn(filedDisplayName, dr[pairs.Key]);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // As in FillIdentification, these run outside the per-key try, and the
                    // unconditional MeasurementType write needs that column in dt.
                    FillMatchId(dt, olmMeasure, dr);
                    FillUniqueId(dt, olmMeasure, dr);
                    dr["MeasurementType"] = olmMeasure.MeasurementType;
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// Fills summary columns for each selected measurement that has an entry in
        /// MatchedFilesDetails, reusing the dt row already keyed by its UniqueID or adding a new
        /// one. Most keys are computed here, such as link length and its verdicts per direction,
        /// acquisition state, element counts and loopback data. A key with no case of its own goes
        /// to UpdateSummaryDataRow with its mapping value split on '.'.
        /// </summary>
        private void FillSummaryData(Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Each measurement has its own try. An exception skips the rest of that measurement,
            // and the loop moves on to the next one.
            foreach (var measurement in selectedMeasurements)
            {
                try
                {
                    // olmMeasure is the reader object taken as an OlmMeasurement; the Bidir
                    // branches below read the OlmBidirectionalMeasurement instead.
                    OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;
                    string uniqueID = GetUniqueId(measurement);
                    // Measurements without an entry under this unique id in MatchedFilesDetails
                    // are skipped entirely and get no summary row.
                    var existsInMatchedFileDetRow = ExcelReports.reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueID) + "'");

                    if (existsInMatchedFileDetRow.Length > 0)
                    {
                        if (measurement is OlmMeasurment || measurement is OlmBdrMeasurement)
                        {
                            // Reusing a row already keyed by this id keeps one row per measurement
                            // when dt already holds it.
                            var existRow = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueID) + "'");
                            DataRow dr;

                            if (existRow.Length > 0)
                            {
                                dr = existRow[0];
                            }
                            else
                            {
                                dr = dt.NewRow();
                                // The new row joins dt before any column is filled, so an
                                // exception later in this measurement leaves a partly filled row
                                // in the table.
                                dt.Rows.Add(dr);
                            }
                            foreach (KeyValuePair<string, string> pairs in fieldMapping)
                            {
                                // Status is written only when it is not Undetermined, so a value
                                // already in a reused row survives. This if stands apart from the
                                // chain below, so the same key also reaches the final else and is
                                // passed to UpdateSummaryDataRow.
                                if (pairs.Key == "MeasurementPassFailStatus" && measurement.Status != Verdict.Undetermined)
                                {
                                    dr[pairs.Key] = measurement.Status.ToString();
                                }
                                if(pairs.Key == "AutomaticGroupingDistance")
                                {
                                    // Setting the distance unit changes the shared
                                    // CurrentFormatter for every later FormatDistance call,
                                    // including the link length columns, not just this cell.
                                    OtdrFormatter.CurrentFormatter.DistanceUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
                                    Boolean specifiedValue;
                                    Double agdValue;
                                    AutomaticGroupingDistance.GetAutomaticGroupingDistanceValue(olmMeasure, out specifiedValue, out agdValue);
                                    // When no distance was specified the cell shows "---" instead
                                    // of a formatted value.
                                    dr[pairs.Key] = specifiedValue ? OtdrFormatter.CurrentFormatter.FormatDistance(agdValue, false) : "---";
                                }
                                else if (pairs.Key == "IsLinkElementDeleted")
                                {
                                    FillIsLinkElementDeletedProperty(pairs.Key, measurement, dr);
                                }
                                else if (pairs.Key == "PassFailStatusImage")
                                {
                                    dr[pairs.Key] = PassFailImages.GetPassFailImage(measurement.Status);
                                }
                                else if (pairs.Key == "Wavelengths")
                                {
                                    // Joins the wavelengths with ';' and trims the trailing
                                    // separator, so ["1310", "1550"] becomes "1310;1550"; no
                                    // wavelengths give an empty string.
                                    string wavelengthsList = string.Empty;
                                    IList<string> wavelengths = new List<string>();
                                    wavelengths = GetWavelengths(measurement);
                                    foreach (string wavelength in wavelengths)
                                    {
                                        wavelengthsList += wavelength;
                                        wavelengthsList += ";";
                                    }
                                    dr[pairs.Key] = wavelengthsList.Trim(";".ToCharArray());
                                }
                                else if (pairs.Key == "LinkLength" || pairs.Key == "LinkLengthAtoB" || pairs.Key == "LinkLengthBtoA")
                                {

                                    // For Bidir, LinkLength is the combined bidirectional length
                                    // and the AtoB and BtoA columns come from each leg. An AB
                                    // measurement fills LinkLength and LinkLengthAtoB and leaves
                                    // LinkLengthBtoA untouched, BA the reverse, and any other
                                    // direction fills whichever of the three keys it gets.
                                    if (measurement.Direction == MeasurementDirection.Bidir)
                                    {
                                        OlmBidirectionalMeasurement _olmBdrMeasure = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                                        if (pairs.Key == "LinkLength")
                                        {
                                            // Only the text before the first space is kept, so if
                                            // the formatter returns "12.345 km" the cell gets
                                            // "12.345".
                                            string[] length = OtdrFormatter.CurrentFormatter.FormatDistance(_olmBdrMeasure.LinkLength, true).Split(new Char[] { ' ' });
                                            dr[pairs.Key] = length[0];
                                        }
                                        if (pairs.Key == "LinkLengthAtoB")
                                        {
                                            FillLinkLengthForSummary(_olmBdrMeasure.MeasurementAB, dr, pairs.Key);
                                        }
                                        if (pairs.Key == "LinkLengthBtoA")
                                        {
                                            FillLinkLengthForSummary(_olmBdrMeasure.MeasurementBA, dr, pairs.Key);
                                        }
                                    }
                                    else if (measurement.Direction == MeasurementDirection.AB)
                                    {
                                        if (pairs.Key == "LinkLengthAtoB" || pairs.Key == "LinkLength")
                                        {
                                            FillLinkLengthForSummary(olmMeasure, dr, pairs.Key);
                                        }
                                    }
                                    else if(measurement.Direction == MeasurementDirection.BA)
                                    {
                                        if (pairs.Key == "LinkLengthBtoA" || pairs.Key == "LinkLength")
                                        {
                                            FillLinkLengthForSummary(olmMeasure, dr, pairs.Key);
                                        }
                                    }
                                    else
                                    {
                                        FillLinkLengthForSummary(olmMeasure, dr, pairs.Key);
                                    }

                                }
                                else if (pairs.Key == "LinkLengthPassFailStatus" || pairs.Key == "LinkLengthPassFailStatusAtoB" || pairs.Key == "LinkLengthPassFailStatusBtoA")
                                {
                                    // The outer condition admits only the three status keys, and
                                    // the Bidir branch covers each of them, so Undetermined is not
                                    // what reaches the cell there. The Verdict value itself is
                                    // stored, whereas MeasurementPassFailStatus above stores its
                                    // name text.
                                    Verdict linkLengthStatus = Verdict.Undetermined;
                                    if (measurement.Direction == MeasurementDirection.Bidir)
                                    {
                                        OlmBidirectionalMeasurement _olmBdrMeasure = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                                        if (pairs.Key == "LinkLengthPassFailStatus")
                                        {

                                            // The overall column uses the combined bidirectional
                                            // thresholds, while the per-leg columns below use each
                                            // leg's own thresholds through the three-argument
                                            // overload.
                                            linkLengthStatus = GetLinkLengthStatusBdr(measurement, _olmBdrMeasure);
                                        }
                                        if (pairs.Key == "LinkLengthPassFailStatusAtoB")
                                        {

                                            OlmMeasurement olmMeasurement = _olmBdrMeasure.MeasurementAB;
                                            linkLengthStatus = GetLinkLengthStatusBdr(measurement, olmMeasurement, olmMeasurement.Thresholds);
                                        }
                                        if (pairs.Key == "LinkLengthPassFailStatusBtoA")
                                        {

                                            OlmMeasurement olmMeasurement = _olmBdrMeasure.MeasurementBA;
                                            linkLengthStatus = GetLinkLengthStatusBdr(measurement, olmMeasurement, olmMeasurement.Thresholds);
                                        }
                                        dr[pairs.Key] = linkLengthStatus;
                                    }
                                    else if (measurement.Direction == MeasurementDirection.AB)
                                    {
                                        // A single-direction AB measurement fills only the overall
                                        // and AtoB status columns; BA below fills the overall and
                                        // BtoA ones.
                                        if (pairs.Key == "LinkLengthPassFailStatusAtoB" || pairs.Key == "LinkLengthPassFailStatus")
                                        {
                                            linkLengthStatus = GetLinkLengthStatus(measurement, olmMeasure);
                                            dr[pairs.Key] = linkLengthStatus;
                                        }
                                    }
                                    else if (measurement.Direction == MeasurementDirection.BA)
                                    {

                                        if (pairs.Key == "LinkLengthPassFailStatusBtoA" || pairs.Key == "LinkLengthPassFailStatus")
                                        {
                                            linkLengthStatus = GetLinkLengthStatus(measurement, olmMeasure);
                                            dr[pairs.Key] = linkLengthStatus;
                                        }
                                    }
                                    else
                                    {
                                        linkLengthStatus = GetLinkLengthStatus(measurement, olmMeasure);
                                        dr[pairs.Key] = linkLengthStatus;
                                    }
                                }
                                else if (pairs.Key == "AcquisitionStatus")
                                {
                                    // A bidirectional measurement is always reported as Completed,
                                    // without reading any completion status.
                                    if (measurement.Direction == MeasurementDirection.Bidir)
                                    {
                                        dr[pairs.Key] = "Completed";
                                    }
                                    else
                                    {
                                        dr[pairs.Key] = GetAquisitionStatus(olmMeasure.CompletionStatus);
                                    }
                                }
                                else if (pairs.Key == "NumberOfElements")
                                {
                                    // false counts visible elements; the true variant below counts
                                    // modified ones instead.
                                    dr[pairs.Key] = GetElementCount(measurement, false); 
                                }
                                else if (pairs.Key == "NumberOfConnections")
                                {
                                    dr[pairs.Key] = GetElementCountByType(measurement, LinkElementType.Connector);
                                }
                                else if (pairs.Key == "NumberOfSplices")
                                {
                                    dr[pairs.Key] = GetElementCountByType(measurement, LinkElementType.Splice);
                                }
                                else if (pairs.Key == "NoOfElementsModifiedByUser")
                                {
                                    dr[pairs.Key] = GetElementCount(measurement, true);
                                }
                                else if (pairs.Key == "LoopbackStatus")
                                {
                                    // The check at the top of this row admits only OlmMeasurment
                                    // and OlmBdrMeasurement, so the else branch handles
                                    // bidirectional measurements and reads the loopback flag from
                                    // the A to B leg. The flag is written as the text "True" or
                                    // "False".
                                    if (measurement is OlmMeasurment)
                                    {
                                        OlmMeasurement mesaure = measurement.MeasurementReaderObject as OlmMeasurement;
                                        if (mesaure != null)
                                        {
                                            if (mesaure.LoopbackExtract)
                                            {
                                                dr[pairs.Key] = true.ToString();
                                            }
                                            else
                                            {
                                                dr[pairs.Key] = false.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        OlmMeasurement mesaure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement ).MeasurementAB;
                                        if (mesaure != null)
                                        {
                                            if (mesaure.LoopbackExtract)
                                            {
                                                dr[pairs.Key] = true.ToString();
                                            }
                                            else
                                            {
                                                dr[pairs.Key] = false.ToString();
                                            }
                                        }
                                    }
                                }
                                else if (pairs.Key == "LoopbackLoopLength")
                                {
                                    // Loop length follows the same split as loopback status: the
                                    // measurement itself for unidirectional, the A to B leg for
                                    // bidirectional, formatted by GetFormatedLoopLength.
                                    if (measurement is OlmMeasurment)
                                    {
                                        OlmMeasurement mesaure = measurement.MeasurementReaderObject as OlmMeasurement;
                                        if (mesaure != null)
                                        {
                                            dr[pairs.Key] = GetFormatedLoopLength(mesaure.LoopLength);
                                        }
                                    }
                                    else
                                    {
                                        OlmMeasurement mesaure = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).MeasurementAB;
                                        if (mesaure != null)
                                        {
                                            dr[pairs.Key] = GetFormatedLoopLength(mesaure.LoopLength);
                                        }
                                    }
                                }
                                else if (pairs.Key == "TestMethod")
                                {
                                    // These reads assume the field exists. A missing field throws
                                    // and skips the rest of this measurement.
                                    dr[pairs.Key] = measurement.MeasurementData[Resources.Summary].GroupsList["Test Settings"].Fields["TestMethod"].Value.ToString();
                                }
                                else if (pairs.Key == "ConfigurationName")
                                {
                                    // The field names differ in case from the column keys, so the
                                    // lookup text must stay exactly as written.
                                    dr[pairs.Key] = measurement.MeasurementData[Resources.Summary].GroupsList["Test Parameters"].Fields["Configurationname"].Value.ToString();
                                }
                                else if (pairs.Key == "MeasurementType")
                                {
                                    dr[pairs.Key] = measurement.MeasurementData[Resources.Summary].GroupsList["Test Parameters"].Fields["Measurementtype"].Value.ToString();
                                }
                                else if (pairs.Key == "CertificationLogo")
                                {
                                    // The logo is set only when the applicable Thresholds carry a
                                    // non-empty Name; otherwise the column keeps its prior
                                    // content.
                                    if (measurement is OlmMeasurment)
                                    {
                                        if (!string.IsNullOrEmpty((measurement.MeasurementReaderObject as OlmMeasurement).Thresholds.Name))
                                        {
                                            FillCertificationLogo(dr, pairs);
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty((measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).Thresholds.Name))
                                        {
                                            FillCertificationLogo(dr, pairs);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other key is handed over with its mapping value split on
                                    // '.' into the path parts UpdateSummaryDataRow reads.
                                    string[] keyPair = pairs.Value.Split(".".ToCharArray());
                                    UpdateSummaryDataRow(pairs.Key, keyPair, measurement, dr);
                                }
                            }
                            // MatchID and UniqueID are written after all mapped columns, so they
                            // override any mapped value in those columns; UniqueID gets the same
                            // id used for the lookups above.
                            FillMatchId(dt, measurement, dr);
                            dr["UniqueID"] = uniqueID;
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Formats the leg's LinkLength with the shared formatter and keeps only the text before
        /// the first space, as the Bidir LinkLength branch does.
        /// </summary>
        private static void FillLinkLengthForSummary(OlmMeasurement measurement, DataRow dr, string columnName)
        {
            string[] length = OtdrFormatter.CurrentFormatter.FormatDistance(measurement.LinkLength, true).Split(new Char[] { ' ' });
            dr[columnName] = length[0];
        }

        /// <summary>
        /// Writes the visualclue resource into the mapped column; the caller decides whether the
        /// thresholds qualify for it.
        /// </summary>
        private static void FillCertificationLogo(DataRow dr, KeyValuePair<string, string> pairs)
        {
            dr[pairs.Key] = Resources.visualclue;
        }

        /// <summary>
        /// Passes the loop length with kilometres and the report's distance unit to
        /// Kernos.Convert.ToUnit, then formats the result with the number of decimals
        /// OtdrOlmConversionHelper picks for that converted value. The result carries no unit text.
        /// </summary>
        private string GetFormatedLoopLength(double loopLengthVal)
        {
            string _retValLoopLength = string.Empty;
            double loopLength = double.NaN;

            double _linkLength = loopLengthVal;

            Unit _displayUnit = BaseServiceRepository.ReportSettings.DistanceUnit;
            // The km member of Unit is cast through int into Kernos.Unit, so both enums must give
            // km the same number for the conversion to use kilometres.
            var requestedUnit = (int)Unit.km;
            loopLength = Kernos.Convert.ToUnit(_linkLength, (Kernos.Unit)requestedUnit, _displayUnit);
            int significantDigit = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(loopLength);

            // "F" plus the digit count gives fixed-point text with that many decimals in the
            // current culture; 2 turns 1.5 into "1.50".
            _retValLoopLength = loopLength.ToString("F" + significantDigit);
            return _retValLoopLength;
        }

        /// <summary>
        /// With isElementModified false, counts visible elements, where a grouped element
        /// contributes its visible sub-elements instead of itself: one plain element plus a group
        /// of three sub-elements, one hidden, gives 1 + 2 = 3. With true, the static overload adds
        /// modified elements and hidden ones are not excluded.
        /// </summary>
        private int GetElementCount(IMeasurement measurement, bool isElementModified)
        {
            // Reader objects other than the two OLM types make this call throw
            // InvalidOperationException.
            var linkElementCollection = GetLinkElementCollection(measurement);
            int elementCount = 0;

            foreach (var element in linkElementCollection)
            {
                if (isElementModified)
                {
                    elementCount = GetElementCount(element, elementCount);
                }
                else
                {
                    // if element is hidden, don't count element
                    if (element.Hidden == false)
                    {
                        // if no sublinkelements exist then we have a proper element
                        if (element.SubLinkElements.Count == 0)
                            ++elementCount;
                        // else each sublinkelement is counted
                        else
                            elementCount += element.SubLinkElements.Count(subelement => subelement.Hidden == false);
                    }
                }
            }
            return elementCount;
        }

        /// <summary>
        /// Adds to the running count passed in and returns the new total. A grouped element
        /// contributes the number of its sub-elements that OtdrOlmElementsOperations reports as
        /// modified, without checking the group itself; a plain element adds one if it is modified.
        /// The ?. makes a null SubLinkElements take the plain-element path.
        /// </summary>
        private static int GetElementCount(LinkElement element, int elementCount)
        {
            if (element.SubLinkElements?.Count > 0)
            {
                elementCount += element.SubLinkElements.Count(OtdrOlmElementsOperations.GetElementModifiedStatusForSubLinkElement);
            }
            else if (OtdrOlmElementsOperations.GetElementModifiedStatus(element))
            {
                ++elementCount;
            }

            return elementCount;
        }

        /// <summary>
        /// Both reader types expose a LinkElements collection; the type pattern switch returns the
        /// one that matches the runtime type of the reader object.
        /// </summary>
        private static LinkElementCollection GetLinkElementCollection(IMeasurement measurement)
        {
            switch (measurement.MeasurementReaderObject)
            {
                case OlmMeasurement otdrMeasurement:
                    return otdrMeasurement.LinkElements;
                case OlmBidirectionalMeasurement otdrBidirectionalMeasurement:
                    return otdrBidirectionalMeasurement.LinkElements;
                default:
                    // Any other reader type throws. In FillSummaryData, the catch then skips the
                    // rest of that measurement only.
                    throw new InvalidOperationException();
            }
        }
    }
}
