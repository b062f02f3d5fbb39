/*
 * Checks OTDR measurement data against a compliance template read from XML, and can pass failed
 * results to correctors. Validate runs a fixed sequence of checks for one file and appends every
 * finding to a single list: identification, test equipment, file naming, wavelengths and test
 * parameters, test settings, thresholds, events and splitters, then the pass/fail verdict. Most of
 * these steps are gated by a ToValidate flag on the template. A file counts as single-pulse when
 * it has any single-pulse traces, and as bidirectional otherwise. ValidateMeasurement and
 * ValidateDuplicateMeasurement work across many files, and AutoCorrect sends earlier results to
 * correctors according to their FailedTopic.
 */
using Ralsanex.Compliance.Common;
using System.Xml;
using Ralsanex.Otdr;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Compliance.OTDR.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Linq;
using System.Text;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// Each instance holds one template parsed from the same XmlDocument the base class receives,
    /// so every check uses a single compliance configuration.
    /// </summary>
    public class OtdrJobCompliance : JobCompliance
    {
        private readonly OtdrComplianceTemplate otdrComplianceTemplate;

        /// <summary>
        /// The document goes both to the base constructor and to OtdrComplianceTemplate, so the
        /// shared settings and the OTDR-specific settings come from one source.
        /// </summary>
        public OtdrJobCompliance(XmlDocument xmlDocument) : base(xmlDocument)
        {
            otdrComplianceTemplate = new OtdrComplianceTemplate(xmlDocument);
        }

        /// <summary>
        /// Returns findings in the order the checks run, and an empty list means no check reported
        /// anything. distanceUnit is passed through to the test-parameter, threshold and verdict
        /// checks.
        /// </summary>
        public List<ValidatorResults> Validate(OtdrData fileData, string fileName, string fileType, Unit distanceUnit)
        {
            var otdrValidatorResults = new List<ValidatorResults>();
            ValidateIdentificationFields(fileData, fileName, fileType, otdrValidatorResults);
            TestEquipmentInformationValidator.Validate(otdrComplianceTemplate.TestEquipmentTemplate, fileData, fileName, fileType, ResourceManager,
                otdrValidatorResults);
            // A missing list becomes an empty string so that later Contains calls do not throw.
            // With an empty list, the event check skips every trace because no wavelength text is
            // found in it.
            var wavelengthListFromTemplate = otdrComplianceTemplate.WavelengthsTemplate.SemiColonSeparatedWavelengthList ?? string.Empty;
            // The ?. leaves this null when the event template has no splitter section, and that
            // null is passed unchanged to the splitter check further down.
            List<SplitterDetectionThreshold> splitterDetectionFromTemplate =  otdrComplianceTemplate.EventTemplate.SplitterDetectionThresholdsTemplate?.SplitterDetectionThresholdItems;
            if (otdrComplianceTemplate.FileNaming.ToValidate)
            {

                // Single-pulse data wins. File naming is checked against a bidirectional trace
                // only when the file has no single-pulse traces.
                if (fileData.SinglePulseTraces.Count > 0)
                {
                    // Wavelengths are stored in metres and converted to whole nanometres here, so
                    // 1.31e-6 m becomes "1310".
                    var wavelength = (fileData.SinglePulseTraces[0].Wavelength.ToUnit(Unit.m, Unit.nm)).ToString("F0");
                    List<string> multiWavelength = new List<string>();
                    // The first trace decides the format for all traces. Tunable sources keep two
                    // decimals of ExactWavelength (for example "1550.12"), while fixed sources are
                    // rounded to whole nanometres.
                    if (fileData.SinglePulseTraces[0].TunableWavelength)
                    {
                        foreach (var singlePulseTrace in fileData.SinglePulseTraces)
                        {
                            var usedWavelength = (singlePulseTrace.ExactWavelength.ToUnit(Unit.m, Unit.nm)).ToString("F2");
                            multiWavelength.Add(usedWavelength);
                        }

                    }
                    else
                    {
                        foreach (var singlePulseTrace in fileData.SinglePulseTraces)
                        {
                            var usedWavelength = (singlePulseTrace.Wavelength.ToUnit(Unit.m, Unit.nm)).ToString("F0");
                            multiWavelength.Add(usedWavelength);
                        }
                       
                    }
                    // Only the first trace's metadata is checked, but multiWavelength gives the
                    // naming rule every wavelength in the file.
                    var fileNamingResults = FileNamingValidator.Validate(fileData.SinglePulseTraces[0],
                        otdrComplianceTemplate.FileNaming, fileName, "OTDR", wavelength, false, multiWavelength);
                    if (fileNamingResults.Count > 0)
                    {
                        otdrValidatorResults.AddRange(fileNamingResults);
                    }
                }
                else if (fileData.BidirectionalTraces.Count > 0)
                {
                    // Bidirectional files pass the template's wavelength list instead of their own
                    // wavelengths, and no per-trace list.
                    var fileNamingResults = FileNamingValidator.Validate(fileData.BidirectionalTraces[0].TraceAB,
                        otdrComplianceTemplate.FileNaming, fileName, "OTDR", wavelengthListFromTemplate, true, null);
                    if (fileNamingResults.Count > 0)
                    {
                        otdrValidatorResults.AddRange(fileNamingResults);
                    }
                }
            }

            if (otdrComplianceTemplate.TestParametersTemplate.ToValidate)
            {
                // The wavelength check sits inside the test-parameter gate, so it is skipped when
                // test parameters are off, even if its own flag is set.
                if (otdrComplianceTemplate.WavelengthsTemplate.ToValidate)
                {
                    var wavelengthResult = new List<ValidatorResults>();
                    // Produces text such as "1310 nm;1550 nm", which is what
                    // OtdrWavelengthValidator compares against the template.
                    var wavelengthPresentInFile = GetWavelengthPresentInFile(fileData);
                    wavelengthResult = OtdrWavelengthValidator.Validate(otdrComplianceTemplate.WavelengthsTemplate
                        , wavelengthPresentInFile, fileName, fileType, ResourceManager, null);

                    if (wavelengthResult.Count > 0)
                    {
                        otdrValidatorResults.AddRange(wavelengthResult);
                    }
                }

                // The localized "TEST_PARAMETERS" string becomes the failed topic that is attached
                // to these results.
                ValidateTestParametersFields(fileData, fileName, fileType, otdrValidatorResults, wavelengthListFromTemplate, distanceUnit, ResourceManager.GetString("TEST_PARAMETERS"));
            }

            if (otdrComplianceTemplate.TestSettingsTemplate.ToValidate)
            {
                var resultListAfterCalculation = OtdrTestSettingValidator.Validate(otdrComplianceTemplate, fileData, fileName, fileType, true, ResourceManager);
                if (resultListAfterCalculation.Count > 0)
                {
                    otdrValidatorResults.AddRange(resultListAfterCalculation);
                }
            }
            if (otdrComplianceTemplate.ThresholdsTemplate.ToValidate)
            {
                // Threshold checks cover every single-pulse trace, or only the first bidirectional
                // pair.
                ValidateThresholdFields(fileData, fileName, fileType, otdrValidatorResults, distanceUnit);
            }
            if (otdrComplianceTemplate.EventTemplate.ToValidate) {
                // Events are checked before splitters. Splitter detection runs whenever the event
                // template is enabled, even when the splitter list above is null.
                ValidateEventFields(fileData, fileName, fileType, otdrValidatorResults, wavelengthListFromTemplate);
                ValidateSplitterDetection(fileData, fileName, otdrValidatorResults, splitterDetectionFromTemplate);
            }
            
            if(otdrComplianceTemplate.PfVerdictTemplate.ToValidate)
            {
                // A new calculator is made for each call. Its results are appended directly, and
                // an empty list adds nothing.
                var calcStatus = new OtdrStatusCalculation();
                otdrValidatorResults.AddRange(calcStatus.ValidatePfVerdict(fileData, fileName, fileType, distanceUnit));
            }

            return otdrValidatorResults;
        }

        /// <summary>
        /// Splitter thresholds apply only to single-pulse traces whose selected wavelength is not
        /// multimode, so a bidirectional-only file adds nothing here.
        /// </summary>
        private static void ValidateSplitterDetection(OtdrData fileData, string fileName, List<ValidatorResults> otdrValidatorResults, List<SplitterDetectionThreshold> splitterDetectionFromTemplate)
        {
           
                foreach (var singleTrace in fileData.SinglePulseTraces.Where((trace => !trace.SelectedWavelength.IsMultimode)))
                {
                    otdrValidatorResults.AddRange(OtdrEventValidator.ValidateSplitters(splitterDetectionFromTemplate, singleTrace, fileName));
                }
           
        }

        /// <summary>
        /// Gathers the distinct custom-identifier strings from all files, keeping the order in
        /// which they are first seen. It then hands the file count and these identifiers to the
        /// base check under the "OTDR" label.
        /// </summary>
        public List<ValidatorResults> ValidateMeasurement(List<OtdrData> otdrDataList)
        {
            var uniqueIdentifierList = new List<string>();
            var otdrValidatorResults = new List<ValidatorResults>();
            foreach (var fileData in otdrDataList)
            {
                var fileMeasurementList = GetFileMeasurementList(fileData);
                // Identifiers already seen are skipped. For example, files yielding ["A","B"] and
                // ["B","C"] give ["A","B","C"] alongside a file count of 2.
                foreach (var customIdentifier in fileMeasurementList.Where(customIdentifier => !uniqueIdentifierList.Contains(customIdentifier)))
                {
                    uniqueIdentifierList.Add(customIdentifier);
                }
            }
            
            var validationResults = base.ValidateMeasurement(otdrDataList.Count, uniqueIdentifierList, "OTDR");
            if (validationResults.Count > 0)
            {
                otdrValidatorResults.AddRange(validationResults);
            }

            return otdrValidatorResults;
        }

        /// <summary>
        /// Compares every ordered pair of files, so a matching pair is recorded under both paths,
        /// with each file listing its own trace. Keys may be GUID strings, and dictionaryBackup
        /// maps those keys to the real paths used in the report.
        /// </summary>
        public List<ValidatorResults> ValidateDuplicateMeasurement(Dictionary<string, OtdrData> otdrDataDictionary, Dictionary<Guid, string> dictionaryBackup)
        {
            var resultList = new List<ValidatorResults>();
            // When the template turns duplicate checking off, the result is empty and no file is
            // compared.
            if (!otdrComplianceTemplate.ToValidateDuplicateMeasurement)
            {
                return resultList;
            }

            var measureDictionary = new Dictionary<string, List<Measure>>();
            foreach (var filePath1 in otdrDataDictionary.Keys)
            {
                foreach (var filePath2 in otdrDataDictionary.Keys)
                {
                    // This skips a file compared with itself, but both orders of every other pair
                    // are still visited.
                    if (filePath1.Equals(filePath2)) continue;

                    var file1Data = otdrDataDictionary[filePath1];
                    var file2Data = otdrDataDictionary[filePath2];
                    // Single-pulse traces are compared when both files have them, otherwise
                    // bidirectional traces are compared when both files have those. A pair of
                    // files with mixed kinds adds nothing.
                    if (file1Data.SinglePulseTraces.Count > 0 && file2Data.SinglePulseTraces.Count > 0)
                    {
                        foreach (var file1Trace in file1Data.SinglePulseTraces)
                        {
                            foreach (var file2Trace in file2Data.SinglePulseTraces)
                            {
                                // This is the private static three-argument Equals below, not
                                // object.Equals. false selects the single-trace rules.
                                if (!Equals(file1Trace, file2Trace, false))
                                {
                                    continue;
                                }
                        
                                // A trace is added once for each other file that holds a match. A
                                // trace present in three files therefore appears twice in its own
                                // list and is reported twice.
                                if (measureDictionary.ContainsKey(filePath1))
                                {
                                    measureDictionary[filePath1].Add(file1Trace);
                                }
                                else
                                {
                                    measureDictionary.Add(filePath1, new List<Measure> { file1Trace });
                                }

                                // Stops at the first match in the other file, so a trace is added
                                // at most once per other file.
                                break;
                            }
                        }
                    }
                    else if (file1Data.BidirectionalTraces.Count > 0 && file2Data.BidirectionalTraces.Count > 0)
                    {
                        foreach (var file1Trace in file1Data.BidirectionalTraces)
                        {
                            {
                                foreach (var file2Trace in file2Data.BidirectionalTraces)
                                {
                                    // true selects the bidirectional rules, which compare whole
                                    // A-to-B and B-to-A pairs.
                                    if (!Equals(file1Trace, file2Trace, true))
                                    {
                                        continue;
                                    }
                                    
                                    if (measureDictionary.ContainsKey(filePath1))
                                    {
                                        measureDictionary[filePath1].Add(file1Trace);
                                    }
                                    else
                                    {
                                        measureDictionary.Add(filePath1, new List<Measure> { file1Trace });
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // No duplicates were found, so the report is empty.
            if (measureDictionary.Count <= 0)
            {
                return resultList;
            }
            
            foreach (var filePath in measureDictionary.Keys)
            {
                Guid tempGuid;
                string fullFilePath;             
                // Only GUID keys present in the backup map are resolved. Any other key is used as
                // the path itself, and Path.GetFileName then drops the directory for the report.
                if (Guid.TryParse(filePath, out tempGuid) && dictionaryBackup.Keys.Contains(tempGuid))
                {
                     fullFilePath = dictionaryBackup[tempGuid];
                }
                else
                {
                    fullFilePath = filePath;
                }
                foreach (var measurement in measureDictionary[filePath])
                {
                    switch (measurement)
                    {
                        // Bidirectional results also carry an identifier built from the A-to-B
                        // trace. Single-pulse results pass an empty identifier.
                        case BidirectionalTrace _:
                        {
                            var serialNumber = GetSerialNumber(measurement);
                            var identifier = GetIdentifier(measurement);
                            resultList.Add(GetValidateResultForDuplicateMeasurement(measurement,
                                Path.GetFileName(fullFilePath), serialNumber, identifier));
                            break;
                        }
                        case SinglePulseTrace _:
                        {
                            var serialNumber = GetSerialNumber(measurement);
                            resultList.Add(GetValidateResultForDuplicateMeasurement(measurement,
                                Path.GetFileName(fullFilePath), serialNumber, ""));
                            break;
                        }
                    }
                }
            }

            return resultList;
        }

        /// <summary>
        /// Joins cable Id, fiber Id, LocationA and LocationB with "; " and leaves out empty parts.
        /// For a pair, only the A-to-B trace is used. For example, cable "C1", no fiber Id,
        /// LocationA "L1" and no LocationB give "C1; L1".
        /// </summary>
        private string GetIdentifier(Measure measure)
        {
            var sb = new StringBuilder();
            if (measure is BidirectionalTrace bdrTrace)
            {
                sb.Append(GetIdentifier(bdrTrace.TraceAB));
            }
            else if (measure is SinglePulseTrace measurement)
            {
                if (measurement.CableInformation != null)
                {
                    // The text built so far is passed in, so the separator is added only once
                    // something is already there.
                    sb.Append(GetIdentifierValue(sb.ToString(),measurement.CableInformation.Id));
                }

                if (measurement.FiberInformation != null)
                {
                    sb.Append(GetIdentifierValue(sb.ToString(),measurement.FiberInformation.Id));
                    sb.Append(GetIdentifierValue(sb.ToString(),measurement.FiberInformation.LocationA));
                    sb.Append(GetIdentifierValue(sb.ToString(),measurement.FiberInformation.LocationB));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns id, preceded by "; " when the text built so far (v) is non-empty. A null or
        /// empty id returns an empty string, so it adds nothing and adds no separator.
        /// </summary>
        private static string GetIdentifierValue(string v, string id)
        {
            var sb = new StringBuilder();
            if (string.IsNullOrEmpty(id))
            {
                return sb.ToString();
            }

            if (!string.IsNullOrEmpty(v))
            {
                sb.Append(";");
                sb.Append(" ");
            }
            
            sb.Append(id);
            return sb.ToString();
        }

        /// <summary>
        /// For a single trace, returns the UnitA serial when UnitA exists, otherwise the UnitB
        /// serial, otherwise an empty string. For a pair, returns both direction serials joined by
        /// "; " with empty ones left out: "S1" and "S2" give "S1; S2", and "" and "S2" give "S2".
        /// </summary>
        private static string GetSerialNumber(Measure measurement)
        {
            switch (measurement)
            {
                case SinglePulseTrace trace:
                {
                    if (trace.UnitA != null) return trace.UnitA.SerialNumber;
                    if (trace.UnitB != null) return trace.UnitB.SerialNumber;
                    break;
                }
                case BidirectionalTrace measurementBdr:
                {
                    var sb = new StringBuilder();
                    var aToB = measurementBdr.TraceAB;
                    var bToA = measurementBdr.TraceBA;
                    var serialNumberA = GetSerialNumber(aToB);
                    var serialNumberB = GetSerialNumber(bToA);
                    if (!string.IsNullOrEmpty(serialNumberA))
                    {
                        sb.Append(serialNumberA);                        
                    }

                    // When the B-to-A serial is empty, only the A-to-B serial (or nothing) is
                    // returned, with no trailing separator.
                    if (string.IsNullOrEmpty(serialNumberB))
                    {
                        return sb.ToString();
                    }

                    if (!string.IsNullOrEmpty(serialNumberA))
                    {
                        sb.Append(";");
                        sb.Append(" ");
                        
                    }
                    sb.Append(serialNumberB);
                    return sb.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Decides whether two measures are the same capture. Pairs must agree on the pair
        /// timestamp, both direction timestamps, the UnitA serial of each direction, and the pair
        /// wavelength. Single traces must agree on timestamp, serial, model and wavelength.
        /// </summary>
        private static bool Equals(Measure measure, Measure measureToCompare, bool isBdr)
        {
            if (isBdr)
            {
                if (!(measure is BidirectionalTrace traces) ||
                    !(measureToCompare is BidirectionalTrace tracesToCompare))
                {
                    return false;
                }

                var firstAb = traces.TraceAB;
                var secondAb = tracesToCompare.TraceAB;
                var firstBa = traces.TraceBA;
                var secondBa = tracesToCompare.TraceBA;

                // A missing direction trace or a missing UnitA is read as an empty serial, so two
                // traces without UnitA agree on this point.
                var firstAbSerialNumber = (firstAb != null && firstAb.UnitA != null)? firstAb.UnitA.SerialNumber: string.Empty;
                var secondAbSerialNumber = (secondAb != null && secondAb.UnitA != null)? secondAb.UnitA.SerialNumber: string.Empty;
                var firstBaSerialNumber = (firstBa != null && firstBa.UnitA != null)? firstBa.UnitA.SerialNumber: string.Empty;
                var secondBaSerialNumber = (secondBa != null && secondBa.UnitA != null)? secondBa.UnitA.SerialNumber: string.Empty;
                
                // Traces match only when the pair's own timestamp and both direction timestamps
                // agree. A missing direction trace on either side makes the pair unequal.
                var result = traces.DateTime.Equals(tracesToCompare.DateTime) 
                             && firstAb != null && secondAb != null && firstBa != null && secondBa != null
                             && firstAb.DateTime.Equals(secondAb.DateTime)
                             && firstBa.DateTime.Equals(secondBa.DateTime);

                // The serial and wavelength comparisons are combined with the timestamp result
                // computed above.
                return firstBa != null && firstAb != null & result
                       && firstAbSerialNumber.Equals(secondAbSerialNumber)
                       && firstBaSerialNumber.Equals(secondBaSerialNumber)
                       && traces.Wavelength.Equals(tracesToCompare.Wavelength);
            }

            // Uses UnitA when both traces have it, otherwise UnitB when both have that. If neither
            // unit is shared, both stay null and the traces are unequal.
            UnitInformation firstUnitInformation = null;
            UnitInformation secondUnitInformation = null;
            if (measure.UnitA != null && measureToCompare.UnitA != null)
            {
                firstUnitInformation = measure.UnitA;
                secondUnitInformation = measureToCompare.UnitA;
            }
            else if (measure.UnitB != null && measureToCompare.UnitB != null)
            {
                firstUnitInformation = measure.UnitB;
                secondUnitInformation = measureToCompare.UnitB;
            }

            // The casts to SinglePulseTrace hold for this caller, because only the single-pulse
            // branch of ValidateDuplicateMeasurement passes false.
            return measure.DateTime.Equals(measureToCompare.DateTime) && firstUnitInformation != null &&
                   secondUnitInformation != null && firstUnitInformation.SerialNumber.Equals(secondUnitInformation.SerialNumber) &&
                   firstUnitInformation.ModelName.Equals(secondUnitInformation.ModelName) &&
                   ((SinglePulseTrace)measure).Wavelength.Equals(((SinglePulseTrace)measureToCompare).Wavelength);
        }

        /// <summary>
        /// Only the first trace of each kind is read. When a file has both kinds, the bidirectional
        /// result replaces the single-pulse one. A file with neither kind gives an empty list.
        /// </summary>
        private List<string> GetFileMeasurementList(OtdrData fileData)
        {
            var fileMeasurementList = new List<string>();
            if (fileData.SinglePulseTraces.Count > 0)
            {
                fileMeasurementList = CustomIdentifiersValidator.GetFileMeasurementList(fileData.SinglePulseTraces[0], otdrComplianceTemplate.CustomIdentifiers, null);
            }

            if (fileData.BidirectionalTraces.Count > 0)
            {
                fileMeasurementList = CustomIdentifiersValidator.GetFileMeasurementList(fileData.BidirectionalTraces[0].TraceAB, otdrComplianceTemplate.CustomIdentifiers, fileData.BidirectionalTraces[0].TraceBA);
            }

            return fileMeasurementList;
        }

        /// <summary>
        /// Each trace of the chosen kind is validated on its own, with single-pulse traces taking
        /// priority. The LINQ query is lazy and only runs inside the foreach, and empty results are
        /// filtered out before being appended.
        /// </summary>
        private void ValidateTestParametersFields(OtdrData fileData, string fileName, string fileType, List<ValidatorResults> otdrValidatorResults, string wavelengthListFromTemplate, Unit distanceUnit, string failedTopic)
        {
            if (fileData.SinglePulseTraces.Count > 0)
            {
                var result = fileData.SinglePulseTraces
                    .Select(singleTrace => OtdrTestParameterValidator.Validate(otdrComplianceTemplate.TestParametersTemplate, singleTrace, fileName, fileType, wavelengthListFromTemplate, distanceUnit, failedTopic))
                    .Where(otdrTestParameterValidatorResults => otdrTestParameterValidatorResults.Count > 0);

                foreach (var resultList in result)
                {
                    otdrValidatorResults.AddRange(resultList);
                }
            }
            else if (fileData.BidirectionalTraces.Count > 0)
            {
                var result = fileData.BidirectionalTraces
                    .Select(trace => OtdrTestParameterValidator.Validate(otdrComplianceTemplate.TestParametersTemplate, trace, fileName, fileType, wavelengthListFromTemplate, distanceUnit, failedTopic))
                    .Where(otdrTestParameterValidatorResults => otdrTestParameterValidatorResults.Count > 0);

                foreach (var resultList in result)
                {
                    otdrValidatorResults.AddRange(resultList);
                }
            }
        }

        /// <summary>
        /// Identification is read only from the first trace. For a pair, both directions go to the
        /// base class's five-argument Validate.
        /// </summary>
        private void ValidateIdentificationFields(OtdrData fileData, string fileName, string fileType, List<ValidatorResults> otdrValidatorResults)
        {
            if (fileData.SinglePulseTraces.Count > 0)
            {
                var result = Validate(fileData.SinglePulseTraces[0], fileName, fileType, null, false);
                if (result.Count > 0)
                {
                    otdrValidatorResults.AddRange(result);
                }
            }
            else if (fileData.BidirectionalTraces.Count > 0)
            {
                var result = Validate(fileData.BidirectionalTraces[0].TraceAB, fileName, fileType, fileData.BidirectionalTraces[0].TraceBA, false);
                if (result.Count > 0)
                {
                    otdrValidatorResults.AddRange(result);
                }
            }
        }

        /// <summary>
        /// Sorts by wavelength, converts metres to nanometres by multiplying by 1e9, and appends "
        /// nm;" to each. For example, traces at 1.55e-6 and 1.31e-6 give "1310 nm;1550 nm;", and
        /// Trim then removes the trailing ';'. Repeated wavelengths repeat, and no traces gives an
        /// empty string.
        /// </summary>
        private static string GetWavelengthPresentInFile(OtdrData fileData)
        {
            var wavelengthPresentInFile = string.Empty;
            if (fileData.SinglePulseTraces.Count > 0)
                wavelengthPresentInFile = fileData.SinglePulseTraces.OrderBy(a => a.Wavelength).Aggregate(wavelengthPresentInFile,
                    (current, trace) => current + ((trace.Wavelength * Math.Pow(10, 9)).ToString("F0") + " nm;"));
            else if (fileData.BidirectionalTraces.Count > 0)
                wavelengthPresentInFile = fileData.BidirectionalTraces.OrderBy(a => a.Wavelength).Aggregate(wavelengthPresentInFile,
                    (current, trace) => current + ((trace.Wavelength * Math.Pow(10, 9)).ToString("F0") + " nm;"));
            wavelengthPresentInFile = wavelengthPresentInFile.Trim(';');
            return wavelengthPresentInFile;
        }

        private void ValidateThresholdFields(OtdrData fileData, string fileName, string fileType, List<ValidatorResults> otdrValidatorResults, Unit distanceUnit)
        {
        
            // These flags are static on OtdrThresholdValidator, so they are shared by every caller
            // rather than held per instance. They are false both during this run and after it.
            OtdrThresholdValidator.ValidateIncludeSpanStart = false;
            OtdrThresholdValidator.ValidateIncludeSpanEnd = false;
            if (fileData.SinglePulseTraces.Count > 0)
            {
                var result = fileData.SinglePulseTraces
                    .Select(trace => OtdrThresholdValidator.Validate(otdrComplianceTemplate, trace, fileName, fileType, distanceUnit))
                    .Where(commonResults => commonResults.Count > 0);

                foreach (var resultList in result)
                {
                    otdrValidatorResults.AddRange(resultList);
                }
            }
            else if (fileData.BidirectionalTraces.Count > 0)
            {
                // For bidirectional files, only the first pair is checked.
                var result = OtdrThresholdValidator.Validate(otdrComplianceTemplate, fileData.BidirectionalTraces[0], fileName, fileType, distanceUnit);
                if (result.Count > 0)
                {
                    otdrValidatorResults.AddRange(result);
                }
            }
            OtdrThresholdValidator.ValidateIncludeSpanStart = false;
            OtdrThresholdValidator.ValidateIncludeSpanEnd = false;
        }

        private void ValidateEventFields(OtdrData fileData, string fileName, string fileType, List<ValidatorResults> otdrValidatorResults, string wavelengthListFromTemplate)
        {
            if (fileData.SinglePulseTraces.Count > 0)
            {
                // Only traces whose text, such as "1310 nm", appears in the template list are
                // checked. Contains is a substring test on the whole semicolon-separated string,
                // so "1310 nm;1550 nm" matches "1550 nm".
                var result = fileData.SinglePulseTraces
                    .Select(trace => new { trace, wavelength = (trace.Wavelength * Math.Pow(10, 9)).ToString("F0") + " nm" })
                    .Where(a => wavelengthListFromTemplate.Contains(a.wavelength))
                    .Select(a => OtdrEventValidator.Validate(otdrComplianceTemplate, a.trace, fileName))
                    .Where(commonResults => commonResults.Count > 0);

                foreach (var resultList in result)
                {
                    otdrValidatorResults.AddRange(resultList);
                }
            }
            else if (fileData.BidirectionalTraces.Count > 0)
            {
                // For bidirectional files, only the first pair is considered, and the method
                // returns with no results when that pair's wavelength is not in the template list.
                var wavelength = (fileData.BidirectionalTraces[0].Wavelength * Math.Pow(10, 9)).ToString("F0") + " nm";
                if (!wavelengthListFromTemplate.Contains(wavelength))
                {
                    return;
                }

                var result = OtdrEventValidator.Validate(otdrComplianceTemplate, fileData.BidirectionalTraces[0], fileName);
                if (result.Count > 0)
                {
                    otdrValidatorResults.AddRange(result);
                }
            }
        }

        /// <summary>
        /// Identification fields are corrected first for every trace. The remaining results are
        /// then split by FailedTopic, and each corrector receives only the results whose topic
        /// matches its resource string, together with otdrData.
        /// </summary>
        public void AutoCorrect(List<ValidatorResults> results, OtdrData otdrData, int fileIndex)
        {
            AutoCorrectIdentificationFields(results, otdrData, fileIndex);

            OtdrTestSettingCorrector.AutoCorrect(results.Where(r => r.FailedTopic == ResourceManager.GetString("TEST_SETTINGS")).ToList(), otdrData);
            TestEquipmentInformationCorrector.AutoCorrect(results.Where(r => r.FailedTopic == ResourceManager.GetString("Direction")).ToList(), otdrData, ResourceManager);
            OtdrThresholdCorrector.AutoCorrect(results.Where(r => r.FailedTopic == Resources.Thresholds).ToList(), otdrData, otdrComplianceTemplate.ThresholdsTemplate);
        }

        /// <summary>
        /// Calls the base three-argument AutoCorrect once for each trace, with single-pulse traces
        /// taking priority. For pairs, the A-to-B and B-to-A traces are passed separately.
        /// </summary>
        private void AutoCorrectIdentificationFields(List<ValidatorResults> results, OtdrData otdrData, int fileIndex)
        {
            if (otdrData.SinglePulseTraces.Count > 0)
            {
                foreach (var trace in otdrData.SinglePulseTraces)
                {
                    AutoCorrect(results, fileIndex, trace);
                }
            }
            else if (otdrData.BidirectionalTraces.Count > 0)
            {
                foreach (var trace in otdrData.BidirectionalTraces)
                {
                    AutoCorrect(results, fileIndex, trace.TraceAB);
                    AutoCorrect(results, fileIndex, trace.TraceBA);
                }
            }
        }
    }
}
