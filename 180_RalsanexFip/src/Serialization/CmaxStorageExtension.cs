/*
 * Converts fiber inspection measurements into an OpticalMeasurement data-contract record, turns
 * such a record back into a single-fiber CmaxV2Measure, and serializes the record to bytes.
 * ToDataContractMeasurement handles the multi-fiber CmaxV2MultiMeasures3Images format or a lone
 * single-fiber CmaxV2Measure. It fills the record through private helpers that each write into the
 * same OpticalMeasurement and its Measurement: verdicts, identification, hardware, versions,
 * per-fiber results, test configuration and zones. Tolerance counts are ints in the models and
 * strings in the contract, with int.MaxValue and "Any" mapped onto each other. ToCmaxV2Measure
 * rebuilds the setup zones first and only then attaches fiber results, matching zones by name and
 * criteria by size range.
 */
namespace Ralsanex.Fip.Serialization
{
    using Ralsanex.Fip.Extensions;
    using Ralsanex.Fip.Models;
    using Ralsanex.Fip.Models.DataContract;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Criteria = Ralsanex.Fip.Models.DataContract.Criteria;
    using Fiber = Ralsanex.Fip.Models.DataContract.Fiber;
    using Identification = Ralsanex.Fip.Models.DataContract.Identification;
    using Result = Ralsanex.Fip.Models.DataContract.Result;
    using Zone = Ralsanex.Fip.Models.DataContract.Zone;
    using FiberInformation = Ralsanex.Fip.Models.DataContract.FiberInformation;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class to help create a measurement for the cloud storage
    /// </summary>
    public static class CmaxStorageExtension
    {
        /// <summary>
        /// Text for an unbounded tolerance count. ConvertThresholdToString writes it for
        /// int.MaxValue, and ConvertThresholdToInt turns it back into int.MaxValue.
        /// </summary>
        private const string Any = "Any";
        /// <summary>
        /// Stamped on every record ToDataContractMeasurement returns, including one whose data
        /// matches neither branch.
        /// </summary>
        private const string JsonVersion = "1.0";

        /// <summary>
        /// Convert a <see cref="OpticalData"/> object into a <see cref="OpticalMeasurement"/>
        /// </summary>
        /// <param name="opticalData">The optical data to convert.</param>
        /// <param name="supportIdentification">Indicate if we use the identification of the optical data.</param>
        /// <param name="supportImage">Indicate if we support the image on the converted measurement.</param>
        /// <returns>The optical measruement created.</returns>
        public static OpticalMeasurement ToDataContractMeasurement(this OpticalData opticalData, bool supportIdentification, bool supportImage)
        {
            var opticalMeasurement = new OpticalMeasurement();
            // Every measurement-level field below, and every helper call, writes through this cast
            // reference to the record's Measurement.
            Ralsanex.Fip.Models.DataContract.Measurement measurement = (Ralsanex.Fip.Models.DataContract.Measurement)opticalMeasurement.Measurement;
            opticalMeasurement.JsonVersion = JsonVersion;
            // The multi-fiber format is checked first. Otherwise only the first measure is
            // converted when there is exactly one single-fiber measure. Data with no or several
            // single-fiber measures returns a record with only its version set.
            if (opticalData.IsCmaxV2MultiMeasures3Images())
            {
                // Only the first entry of Measures is read in this branch.
                var measure = opticalData.Measures[0] as CmaxV2MultiMeasures3Images;
                // A null GlobalResult gives Unknown, true gives Pass and false gives Fail.
                if (measure.GlobalResult.HasValue)
                {
                    opticalMeasurement.GlobalVerdict = measure.GlobalResult.Value ? StatusEnum.Pass : StatusEnum.Fail;
                }
                else
                {
                    opticalMeasurement.GlobalVerdict = StatusEnum.Unknown;
                }

                if (supportIdentification)
                {
                    // CreateBaseIdentification replaces Identification with a new object, so it
                    // must run before Frame is assigned on the next line.
                    CreateBaseIdentification(opticalMeasurement, measure);
                    opticalMeasurement.Identification.Frame = measure.Frame;
                    CreateIdentifiers(opticalMeasurement, measure);
                }

                // Only the location direction is carried over from the measure's fiber
                // information.
                if (measure.FiberInformation != null)
                {
                    opticalMeasurement.FiberInformation = new FiberInformation();
                    opticalMeasurement.FiberInformation.LocationDirection = measure.FiberInformation.LocationsDirection;
                }

                // Polarity is copied only when the PolarityAnalysis bit is set. A configuration
                // with only ContinuityAnalysis leaves Polarity at its default.
                if ((measure.MFConnectorInfo.AnalysisConfiguration & Models.AnalysisConfiguration.PolarityAnalysis) != 0)
                {
                    measurement.Polarity = measure.MFConnectorInfo.Polarity;
                }

                // These three calls run whether or not an analysis setup exists. CreateFibers adds
                // one Fiber per entry in FiberResults.
                CreateHardware(opticalMeasurement, measure);
                CreateVersions(measurement, measure);
                CreateFibers(measurement, measure, supportImage);

                // Features
                measurement.TestConfiguration = new TestConfiguration();
                // TestConfiguration is created before this check, so the flag assignments after
                // the if/else always have an object to write to.
                if (measure.AnalysisSetup != null)
                {
                    // Passing false makes the helper copy ConnectorSubType instead of Tip.
                    CreateTestConfiguration(measurement, measure.AnalysisSetup, false);

                    // Specific multimeasure parts
                    measurement.TestConfiguration.KeyOrientation = measure.MFConnectorInfo.IsUp;

                    CreateZones(measurement, measure.AnalysisSetup);
                    // Standards gets a single entry, the setup name, and only for non-custom
                    // setups.
                    if (!measure.AnalysisSetup.IsCustom)
                    {
                        opticalMeasurement.Standards = new List<string>();
                        opticalMeasurement.Standards.Add(measure.AnalysisSetup.Name);
                    }

                    // InspectionAnalysis becomes true as soon as one fiber has at least one zone
                    // result. If no fiber has any, this path leaves it unset.
                    foreach (var fiberResult in measure.FiberResults)
                    {
                        if (fiberResult.MFAnalysisResults != null && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
                        {
                            measurement.TestConfiguration.InspectionAnalysis = true;
                            break;
                        }
                    }

                    measurement.TestConfiguration.ExpectedPolarity = measure.MFConnectorInfo.PolarityExpected;
                    opticalMeasurement.TestConfigName = measure.AnalysisSetup.Name;
                }
                else
                {
                    measurement.TestConfiguration.InspectionAnalysis = false;
                }

                // Both analysis flags come straight from the bit mask, with or without a setup.
                // For example, a mask with both bits set makes both true.
                measurement.TestConfiguration.PolarityAnalysis = (measure.MFConnectorInfo.AnalysisConfiguration & Models.AnalysisConfiguration.PolarityAnalysis) != 0;
                measurement.TestConfiguration.ContinuityAnalysis = (measure.MFConnectorInfo.AnalysisConfiguration & Models.AnalysisConfiguration.ContinuityAnalysis) != 0;

                // Runs last because it reads MFConnectorInfo and FiberResults to set the polarity,
                // continuity and inspection verdicts on the same measurement.
                CreateMpoVerdict(measurement, measure);

                measurement.AnalysisDate = measure.AnalysisDate;
                opticalMeasurement.TestDateTime = measure.DateTime;
            }
            else if (opticalData.GetAllCmaxV2().Count == 1)
            {
                var measure = opticalData.Measures[0] as CmaxV2Measure;
                // When the result is valid, the global verdict also becomes the measurement's
                // InspectionVerdict. Otherwise only GlobalVerdict is set, to Unknown.
                if (measure.HasValidResult())
                {
                    opticalMeasurement.GlobalVerdict = measure.AnalysisSetup.Result.Pass ? StatusEnum.Pass : StatusEnum.Fail;
                    measurement.InspectionVerdict = opticalMeasurement.GlobalVerdict;
                }
                else
                {
                    opticalMeasurement.GlobalVerdict = StatusEnum.Unknown;
                }

                if (supportIdentification)
                {
                    CreateBaseIdentification(opticalMeasurement, measure);
                    opticalMeasurement.Identification.Frame = measure.Frame;
                    CreateIdentifiers(opticalMeasurement, measure);
                }

                if (measure.FiberInformation != null)
                {
                    opticalMeasurement.FiberInformation = new FiberInformation();
                    opticalMeasurement.FiberInformation.LocationDirection = measure.FiberInformation.LocationsDirection;
                }

                CreateHardware(opticalMeasurement, measure);
                CreateVersions(measurement, measure);
                CreateFibers(measurement, measure, supportImage);

                // In this branch TestConfiguration exists only when a setup exists. The analysis
                // flags are fixed: inspection on, continuity and polarity off.
                if (measure.AnalysisSetup != null)
                {
                    measurement.TestConfiguration = new TestConfiguration();
                    measurement.TestConfiguration.InspectionAnalysis = true;
                    measurement.TestConfiguration.ContinuityAnalysis = false;
                    measurement.TestConfiguration.PolarityAnalysis = false;

                    // Features
                    CreateTestConfiguration(measurement, measure.AnalysisSetup, true);

                    CreateZones(measurement, measure.AnalysisSetup);
                    if (!measure.AnalysisSetup.IsCustom)
                    {
                        opticalMeasurement.Standards = new List<string>();
                        opticalMeasurement.Standards.Add(measure.AnalysisSetup.Name);
                    }

                    opticalMeasurement.TestConfigName = measure.AnalysisSetup.Name;
                }

                // Common part
                measurement.AnalysisDate = measure.AnalysisDate;
                opticalMeasurement.TestDateTime = measure.DateTime;
            }
            return opticalMeasurement;
        }

        /// <summary>
        /// Writes the whole record with DataContractSerializer into a memory stream and returns its
        /// contents, which is the XML form that serializer produces. ToArray copies the buffer
        /// before the using block disposes the stream.
        /// </summary>
        public static byte[] OpticalMeasurementAsBytes(this OpticalMeasurement opticalMeasurement)
        {
            var ser = new DataContractSerializer(typeof(OpticalMeasurement));
            using (var ms = new MemoryStream())
            {
                ser.WriteObject(ms, opticalMeasurement);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Leaves Hardware unset when the probe information is missing. Probe serial and probe name
        /// go to UnitA's SerialNumber and ModelName, and the unit's own serial goes to
        /// PlatformSerialNumber. UnitA is written right after new Hardware(), so that constructor
        /// must supply it.
        /// </summary>
        private static void CreateHardware(OpticalMeasurement opticalMeasurement, Models.CmaxV2Measure measure)
        {
            if (measure.UnitInformationProbe != null)
            {
                opticalMeasurement.Hardware = new Hardware();
                opticalMeasurement.Hardware.UnitA.SerialNumber = measure.UnitInformationProbe.ProbeSerialNumber;
                opticalMeasurement.Hardware.UnitA.ModelName = measure.UnitInformationProbe.ProbeName;
                opticalMeasurement.Hardware.UnitA.PlatformSerialNumber = measure.UnitInformationProbe.SerialNumber;
            }
        }

        /// <summary>
        /// Same mapping as the single-fiber overload, for the multi-fiber measure type.
        /// </summary>
        private static void CreateHardware(OpticalMeasurement opticalMeasurement, CmaxV2MultiMeasures3Images measure)
        {
            if (measure.UnitInformationProbe != null)
            {
                opticalMeasurement.Hardware = new Hardware();
                opticalMeasurement.Hardware.UnitA.SerialNumber = measure.UnitInformationProbe.ProbeSerialNumber;
                opticalMeasurement.Hardware.UnitA.ModelName = measure.UnitInformationProbe.ProbeName;
                opticalMeasurement.Hardware.UnitA.PlatformSerialNumber = measure.UnitInformationProbe.SerialNumber;
            }
        }

        /// <summary>
        /// Each version is copied only when its source is present. A missing probe leaves
        /// ProbeFirmwareVersion unset even when the software version is copied.
        /// </summary>
        private static void CreateVersions(Models.DataContract.Measurement measurement, Models.CmaxV2Measure measure)
        {
            if (measure.AnalysisSoftwareVersion != null)
            {
                measurement.AnalysisSoftwareVersion = measure.AnalysisSoftwareVersion;                
            }

            if (measure.UnitInformationProbe != null)
            {
                measurement.ProbeFirmwareVersion = measure.UnitInformationProbe.ProbeFirmwareVersion;
            }
        }

        /// <summary>
        /// Same rules as the single-fiber overload.
        /// </summary>
        private static void CreateVersions(Models.DataContract.Measurement measurement, CmaxV2MultiMeasures3Images measure)
        {
            if (measure.AnalysisSoftwareVersion != null)
            {
                measurement.AnalysisSoftwareVersion = measure.AnalysisSoftwareVersion;
            }

            if (measure.UnitInformationProbe != null)
            {
                measurement.ProbeFirmwareVersion = measure.UnitInformationProbe.ProbeFirmwareVersion;
            }
        }

        /// <summary>
        /// Get a CmaxV2 measure from an OpticalMeasurement
        /// </summary>
        /// <param name="opticalMeasurement">Input Optical Measurement</param>
        /// <returns>The CmaxV2 measure</returns>
        public static Models.CmaxV2Measure ToCmaxV2Measure(this OpticalMeasurement opticalMeasurement)
        {
            var measure = new Models.CmaxV2Measure();

            // Analysis setup
            var measurement = (Ralsanex.Fip.Models.DataContract.Measurement)opticalMeasurement.Measurement;
            // TestConfiguration, its Zones and the Fibers list are read without null checks, so
            // the input record must carry all three.
            measure.AnalysisSetup = new Models.AnalysisSetup();

            measure.AnalysisSetup.CladdingSize = measurement.TestConfiguration.CladdingSize;
            measure.AnalysisSetup.ConnectorType = measurement.TestConfiguration.ConnectorType;
            measure.AnalysisSetup.FiberType = measurement.TestConfiguration.FiberType;
            measure.AnalysisSetup.AnalysisSensitivityMode = measurement.TestConfiguration.AnalysisSensitivityMode;
            measure.AnalysisSetup.Name = opticalMeasurement.TestConfigName;
            measure.AnalysisSetup.PolishingType = measurement.TestConfiguration.PolishingType;

            // Colors are not part of the contract, so the rebuilt setup gets empty color sets.
            measure.AnalysisSetup.ScratchColors = new Models.SetupColors();
            measure.AnalysisSetup.DefectColors = new Models.SetupColors();
            // Zones are rebuilt before fiber results are read, because the result loop below finds
            // zones and criteria among these rebuilt objects.
            foreach (var zone in measurement.TestConfiguration.Zones)
            {
                var criterionZone = new Models.Zone();
                foreach(var criterion in zone.DefectsCriteria)
                {
                    // The threshold string is turned back into a count: "Any" becomes int.MaxValue
                    // and "4" becomes 4. The new zone's criteria lists must already exist, since
                    // Add is called on them directly.
                    criterionZone.DefectsCriteria.Add(new Models.Criterion<Models.Defect>() { MaximumSize = criterion.MaximumSize, MinimumSize = criterion.MinimumSize, ToleranceCount = ConvertThresholdToInt(criterion.Threshold) });
                }

                criterionZone.ExternalDiameter = zone.ExternalDiameter;
                criterionZone.InternalDiameter = zone.InternalDiameter;
                criterionZone.IsDefectsAnalysisActive = zone.IsDefectsActive;
                criterionZone.IsScratchesAnalysisActive = zone.IsScratchesActive;
                criterionZone.Name = zone.Name;
                foreach (var criterion in zone.ScratchesCriteria)
                {
                    criterionZone.ScratchesCriteria.Add(new Models.Criterion<Models.Scratch>() { MaximumSize = criterion.MaximumSize, MinimumSize = criterion.MinimumSize, ToleranceCount = ConvertThresholdToInt(criterion.Threshold) });
                }

                measure.AnalysisSetup.Zones.Add(criterionZone);
            }

            // Fiber results
            foreach (var fiber in measurement.Fibers)
            {
                // Fibers with an Unknown verdict are skipped. Each other fiber overwrites
                // AnalysisSetup.Result and the zone results, so with several such fibers the last
                // one wins. If every fiber is Unknown, Result stays unset.
                if (fiber.Result.InspectionVerdict != StatusEnum.Unknown)
                {
                    measure.AnalysisSetup.Result = new Models.AnalysisResult() { AnalysisError = fiber.Result.AnalysisError, Pass = fiber.Result.InspectionVerdict == StatusEnum.Pass };

                    foreach (var fiberZone in fiber.Result.ZoneResults)
                    {
                        // Zone results whose name matches no rebuilt zone are dropped.
                        var zone = measure.AnalysisSetup.Zones.FirstOrDefault(x => x.Name == fiberZone.Name);
                        if (zone != null)
                        {
                            zone.Result = new Models.ZoneAnalysisResult() { AnalysisCompleted = fiberZone.AnalysisCompleted, Pass = fiberZone.ZoneVerdict == StatusEnum.Pass };

                            foreach (var defect in fiberZone.Defects)
                            {
                                // A criterion matches only on identical minimum and maximum sizes.
                                // On duplicates the first one wins, and a result with no match is
                                // dropped.
                                var criterion = zone.DefectsCriteria.FirstOrDefault(x => x.MaximumSize == defect.MaximumSize && x.MinimumSize == defect.MinimumSize);
                                if (criterion != null)
                                {
                                    // The model stores counts as lists of imperfections, so Count
                                    // placeholder objects are added. For example, Count 3 becomes
                                    // three empty Defect entries, and CreateFibers reads that back
                                    // as Imperfections.Count = 3.
                                    var criterionResults = new Models.CriterionAnalysisResults<Models.Defect>();
                                    // We add the number of defect
                                    for (int i = 0; i < defect.Count; i++)
                                    {
                                        criterionResults.Imperfections.Add(new Models.Defect());
                                    }

                                    // The criterion's pass flag is taken from the zone verdict.
                                    // The per-criterion CriteriaVerdict is not read.
                                    criterionResults.Pass = fiberZone.ZoneVerdict == StatusEnum.Pass;
                                    criterion.Results = criterionResults;
                                }
                            }

                            // Scratches follow the same size-range matching and placeholder
                            // counting as defects.
                            foreach (var scratch in fiberZone.Scratches)
                            {
                                var criterion = zone.ScratchesCriteria.FirstOrDefault(x => x.MaximumSize == scratch.MaximumSize && x.MinimumSize == scratch.MinimumSize);
                                if (criterion != null)
                                {
                                    var criterionResults = new Models.CriterionAnalysisResults<Models.Scratch>();
                                    for (int i = 0; i < scratch.Count; i++)
                                    {
                                        criterionResults.Imperfections.Add(new Models.Scratch());
                                    }

                                    criterionResults.Pass = fiberZone.ZoneVerdict == StatusEnum.Pass;
                                    criterion.Results = criterionResults;
                                }
                            }
                        }
                    }
                }
            }

            return measure;
        }

        /// <summary>
        /// The single-fiber measure always yields exactly one Fiber, numbered 1. SpecifyKind
        /// relabels the date as UTC without shifting its clock value. The caller assigns
        /// AnalysisDate again after this returns, and that later value is the one kept.
        /// </summary>
        private static void CreateFibers(Models.DataContract.Measurement measurement, CmaxV2Measure measure, bool supportImage)
        {
            measurement.Fibers = new List<Fiber>();
            var fiber = new Fiber();
            fiber.FocusLevel = measure.FocusLevel;
            fiber.FiberNumber = 1;
            measurement.AnalysisDate = DateTime.SpecifyKind(measure.AnalysisDate, DateTimeKind.Utc);

            if (supportImage)
            {
                // CapturedDrawingImage is converted without a null check. The result image is
                // added only when present.
                fiber.CaptureImage = measure.CapturedDrawingImage.GetBytes();
                if (measure.ResultDrawingImage != null)
                {
                    fiber.ResultImage = measure.ResultDrawingImage.GetBytes();
                }
            }

            var result = new Result();
            // With no setup the Result keeps its defaults. With a setup but no Result, the verdict
            // is Unknown. Pass or Fail is set only when AnalysisError is NoError.
            if (measure.AnalysisSetup != null)
            {
                if (measure.AnalysisSetup.Result != null)
                {
                    result.AnalysisError = measure.AnalysisSetup.Result.AnalysisError;
                    if (result.AnalysisError == AnalysisError.NoError)
                    {
                        result.InspectionVerdict = measure.AnalysisSetup.Result.Pass ? StatusEnum.Pass : StatusEnum.Fail;
                    }

                    // Every zone and every criterion must carry a Results object here, because
                    // Pass and Imperfections are read from them without checks.
                    foreach (var zone in measure.AnalysisSetup.Zones)
                    {
                        var zoneResult = new ZoneResult();
                        zoneResult.ZoneVerdict = zone.Result.Pass ? StatusEnum.Pass : StatusEnum.Fail;
                        zoneResult.AnalysisCompleted = zone.Result.AnalysisCompleted;
                        zoneResult.Name = zone.Name;
                        foreach (var defect in zone.DefectsCriteria)
                        {
                            // The count is the number of stored imperfections. The tolerance is
                            // written as text, with int.MaxValue becoming "Any".
                            zoneResult.Defects.Add(new CriteriaResult() { CriteriaVerdict = defect.Results.Pass ? StatusEnum.Pass : StatusEnum.Fail, Count = defect.Results.Imperfections.Count, MaximumSize = defect.MaximumSize, MinimumSize = defect.MinimumSize, Threshold = ConvertThresholdToString(defect.ToleranceCount) });
                        }

                        foreach (var scratch in zone.ScratchesCriteria)
                        {
                            zoneResult.Scratches.Add(new CriteriaResult() { CriteriaVerdict = scratch.Results.Pass ? StatusEnum.Pass : StatusEnum.Fail, Count = scratch.Results.Imperfections.Count, MaximumSize = scratch.MaximumSize, MinimumSize = scratch.MinimumSize, Threshold = ConvertThresholdToString(scratch.ToleranceCount) });
                        }

                        result.ZoneResults.Add(zoneResult);
                    }
                }
                else
                {
                    result.InspectionVerdict = StatusEnum.Unknown;
                }
            }

            fiber.Result = result;
            measurement.Fibers.Add(fiber);
        }

        /// <summary>
        /// Each fiber result becomes one Fiber. The three position images are looked up once up
        /// front, and a missing position yields null from FirstOrDefault.
        /// </summary>
        private static void CreateFibers(Models.DataContract.Measurement measurement, CmaxV2MultiMeasures3Images measure, bool supportImage)
        {
            measurement.Fibers = new List<Fiber>();
            var mfImageLeft = measure.MFImages.FirstOrDefault(mfImage => mfImage.ImgPosition == ImagePosition.Left);
            var mfImageMiddle = measure.MFImages.FirstOrDefault(mfImage => mfImage.ImgPosition == ImagePosition.Middle);
            var mfImageRight = measure.MFImages.FirstOrDefault(mfImage => mfImage.ImgPosition == ImagePosition.Right);

            foreach (var fiberResult in measure.FiberResults)
            {
                var fiber = new Fiber();
                // Any position other than Left or Middle takes the Right image's focus level.
                if (fiberResult.ImgPosition == ImagePosition.Left)
                {
                    fiber.FocusLevel = mfImageLeft.FocusLevel;
                }
                else if (fiberResult.ImgPosition == ImagePosition.Middle)
                {
                    fiber.FocusLevel = mfImageMiddle.FocusLevel;
                }
                else
                {
                    fiber.FocusLevel = mfImageRight.FocusLevel;
                }

                // The fiber number comes from the result's own Index, not from its position in the
                // list.
                fiber.FiberNumber = fiberResult.Index;

                if (supportImage)
                {
                    fiber.CaptureImage = fiberResult.CapturedImage.GetBytes();
                    if (fiberResult.ResultImage != null)
                    {
                        fiber.ResultImage = fiberResult.ResultImage.GetBytes();
                    }
                }

                var result = new Result();
                if (fiberResult.MFAnalysisResults != null)
                {
                    result.AnalysisError = fiberResult.MFAnalysisResults.AnalysisError;
                    // A verdict is set only when the analysis had no error and produced at least
                    // one zone result. Otherwise InspectionVerdict keeps its default.
                    if (result.AnalysisError == AnalysisError.NoError && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
                    {
                        result.InspectionVerdict = fiberResult.MFAnalysisResults.Pass ? StatusEnum.Pass : StatusEnum.Fail;
                    }

                    foreach (var fiberZone in fiberResult.MFAnalysisResults.FiberZoneAnalysisResults)
                    {
                        var zoneResult = new ZoneResult();
                        zoneResult.ZoneVerdict = fiberZone.Pass ? StatusEnum.Pass : StatusEnum.Fail;
                        zoneResult.AnalysisCompleted = fiberZone.AnalysisCompleted;
                        zoneResult.Name = fiberZone.Name;
                        foreach (var defect in fiberZone.Defects)
                        {
                            zoneResult.Defects.Add(new CriteriaResult() { CriteriaVerdict = defect.Results.Pass ? StatusEnum.Pass : StatusEnum.Fail, Count = defect.Results.Imperfections.Count, MaximumSize = defect.MaximumSize, MinimumSize = defect.MinimumSize, Threshold = ConvertThresholdToString(defect.ToleranceCount) });
                        }

                        foreach (var scratch in fiberZone.Scratches)
                        {
                            zoneResult.Scratches.Add(new CriteriaResult() { CriteriaVerdict = scratch.Results.Pass ? StatusEnum.Pass : StatusEnum.Fail, Count = scratch.Results.Imperfections.Count, MaximumSize = scratch.MaximumSize, MinimumSize = scratch.MinimumSize, Threshold = ConvertThresholdToString(scratch.ToleranceCount) });
                        }

                        result.ZoneResults.Add(zoneResult);
                    }
                }

                // Continuity is copied per fiber only when the ContinuityAnalysis bit is set in
                // the connector configuration.
                if ((measure.MFConnectorInfo.AnalysisConfiguration & Models.AnalysisConfiguration.ContinuityAnalysis) != 0)
                {
                    fiber.Continuity = fiberResult.Continuity;
                }

                fiber.Result = result;
                measurement.Fibers.Add(fiber);
            }
        }

        /// <summary>
        /// Builds a new list on every call, copying Level, Name and Value from CustomIDList in
        /// order. It takes the Measure base type, so both measure formats share it.
        /// </summary>
        private static void CreateIdentifiers(OpticalMeasurement jsonMeasure, Measure measure)
        {
            jsonMeasure.Identifiers = new List<Models.DataContract.Identifier>();

            foreach (var identifier in measure.CustomIDList)
            {
                jsonMeasure.Identifiers.Add(new Models.DataContract.Identifier() { Level = identifier.Level, Name = identifier.Name, Value = identifier.Value });
            }
        }

        /// <summary>
        /// Replaces any existing Identification. Job fields are copied only when JobInformation
        /// exists, and Geolocation is set only when the position differs from
        /// default(GeoCoordinate), in GeoCoordinate's ToString form.
        /// </summary>
        private static void CreateBaseIdentification(OpticalMeasurement opticalMeasurement, Measure measure)
        {
            opticalMeasurement.Identification = new Identification();
            if (measure.JobInformation != null)
            {
                opticalMeasurement.Identification.JobId = measure.JobInformation.Id;
                opticalMeasurement.Identification.CompanyName = measure.JobInformation.CompanyName;
                opticalMeasurement.Identification.CustomerName = measure.JobInformation.CustomerName;
            }

            opticalMeasurement.Identification.OperatorA = measure.OperatorA;
            opticalMeasurement.Identification.OperatorB = measure.OperatorB;
            opticalMeasurement.Identification.Comment = measure.Comment;
            if (measure.GeoPosition != default(GeoCoordinate))
            {
                opticalMeasurement.Identification.Geolocation = ((GeoCoordinate)measure.GeoPosition).ToString();
            }
        }

        /// <summary>
        /// The caller must create TestConfiguration first. isSingleFiber picks Tip for single fiber
        /// or ConnectorSubType for multi-fiber, and the other field is left untouched.
        /// </summary>
        private static void CreateTestConfiguration(Models.DataContract.Measurement measurement, Models.AnalysisSetup analysisSetup, bool isSingleFiber)
        {
            measurement.TestConfiguration.CladdingSize = analysisSetup.CladdingSize;
            measurement.TestConfiguration.ConnectorType = analysisSetup.ConnectorType;
            measurement.TestConfiguration.FiberType = analysisSetup.FiberType;
            measurement.TestConfiguration.AnalysisSensitivityMode = analysisSetup.AnalysisSensitivityMode;
            measurement.TestConfiguration.PolishingType = analysisSetup.PolishingType;
            if (isSingleFiber)
            {
                measurement.TestConfiguration.Tip = analysisSetup.Tip;
            }
            else
            {
                measurement.TestConfiguration.ConnectorSubType = analysisSetup.ConnectorSubType;
            }
        }

        /// <summary>
        /// Appends to TestConfiguration.Zones without clearing it, so calling this twice on one
        /// measurement duplicates every zone. The Zones list must already exist.
        /// </summary>
        private static void CreateZones(Models.DataContract.Measurement measurement, Models.AnalysisSetup analysisSetup)
        {
            foreach (var zone in analysisSetup.Zones)
            {
                var criterionZone = new Zone();
                foreach (var criterion in zone.DefectsCriteria)
                {
                    // Tolerance counts become text, so int.MaxValue is written as "Any" and 2 as
                    // "2".
                    criterionZone.DefectsCriteria.Add(new Criteria() { MaximumSize = criterion.MaximumSize, MinimumSize = criterion.MinimumSize, Threshold = ConvertThresholdToString(criterion.ToleranceCount) });
                }

                criterionZone.ExternalDiameter = zone.ExternalDiameter;
                criterionZone.InternalDiameter = zone.InternalDiameter;
                criterionZone.IsDefectsActive = zone.IsDefectsAnalysisActive;
                criterionZone.IsScratchesActive = zone.IsScratchesAnalysisActive;
                criterionZone.Name = zone.Name;
                foreach (var criterion in zone.ScratchesCriteria)
                {
                    criterionZone.ScratchesCriteria.Add(new Criteria() { MaximumSize = criterion.MaximumSize, MinimumSize = criterion.MinimumSize, Threshold = ConvertThresholdToString(criterion.ToleranceCount) });
                }

                measurement.TestConfiguration.Zones.Add(criterionZone);
            }
        }

        /// <summary>
        /// Polarity and continuity verdicts are set only when their configuration bit is set, and
        /// are otherwise left untouched. The inspection verdict is left untouched when there is no
        /// setup or no fiber has zone results.
        /// </summary>
        private static void CreateMpoVerdict(Models.DataContract.Measurement measurement, CmaxV2MultiMeasures3Images measure)
        {
            if ((measure.MFConnectorInfo.AnalysisConfiguration & Models.AnalysisConfiguration.PolarityAnalysis) != 0)
            {
                // An Unknown expected polarity gives None, since there is nothing to compare
                // against. Otherwise the verdict is Pass only when the measured polarity equals
                // the expected one.
                if (measure.MFConnectorInfo.PolarityExpected != Models.Polarity.Unknown)
                {
                    if (measure.MFConnectorInfo.Polarity != measure.MFConnectorInfo.PolarityExpected)
                    {
                        measurement.PolarityVerdict = StatusEnum.Fail;
                    }
                    else
                    {
                        measurement.PolarityVerdict = StatusEnum.Pass;
                    }
                }
                else
                {
                    measurement.PolarityVerdict = StatusEnum.None;
                }
            }

            if ((measure.MFConnectorInfo.AnalysisConfiguration & Models.AnalysisConfiguration.ContinuityAnalysis) != 0)
            {
                // Continuity starts at Pass and turns to Fail at the first fiber reporting
                // NoContinuity. An empty FiberResults list therefore stays Pass.
                measurement.ContinuityVerdict = StatusEnum.Pass;
                foreach (var fiberResult in measure.FiberResults)
                {
                    if (fiberResult.Continuity == Models.Continuity.NoContinuity)
                    {
                        measurement.ContinuityVerdict = StatusEnum.Fail;
                        break;
                    }
                }
            }

            if (measure.AnalysisSetup != null)
            {
                // Each fiber with zone results resets the verdict to Pass, and the first one that
                // analysed without error but did not pass sets Fail and stops the loop. For
                // example, fibers [pass, fail] give Pass then Fail. A fiber with an AnalysisError
                // counts as Pass here.
                foreach (var fiberResult in measure.FiberResults)
                {
                    if (fiberResult.MFAnalysisResults != null && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
                    {
                        measurement.InspectionVerdict = StatusEnum.Pass;
                        if (fiberResult.MFAnalysisResults.AnalysisError == AnalysisError.NoError && !fiberResult.MFAnalysisResults.Pass && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
                        {
                            measurement.InspectionVerdict = StatusEnum.Fail;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of ConvertThresholdToInt. int.MaxValue becomes "Any", and any other value
        /// becomes its decimal text, so 5 becomes "5".
        /// </summary>
        private static string ConvertThresholdToString(int value)
        {
            if (value == int.MaxValue)
            {
                return Any;
            }
            else
            {
                return value.ToString();
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive text "Any" maps to int.MaxValue. Anything else goes to
        /// int.Parse, which throws on null, non-numeric or out-of-range text, so "5" gives 5 but
        /// "any" throws.
        /// </summary>
        private static int ConvertThresholdToInt(string value)
        {
            if (value == Any)
            {
                return int.MaxValue;
            }
            else
            {
                return int.Parse(value);
            }
        }
    }
}
