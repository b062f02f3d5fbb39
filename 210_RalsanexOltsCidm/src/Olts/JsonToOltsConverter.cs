/*
 * Converts a CIDM OLTS measurement read from JSON into the Oltsx measurement model. The input can
 * come straight from a file through LoadJsonMeasurement, or be an object that is already loaded.
 * ToOltsMeasurement drives the work: it pins the thread culture and builds the target through
 * FillOltsMeasurement. That method hands each section to its own helper: units, test
 * configuration, thresholds, acquisitions, results, link elements and references. The validator
 * and the standards lookup then run on the finished object. Where a CIDM type and an Oltsx type
 * share a name, the Oltsx one is written with its full namespace. Enum and number fields arrive as
 * strings and are read through TryParseEnum, TryParseDouble and TryParseInt, which map unparseable
 * text to a default instead of throwing.
 */
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using static Ralsanex.Olts.Cidm.OltsStorage.Json;
using System;
using Convert = System.Convert;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// Holds no state; every method is static and builds new Oltsx objects from its arguments, so
    /// concurrent calls share nothing but the per-thread culture that ToOltsMeasurement changes and
    /// restores.
    /// </summary>
    static public class JsonToOltsConverter
    {
        /// <summary>
        /// Converts a CIDM OLTS measure into a OltsxMeasurement.
        /// </summary>
        /// <param name="measure"></param>
        /// <returns></returns>
        static public Ralsanex.Oltsx.OltsMeasurement ToMeasure(OltsOpticalMeasurement measure)
        {
            // Passing false makes the conversion run under a cloned invariant culture, so numeric
            // text is read the same way whatever culture the calling thread has.
            var data = ToOltsMeasurement(measure, false);
            return data;
        }

        /// <summary>
        /// Loads a json measurement.
        /// </summary>
        /// <param name="filePath"></param>
        static public OltsData LoadJsonMeasurement(string filePath)
        {
            // The storage is asked for an OltsOpticalMeasurement, and the result is cast to that
            // type before conversion; a different runtime type makes the cast throw.
            var cidmData = new JsonStorage().LoadFromFile(filePath, typeof(OltsOpticalMeasurement));
            var m = ToMeasure((OltsOpticalMeasurement)cidmData);
            // The result is a container holding exactly one converted measure.
            var oltsxData = new OltsData();
            oltsxData.Measures.Add(m);
            return oltsxData;
        }

        /// <summary>
        /// Converts the CIDM OLTS data format and data into the OLTS data format
        /// </summary>
        /// <param name="opticalMeasurement"></param>
        /// <param name="useThreadFormatter"></param>
        /// <returns></returns>
        static public Ralsanex.Oltsx.OltsMeasurement ToOltsMeasurement(OltsOpticalMeasurement opticalMeasurement, bool useThreadFormatter)
        {
            // A null input gives a null result, without touching the thread culture.
            if (opticalMeasurement == null)
            {
                return null;
            }
            // Both cultures are captured before anything changes so the finally block can put them
            // back, even when parsing below throws.
            var currentThreadInfo = Thread.CurrentThread.CurrentCulture;
            var currentUIThreadInfo = Thread.CurrentThread.CurrentUICulture;
            var oltsMeasure = new Ralsanex.Oltsx.OltsMeasurement();
            try
            {
                CultureInfo setCulture;
                // With the thread formatter the caller's culture is used as is and the thread is
                // left alone; otherwise the invariant culture is forced for the duration of the
                // call.
                if (useThreadFormatter)
                {
                    setCulture = CultureInfo.CurrentCulture;
                }
                else
                {
                    // InvariantCulture itself is read-only, so it is cloned before its number
                    // format can be edited.
                    setCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                    // Removing the group separator keeps number text from being read or written
                    // with a thousands grouping character under this culture.
                    setCulture.NumberFormat.NumberGroupSeparator = string.Empty;
                    // TryParseDouble and TryParseInt call Convert, which reads the current thread
                    // culture, so setting it here is what makes "45.5" parse as 45.5 in every
                    // helper called below.
                    Thread.CurrentThread.CurrentCulture = setCulture;
                    Thread.CurrentThread.CurrentUICulture = setCulture;
                }
                var cidmMeasure = opticalMeasurement.measurement;
                var cidmBrief = opticalMeasurement.brief;
                // Boolean.Parse accepts only "true" or "false" in any letter case (surrounding
                // white space allowed); other text throws FormatException and null throws
                // ArgumentNullException, and either ends the conversion after the finally block
                // restores the culture.
                var lastPassRequired = Boolean.Parse(cidmMeasure.TestConfiguration.ActiveCertification);
                // The comparison is ordinal and case-sensitive, so only the exact text "Bidir"
                // marks the fiber as bidirectional; a missing FiberInformation counts as not
                // bidirectional.
                var isBidir = cidmBrief.FiberInformation != null && "Bidir".Equals(cidmBrief.FiberInformation.LocationDirection);
                var resultX = new MeasureResults(cidmMeasure.Key, isBidir, lastPassRequired, false);
                var bidirLossFormula = TryParseEnum<ValueFormula>(cidmMeasure.TestConfiguration.BidirLossFormula);
                var mainUnitCloserTo = TryParseEnum<PonUnitCloserTo>(cidmMeasure.TestConfiguration.MainUnitCloserTo);
                var fiberResults = new FiberResults(resultX, resultX.IsBidir, bidirLossFormula, mainUnitCloserTo);
                var isDuplex = resultX.IsDuplex;
                // The Oltsx object is built first because the validator and FillStandards below
                // read it; in particular FillStandards writes into its TestConfiguration, which
                // this call creates.
                oltsMeasure = FillOltsMeasurement(cidmMeasure, cidmBrief, setCulture);
                // The validator result is a MeasureResults whose length information is completed
                // by the next steps.
                var lastResults = OltsValidator.CurrentValidator.ValidateMeasure(oltsMeasure, true, UnitRole.PonA);
                // An unknown or missing distance unit becomes the default value of Unit.
                var lengthUnit = TryParseEnum<Unit>(cidmMeasure.ApplicationDistanceUnit);
                lastResults.LengthInfo.LengthUnit = lengthUnit;
                // Copies the standard keys of the CIDM test configuration into the measurement
                // being returned.
                FillStandards(oltsMeasure, lastResults, cidmBrief, cidmMeasure.TestConfiguration);
                // Writes the brief's link length and length verdict into the validator result.
                FillLinkResults(lastResults, cidmBrief);

                return oltsMeasure;
            }
            finally
            {
                // Restores the original cultures on every exit path, including after a parse
                // exception, so the thread leaves the call in the state it entered.
                Thread.CurrentThread.CurrentCulture = currentThreadInfo;
                Thread.CurrentThread.CurrentUICulture = currentUIThreadInfo;
            }
        }

        /// <summary>
        /// Builds the fiber description from the brief; type and direction are copied only when the
        /// brief has FiberInformation, but the Id is always looked up.
        /// </summary>
        static private Ralsanex.Kernos.Optical.FiberInformation FillFiberInformation(OltsBrief brief)
        {
            var fiberInformation = new Ralsanex.Kernos.Optical.FiberInformation();
            if (brief.FiberInformation != null)
            {
                fiberInformation.Type = brief.FiberInformation.FiberType;
                // A direction text that matches no LocationsDirection member falls back to the
                // enum's default value.
                var locationDirection = TryParseEnum<LocationsDirection>(brief.FiberInformation.LocationDirection);
                fiberInformation.LocationsDirection = locationDirection;
            }
            // The Id is the value of the first identifier whose name is exactly "Fiber ID", or
            // null when there is none; brief.Identifiers must not be null, since Where throws on a
            // null source.
            fiberInformation.Id = brief.Identifiers.Where(x => x.Name == "Fiber ID").Select(x => x.Value).FirstOrDefault();
            return fiberInformation;
        }

        /// <summary>
        /// Copies every CIDM custom ID configuration field by field into a new collection, keeping
        /// the input order.
        /// </summary>
        static private CustomIDConfigurationCollection FillCustomIdConfigurations(OltsMeasurement opticalMeasurement)
        {
            var customIdConfigs = new CustomIDConfigurationCollection();
            foreach (CustomIdConfiguration idConfig in opticalMeasurement.CustomIdConfigurations)
            {
                // The textual ID is matched to an AutoNamingField name ignoring case; an unmatched
                // text gives the default AutoNamingField instead of failing the conversion.
                var level = TryParseEnum<AutoNamingField>(idConfig.ID);
                var config = new OltsCustomIDConfiguration()
                {
                    AutoIncrement = idConfig.AutoIncrement,
                    CurrentIncrementValue = idConfig.CurrentIncrementValue,
                    DuplexValue = idConfig.DuplexValue,
                    ID = level,
                    IncludeInFilename = idConfig.IncludeInFilename,
                    IncrementFormat = idConfig.IncrementFormat,
                    IncrementStart = idConfig.IncrementStart,
                    IncrementStep = idConfig.IncrementStep,
                    IncrementStop = idConfig.IncrementStop,
                    Level = idConfig.Level,
                    Name = idConfig.Name,
                    Value = idConfig.Value
                };
                customIdConfigs.Add(config);
            }
            return customIdConfigs;
        }

        /// <summary>
        /// Copies level, name and value of every identifier in the brief, in order, including the
        /// "Fiber ID" entry that FillFiberInformation also reads.
        /// </summary>
        static public CustomIDCollection FillCustomIdendifer(OltsBrief brief)
        {
            var customIdentifers = new CustomIDCollection();
            foreach (Identifier idendifier in brief.Identifiers)
            {
                var customID = new OltsCustomID()
                {
                    Level = idendifier.Level,
                    Name = idendifier.Name,
                    Value = idendifier.Value
                };
                customIdentifers.Add(customID);
            }
            return customIdentifers;
        }

        /// <summary>
        /// Reads the geolocation as "latitude,longitude", for example "45.5,-73.6" gives latitude
        /// 45.5 and longitude -73.6 under the invariant culture.
        /// </summary>
        static private GeoCoordinate FillGeoCoordinate(Identification ident)
        {
            var geolocation = new GeoCoordinate();
            // An empty or null geolocation leaves the default-constructed coordinate.
            if (String.IsNullOrEmpty(ident.Geolocation) == false)
            {
                var geos = ident.Geolocation.Split(',');
                // Only exactly two parts are accepted; "45,5,-73,6" splits into four and keeps the
                // default coordinate.
                if (geos.Length == 2)
                {
                    Double latitude = 0, longitude = 0;
                    // A part that fails to parse becomes 0 while the other keeps its value, so
                    // "45.5,abc" gives latitude 45.5 and longitude 0.
                    TryParseDouble(geos[0], out latitude);
                    TryParseDouble(geos[1], out longitude);
                    geolocation = new GeoCoordinate(latitude, longitude);
                }
            }
            return geolocation;
        }

        /// <summary>
        /// Called by FillOltsMeasurement only when the brief has an Identification, which the
        /// operator fields at the end read directly.
        /// </summary>
        static private TestMetadata FillTestMetadata(OltsBrief brief, CultureInfo cultureInfo)
        {
            var testMetadata = new TestMetadata();
            var identification = brief.Identification;
            testMetadata.Name = brief.TestName;

            if (identification != null)
            {
                // Job information is created only from an Identification; without one,
                // JobInformation stays as the new TestMetadata leaves it.
                testMetadata.JobInformation = new JobInformation();
                testMetadata.JobInformation.CompanyName = identification.CompanyName;
                testMetadata.JobInformation.Comment = identification.Comment;
                testMetadata.JobInformation.CustomerName = identification.CustomerName;
                testMetadata.JobInformation.Id = identification.JobId;
            }
            // Custom fields and fiber information are filled from the brief's identifiers
            // regardless of Identification.
            testMetadata.CustomFields = FillCustomIdendifer(brief);
            testMetadata.FiberInformation = FillFiberInformation(brief);
            testMetadata.Operator = identification.OperatorA;
            testMetadata.OperatorB = identification.OperatorB;
            return testMetadata;
        }

        /// <summary>
        /// Maps the CIDM measurement and its brief onto a fresh Oltsx measurement. Scalar fields
        /// are copied directly and enum strings go through TryParseEnum. Each optional section is
        /// converted only when it is present in the input, so an absent section leaves the target
        /// property as the new object sets it.
        /// </summary>
        static private Ralsanex.Oltsx.OltsMeasurement FillOltsMeasurement(OltsMeasurement jsonMeasurement, OltsBrief brief, CultureInfo cultureInfo)
        {
            // The brief's global verdict string becomes the measure state; an unknown verdict
            // yields the default MeasureState.
            var state = TryParseEnum<MeasureState>(brief.GlobalVerdict);
            var completionStatus = TryParseEnum<CompletionStatus>(jsonMeasurement.CompletionStatus);
            var separator = TryParseEnum<AutoNamingSeparator>(jsonMeasurement.Separator);
            var oltsMeasurement = new Ralsanex.Oltsx.OltsMeasurement()
            {
                CompletionStatus = completionStatus
            };
            oltsMeasurement.DateTime = brief.TestDateTime;
            oltsMeasurement.Duration = brief.TestDuration;
            oltsMeasurement.Errors = jsonMeasurement.Errors;
            oltsMeasurement.Hidden = jsonMeasurement.Hidden;
            oltsMeasurement.Key = jsonMeasurement.Key;
            oltsMeasurement.Length = jsonMeasurement.Length;
            // Each acquisition stays null when the CIDM one is null; otherwise both of its
            // directions are converted.
            oltsMeasurement.LengthAcquisition = ConvertCidmAcquisition(jsonMeasurement.LengthAcquisition);
            oltsMeasurement.LengthMeasurement = jsonMeasurement.LengthMeasurement;
            oltsMeasurement.LossAcquisition = ConvertCidmAcquisition(jsonMeasurement.LossAcquisition);
            oltsMeasurement.LossMeasurement = jsonMeasurement.LossMeasurement;
            oltsMeasurement.Macrobend = jsonMeasurement.Macrobend;
            oltsMeasurement.OrlAcquisition = ConvertCidmAcquisition(jsonMeasurement.OrlAcquisition);
            oltsMeasurement.OrlTesting = jsonMeasurement.OrlTesting;
            // Path information is not read from the input; a new empty instance is always set.
            oltsMeasurement.PathInformation = new PathInformation();
            oltsMeasurement.ReferenceKey = jsonMeasurement.ReferenceKey;
            oltsMeasurement.Separator = separator;
            oltsMeasurement.SourceEmissionDisabled = jsonMeasurement.SourceEmissionDisabled;
            oltsMeasurement.State = state;
            oltsMeasurement.TestConfiguration = FillOltsTestConfiguration(jsonMeasurement, brief);
            oltsMeasurement.TestName = brief.TestName;
            // Hardware must be present; a null unit inside it yields an empty OltsUnitInformation
            // rather than null.
            oltsMeasurement.UnitA = FillOltsUnit(jsonMeasurement.Hardware.UnitA);
            oltsMeasurement.UnitB = FillOltsUnit(jsonMeasurement.Hardware.UnitB);
            oltsMeasurement.WavelengthsUsed = jsonMeasurement.WavelengthsUsed;
            // Comment, metadata and geoposition all depend on Identification, and FillTestMetadata
            // reads it without its own null check, so this guard is needed.
            if (brief.Identification != null)
            {
                oltsMeasurement.Comment = brief.Identification.Comment;
                oltsMeasurement.TestMetadata = FillTestMetadata(brief, cultureInfo);
                oltsMeasurement.GeoPosition = FillGeoCoordinate(brief.Identification);
            }
            // An empty configuration list is treated like a missing one and no collection is
            // assigned.
            if (jsonMeasurement.CustomIdConfigurations != null && jsonMeasurement.CustomIdConfigurations.Count > 0)
            {
                oltsMeasurement.CustomIDConfigurationList = FillCustomIdConfigurations(jsonMeasurement);
            }
            // A missing measurement id links to Guid.Empty; a present one must be a valid Guid
            // string, or the Guid constructor throws FormatException.
            if ((brief.MeasurementId == null))
            {
                oltsMeasurement.Link = Guid.Empty;
            }
            else
            {
                oltsMeasurement.Link = new Guid(brief.MeasurementId);
            }
            // Each result set is converted only when present; FillOltsDirectionResults picks the
            // matching input collection from the ResultsType passed.
            if (jsonMeasurement.ABResults != null)
            {
                oltsMeasurement.ABResults = FillOltsDirectionResults(jsonMeasurement, ResultsType.AB);
            }
            if (jsonMeasurement.BAResults != null)
            {
                oltsMeasurement.BAResults = FillOltsDirectionResults(jsonMeasurement, ResultsType.BA);
            }
            if (jsonMeasurement.Results != null)
            {
                oltsMeasurement.Results = FillOltsDirectionResults(jsonMeasurement, ResultsType.Result);
            }
            if (jsonMeasurement.OpticalCharacteristics != null)
            {
                oltsMeasurement.OpticalCharacteristics = FillOltsOpticalCharacteristics(jsonMeasurement);
            }
            // Only the element type is carried over, parsed by name ignoring case, with the enum
            // default for unknown text.
            if (jsonMeasurement.ExpectedLinkElements != null)
            {
                oltsMeasurement.ExpectedLinkElements = new Ralsanex.Oltsx.LinkElementCollection();
                foreach (LinkElement expectedLinkElement in jsonMeasurement.ExpectedLinkElements)
                {
                    var type = TryParseEnum<LinkElementType>(expectedLinkElement.Type);
                    oltsMeasurement.ExpectedLinkElements.Add(new Ralsanex.Oltsx.LinkElement() { Type = type });
                }
            }
            // A reference is converted only when it has results in at least one direction;
            // otherwise the target keeps whatever reference the new measurement object sets.
            if (jsonMeasurement.Reference != null)
            {
                if (jsonMeasurement.Reference.ABResults != null || jsonMeasurement.Reference.BAResults != null)
                {
                    oltsMeasurement.Reference = FillOltsReference(jsonMeasurement);
                }
            }
            return oltsMeasurement;
        }

        /// <summary>
        /// Dispatches on the runtime type of the CIDM reference and lets that type's ToOltsx
        /// produce the result.
        /// </summary>
        static private Ralsanex.Oltsx.Reference FillOltsReference(OltsMeasurement jsonMeasurement)
        {
            // The checks run in a fixed order and the first match wins; if one listed type derives
            // from another, the earlier test takes it.
            if (jsonMeasurement.Reference is SimplexSideBySideOneCord)
            {
                return (jsonMeasurement.Reference as SimplexSideBySideOneCord).ToOltsx();
            }
            if (jsonMeasurement.Reference is SimplexSideBySideTwoCords)
            {
                return (jsonMeasurement.Reference as SimplexSideBySideTwoCords).ToOltsx();
            }
            if (jsonMeasurement.Reference is SimplexSideBySideThreeCords)
            {
                return (jsonMeasurement.Reference as SimplexSideBySideThreeCords).ToOltsx();
            }
            if (jsonMeasurement.Reference is SimplexNoReference)
            {
                return (jsonMeasurement.Reference as SimplexNoReference).ToOltsx();
            }
            if (jsonMeasurement.Reference is SimplexLoopback)
            {
                return (jsonMeasurement.Reference as SimplexLoopback).ToOltsx();
            }
            if (jsonMeasurement.Reference is Pritalia930SimplexLoopback)
            {
                return (jsonMeasurement.Reference as Pritalia930SimplexLoopback).ToOltsx();
            }
            if (jsonMeasurement.Reference is Pritalia930SimplexNoReference)
            {
                return (jsonMeasurement.Reference as Pritalia930SimplexNoReference).ToOltsx();
            }
            if (jsonMeasurement.Reference is Pritalia930SimplexSideBySideThreeCords)
            {
                return (jsonMeasurement.Reference as Pritalia930SimplexSideBySideThreeCords).ToOltsx();
            }
            if (jsonMeasurement.Reference is Pritalia930SimplexSideBySideTwoCords)
            {
                return (jsonMeasurement.Reference as Pritalia930SimplexSideBySideTwoCords).ToOltsx();
            }
            // A reference of any other type becomes an empty Oltsx Reference instead of null.
            return new Ralsanex.Oltsx.Reference();
        }

        /// <summary>
        /// Converts one entry per wavelength; every entry must carry FiberCharacteristics, as its
        /// fields are read without a null check.
        /// </summary>
        static private Ralsanex.Oltsx.OpticalCharacteristicsCollection FillOltsOpticalCharacteristics(OltsMeasurement jsonMeasurement)
        {
            var oltsxOptChar = new Ralsanex.Oltsx.OpticalCharacteristicsCollection();
            foreach (OpticalCharacteristics cidmOpticChar in jsonMeasurement.OpticalCharacteristics)
            {
                // The fiber type text is parsed ignoring case, and unknown text gives the default
                // FiberTypes.
                var fiberType = TryParseEnum<FiberTypes>(cidmOpticChar.FiberCharacteristics.FiberType);
                oltsxOptChar.Add(new Ralsanex.Oltsx.OpticalCharacteristics()
                {
                    Wavelength = cidmOpticChar.Wavelength,
                    FiberCharacteristics = new Ralsanex.Oltsx.PhysicalFiberCharacteristics(
                        fiberType,
                        cidmOpticChar.FiberCharacteristics.StartPosition,
                        cidmOpticChar.FiberCharacteristics.Ior,
                        cidmOpticChar.FiberCharacteristics.Rbs,
                        cidmOpticChar.FiberCharacteristics.HelixFactor,
                        cidmOpticChar.FiberCharacteristics.TypicalFiberAttenuation,
                        cidmOpticChar.FiberCharacteristics.MinimumFiberAttenuation,
                        cidmOpticChar.FiberCharacteristics.MaximumFiberAttenuation)
                });
            }
            return oltsxOptChar;
        }

        /// <summary>
        /// Selects the CIDM collection for the requested direction and copies each result,
        /// converting the two accuracy strings to ValueAccuracy.
        /// </summary>
        static private Ralsanex.Oltsx.ResultsCollection FillOltsDirectionResults(OltsMeasurement jsonMeasurement, ResultsType type)
        {
            var oltsxResults = new Ralsanex.Oltsx.ResultsCollection();
            ResultsCollection directionResults;
            // Any type other than BA or Result, including AB, reads the AB collection; the caller
            // guarantees the chosen collection is not null.
            switch (type)
            {
                case ResultsType.BA:
                    directionResults = jsonMeasurement.BAResults;
                    break;
                case ResultsType.Result:
                    directionResults = jsonMeasurement.Results;
                    break;
                default:
                    directionResults = jsonMeasurement.ABResults;
                    break;
            }
            foreach (Results result in directionResults)
            {
                var lossAccuracy = TryParseEnum<ValueAccuracy>(result.LossAccuracy);
                var orlAccuracy = TryParseEnum<ValueAccuracy>(result.OrlAccuracy);
                oltsxResults.Add(new Ralsanex.Oltsx.Results()
                {
                    Wavelength = result.Wavelength,
                    Length = result.Length,
                    Loss = result.Loss,
                    Orl = result.Orl,
                    LossAccuracy = lossAccuracy,
                    OrlAccuracy = orlAccuracy,
                    OrlSensitivity = result.OrlSensitivity
                });
            }
            return oltsxResults;
        }

        /// <summary>
        /// Builds the Oltsx test configuration from the CIDM one. Enum strings are parsed by name,
        /// and both custom and manual thresholds are converted, so both threshold objects must
        /// exist in the input. The Wavelength property starts as a new empty TestConfigWavelength.
        /// </summary>
        static private Ralsanex.Oltsx.OltsTestConfiguration FillOltsTestConfiguration(OltsMeasurement cidmMeasure, OltsBrief brief)
        {
            var referenceMethod = TryParseEnum<ReferenceMethod>(cidmMeasure.TestConfiguration.ReferenceMethod);
            var testCordGrade = TryParseEnum<TestCordGrade>(cidmMeasure.TestConfiguration.TestCordType);
            var bidirLossFormula = TryParseEnum<ValueFormula>(cidmMeasure.TestConfiguration.BidirLossFormula);
            var mapperAction = TryParseEnum<MapperAction>(cidmMeasure.TestConfiguration.MapperAction);
            var fiberTypes = TryParseEnum<FiberTypes>(cidmMeasure.TestConfiguration.FiberType);
            var mainUnitClosedTo = TryParseEnum<PonUnitCloserTo>(cidmMeasure.TestConfiguration.MainUnitCloserTo);
            var oltsTestConfig = new Ralsanex.Oltsx.OltsTestConfiguration()
            {
                Key = cidmMeasure.TestConfiguration.Key,
                Name = cidmMeasure.TestConfiguration.Name,
                Flags = cidmMeasure.TestConfiguration.Flags,
                ReferenceMethod = referenceMethod,
                TestCordType = testCordGrade,
                BidirLossFormula = bidirLossFormula,
                MapperAction = mapperAction,
                FiberTypes = fiberTypes,
                NbConnectors = cidmMeasure.TestConfiguration.NbConnectors,
                NbSplices = cidmMeasure.TestConfiguration.NbSplices,
                NbCassettes = cidmMeasure.TestConfiguration.NbCassettes,
                RefGradeMmVerifMaxLoss = cidmMeasure.TestConfiguration.RefGradeMmVerifMaxLoss,
                RefGradeSmVerifMaxLoss = cidmMeasure.TestConfiguration.RefGradeSmVerifMaxLoss,
                StdGradeVerifMaxLoss = cidmMeasure.TestConfiguration.StdGradeVerifMaxLoss,
                RefGradeMaxNegativeLoss = cidmMeasure.TestConfiguration.RefGradeMaxNegativeLoss,
                StdGradeMaxNegativeLoss = cidmMeasure.TestConfiguration.StdGradeMaxNegativeLoss,
                LengthMarginPrecision = cidmMeasure.TestConfiguration.LengthMarginPrecision,
                LengthMarginPercent = cidmMeasure.TestConfiguration.LengthMarginPercent,
                MaxNegativeLength = cidmMeasure.TestConfiguration.MaxNegativeLength,
                PreVerifMaxLoss = cidmMeasure.TestConfiguration.PreVerifMaxLoss,
                RefMaxLoss = cidmMeasure.TestConfiguration.RefMaxLoss,
                ThreeConnRefMaxLoss = cidmMeasure.TestConfiguration.ThreeConnRefMaxLoss,
                TcMaxLength = cidmMeasure.TestConfiguration.TcMaxLength,
                SkipVerif = cidmMeasure.TestConfiguration.SkipVerif,
                RefHoursWarning = cidmMeasure.TestConfiguration.RefHoursWarning,
                MacrobendDelta = cidmMeasure.TestConfiguration.MacrobendDelta,
                RefMaxNegativeLoss = cidmMeasure.TestConfiguration.RefMaxNegativeLoss,
                PreVerifMaxNegativeLoss = cidmMeasure.TestConfiguration.PreVerifMaxNegativeLoss,
                MainUnitCloserTo = mainUnitClosedTo,
                CustomThresholds = new Ralsanex.Oltsx.Thresholds.OltsThresholds()
                {
                    Key = cidmMeasure.TestConfiguration.CustomThresholds.Key,
                    Name = cidmMeasure.TestConfiguration.CustomThresholds.Name,
                    Values = FillOltsThresholdValue(cidmMeasure, ThresholdValueType.Custom)
                },
                ManualThresholds = new Ralsanex.Oltsx.Thresholds.OltsThresholds()
                {
                    Key = cidmMeasure.TestConfiguration.ManualThresholds.Key,
                    Name = cidmMeasure.TestConfiguration.ManualThresholds.Name,
                    Values = FillOltsThresholdValue(cidmMeasure, ThresholdValueType.Manual)
                },
                Wavelength = new TestConfigWavelength(),
                UnidirectionalPassFail = cidmMeasure.TestConfiguration.UnidirectionalPassFail
            };
            // When the brief defines the link, its connector and splice counts replace the
            // configured ones; with 2 configured connectors and 4 in the link definition, the
            // result holds 4.
            if (brief.LinkDefinition != null)
            {
                oltsTestConfig.NbConnectors = brief.LinkDefinition.NumberOfConnectors;
                oltsTestConfig.NbSplices = brief.LinkDefinition.NumberOfSplices;
            }
            return oltsTestConfig;
        }

        /// <summary>
        /// Converts the CIDM acquisition data from a bidirectional measure into a OLTS Acquisition data.
        /// </summary>
        /// <param name="acquisition"></param>
        static internal Ralsanex.Oltsx.Acquisition ConvertCidmAcquisition(Acquisition acquisition)
        {
            // A null acquisition stays null; otherwise AB and BA are converted independently, so
            // either can come out null on its own.
            if (acquisition != null)
            {
                return new Ralsanex.Oltsx.Acquisition { AB = ConvertCidmTxRxCollection(acquisition.AB), BA = ConvertCidmTxRxCollection(acquisition.BA) };
            }
            return null;
        }

        /// <summary>
        /// converts the CIDM tx rx collecion into a OLTS tx rx collection data.
        /// </summary>
        /// <param name="jsonTxRxColl"></param>
        /// <returns></returns>
        static internal Ralsanex.Oltsx.TxRxCollection ConvertCidmTxRxCollection(TxRxCollection jsonTxRxColl)
        {
            // Converts each TxRx pair in order, including its monitor and detector data, its
            // sources and its per-wavelength detector results.
            var oltsColl = new Ralsanex.Oltsx.TxRxCollection();
            // A null input collection returns null, not an empty collection.
            if (jsonTxRxColl != null)
            {
                foreach (TxRx pair in jsonTxRxColl)
                {
                    var oltxTxRx = new Ralsanex.Oltsx.TxRx()
                    {
                        AcquisitionOffset = pair.AcquisitionOffset,
                        AutoScaleDownTime = pair.AutoScaleDownTime,
                        AutoScaleDuration = pair.AutoScaleDuration,
                        AutoScaleUpTime = pair.AutoScaleUpTime,
                        CycleDuration = pair.CycleDuration,
                        NumberOfCycles = pair.NumberOfCycles,
                        NumberOfDiscardedCycles = pair.NumberOfDiscardedCycles,
                        Monitor = FillOltsAcquisitionData(pair, AcquisitionDataType.Monitor),
                        Detector = FillOltsAcquisitionData(pair, AcquisitionDataType.Detector)
                    };
                    // Sources are converted only when present; otherwise the new TxRx keeps its
                    // own default for Sources.
                    if (pair.Sources != null)
                    {
                        oltxTxRx.Sources = CreateSourceCollection(pair.Sources);
                    }
                    if (pair.Results != null)
                    {
                        oltxTxRx.Results = new Ralsanex.Oltsx.DetectorPairResultsCollection();
                        // Every detector result must carry Detector, Monitor and SourceModulation
                        // objects, since their fields are read without null checks.
                        foreach (DetectorPairResults cidmDetect in pair.Results)
                        {
                            // The modulation type is matched by name ignoring case; unmatched text
                            // gives the default SourceModulationType.
                            var srcModuType = TryParseEnum<SourceModulationType>(cidmDetect.SourceModulation.Type);
                            var result = new Ralsanex.Oltsx.DetectorPairResults()
                            {
                                Detector = new Ralsanex.Oltsx.DetectorResults()
                                {
                                    Amplitude = cidmDetect.Detector.Amplitude,
                                    CalibratedDelay = cidmDetect.Detector.CalibratedDelay,
                                    CorrectedAmplitude = cidmDetect.Detector.CorrectedAmplitude,
                                    CorrectedPhase = cidmDetect.Detector.CorrectedPhase,
                                    FrequencyShift = cidmDetect.Detector.FrequencyShift,
                                    Phase = cidmDetect.Detector.Phase,
                                    PhaseVariance = cidmDetect.Detector.PhaseVariance,
                                    PhasorNoise = cidmDetect.Detector.PhasorNoise
                                },
                                Monitor = new Ralsanex.Oltsx.DetectorResults()
                                {
                                    Amplitude = cidmDetect.Monitor.Amplitude,
                                    CalibratedDelay = cidmDetect.Monitor.CalibratedDelay,
                                    CorrectedAmplitude = cidmDetect.Monitor.CorrectedAmplitude,
                                    CorrectedPhase = cidmDetect.Monitor.CorrectedPhase,
                                    FrequencyShift = cidmDetect.Monitor.FrequencyShift,
                                    Phase = cidmDetect.Monitor.Phase,
                                    PhaseVariance = cidmDetect.Monitor.PhaseVariance,
                                    PhasorNoise = cidmDetect.Monitor.PhasorNoise
                                },
                                SourceModulation = new Ralsanex.Oltsx.SourceModulation()
                                {
                                    Duration = cidmDetect.SourceModulation.Duration,
                                    Frequency = cidmDetect.SourceModulation.Frequency,
                                    MaxDac = cidmDetect.SourceModulation.MaxDac,
                                    MinDac = cidmDetect.SourceModulation.MinDac,
                                    StartTime = cidmDetect.SourceModulation.StartTime,
                                    Type = srcModuType
                                },
                                Wavelength = cidmDetect.Wavelength
                            };
                            oltxTxRx.Results.Add(result);
                        }
                    }
                    // Pairs are appended in input order, so index positions match between the CIDM
                    // and Oltsx collections.
                    oltsColl.Add(oltxTxRx);
                }
                return oltsColl;
            }
            return null;
        }

        /// <summary>
        /// Converts each source and its modulations; callers pass a non-null collection, and each
        /// source must have a non-null Modulations list.
        /// </summary>
        static private Ralsanex.Oltsx.SourceCollection CreateSourceCollection(Ralsanex.Olts.Cidm.SourceCollection cidmColl)
        {
            var oltsColl = new Ralsanex.Oltsx.SourceCollection();
            foreach (Source cidmSrc in cidmColl)
            {
                var oltsType = TryParseEnum<SourceType>(cidmSrc.Type);
                var oltsSource = new Ralsanex.Oltsx.Source()
                {
                    ExactWavelength = cidmSrc.ExactWavelength,
                    ExternalReflectance = cidmSrc.ExternalReflectance,
                    InternalReflectance = cidmSrc.InternalReflectance,
                    ReflectanceCorrectionFactor = cidmSrc.ReflectanceCorrectionFactor,
                    Type = oltsType,
                    Wavelength = cidmSrc.Wavelength
                };
                // A fresh modulation collection is always assigned, so a source with no
                // modulations ends up with an empty list rather than null.
                oltsSource.Modulations = new Ralsanex.Oltsx.SourceModulationCollection();
                foreach (SourceModulation cidmMod in cidmSrc.Modulations)
                {
                    var cidmModType = TryParseEnum<SourceModulationType>(cidmMod.Type);
                    var oltsMod = new Ralsanex.Oltsx.SourceModulation()
                    {
                        Duration = cidmMod.Duration,
                        Frequency = cidmMod.Frequency,
                        MaxDac = cidmMod.MaxDac,
                        MinDac = cidmMod.MinDac,
                        StartTime = cidmMod.StartTime,
                        Type = cidmModType
                    };
                    oltsSource.Modulations.Add(oltsMod);
                }
                oltsColl.Add(oltsSource);
            }
            return oltsColl;
        }

        /// <summary>
        /// Picks the monitor or the detector data of a pair; any type other than Monitor reads the
        /// detector.
        /// </summary>
        static private Ralsanex.Oltsx.AcquisitionData FillOltsAcquisitionData(TxRx txRx, AcquisitionDataType type)
        {
            AcquisitionData cidmData;
            switch (type)
            {
                case AcquisitionDataType.Monitor:
                    cidmData = txRx.Monitor;
                    break;
                default:
                    cidmData = txRx.Detector;
                    break;
            }
            // Missing data on either side returns null rather than an empty AcquisitionData.
            if (cidmData != null)
            {
                var cidmFilter = TryParseEnum<FilterType>(cidmData.FilterType);
                // Samples is set to null, so the sample values in the CIDM data are not copied.
                var oltsData = new Ralsanex.Oltsx.AcquisitionData()
                {
                    Bandwidth = cidmData.Bandwidth,
                    CalibratedDelay = cidmData.CalibratedDelay,
                    DetectorName = cidmData.DetectorName,
                    Duration = cidmData.Duration,
                    ElectricConstant = cidmData.ElectricConstant,
                    FilterType = cidmFilter,
                    ModulatedRatio = cidmData.ModulatedRatio,
                    NoiseLevel = cidmData.NoiseLevel,
                    Samples = null,
                    SamplingDelay = cidmData.SamplingDelay,
                    SamplingPeriod = cidmData.SamplingPeriod,
                    ScaleUsed = cidmData.ScaleUsed,
                    UsedPortionEnd = cidmData.UsedPortionEnd,
                    UsedPortionStart = cidmData.UsedPortionStart
                };
                // The constants list is always created and filled in order;
                // cidmData.OpticalConstants must not be null.
                oltsData.OpticalConstants = new Ralsanex.Oltsx.OpticalConstantCollection();
                foreach (OpticalConstant opticalConstant in cidmData.OpticalConstants)
                {
                    oltsData.OpticalConstants.Add(new Ralsanex.Oltsx.OpticalConstant()
                    {
                        Constant = opticalConstant.Constant,
                        TemperatureFactor = opticalConstant.TemperatureFactor,
                        Wavelength = opticalConstant.Wavelength
                    });
                }
                return oltsData;
            }
            return null;
        }

        /// <summary>
        /// Converts the manual or custom threshold values of the test configuration; any type other
        /// than Manual reads the custom set.
        /// </summary>
        static private Ralsanex.Oltsx.Thresholds.ThresholdValueCollection FillOltsThresholdValue(OltsMeasurement measurement, ThresholdValueType type)
        {
            var oltsColl = new Ralsanex.Oltsx.Thresholds.ThresholdValueCollection();
            ThresholdValueCollection cidmColl;
            switch (type)
            {
                case ThresholdValueType.Manual:
                    cidmColl = measurement.TestConfiguration.ManualThresholds.Values;
                    break;
                default:
                    cidmColl = measurement.TestConfiguration.CustomThresholds.Values;
                    break;
            }
            // Each value becomes an Oltsx ThresholdValue built from kind, fiber types, wavelength
            // and fail limit, keeping its enabled flag.
            foreach (ThresholdValue thresholdValue in cidmColl)
            {
                var oltsKind = TryParseEnum<ValueKind>(thresholdValue.Kind);
                var fiberTypes = TryParseEnum<FiberTypes>(thresholdValue.FiberTypes);
                int wavelength;
                // The wavelength text is parsed as an integer, so "1310" gives 1310 while "1310.5"
                // throws FormatException inside TryParseInt and gives 0; the return flag is not
                // checked.
                TryParseInt(thresholdValue.Wavelength, out wavelength);
                oltsColl.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(oltsKind, fiberTypes, wavelength, thresholdValue.Fail) { IsEnabled = thresholdValue.IsEnabled });
            }
            return oltsColl;
        }

        /// <summary>
        /// Returns the link result whose wavelength text equals the fiber row's wavelength text
        /// (ordinal, case-sensitive), creating one on demand.
        /// </summary>
        static private LinkResult GetCorrespondingLink(FiberResultRow fiber, LinkResults links)
        {
            foreach (LinkResult link in links.Results)
            {
                if (fiber.WavelengthText == link.Wavelength)
                {
                    return link;
                }
            }
            // With no match, a new result is appended before it is returned, so a second call for
            // the same wavelength finds that same entry.
            var newLink = new LinkResult();
            links.Results.Add(newLink);
            newLink.Wavelength = fiber.WavelengthText;
            return newLink;
        }

        /// <summary>
        /// Writes the brief's link length and length verdict into the validator result;
        /// cidm.LinkResults must not be null.
        /// </summary>
        static private void FillLinkResults(MeasureResults thresholds, OltsBrief cidm)
        {
            Double length = 0;
            TryParseDouble(cidm.LinkResults.Length, out length);
            thresholds.LengthInfo.Value = length;
            // The verdict text is matched to PassFail ignoring case, with the default PassFail for
            // unknown or null text.
            var passFail = TryParseEnum<PassFail>(cidm.LinkResults.LengthVerdict);
            thresholds.LengthInfo.PassFail = passFail;
        }

        /// <summary>
        /// A null unit gives a new, empty OltsUnitInformation instead of null.
        /// </summary>
        static private OltsUnitInformation FillOltsUnit(UnitInformation cidmUnit)
        {
            var unitInfo = new OltsUnitInformation();
            if (cidmUnit != null)
            {
                Version version;
                if(!String.IsNullOrEmpty(cidmUnit.SoftwareProductVersion) && cidmUnit.SoftwareProductVersion.Split('.').Length == 4)
                {
                    version = new Version(cidmUnit.SoftwareProductVersion);
                }
                else {
                    // Any other form, such as "2.1.0" or an empty string, becomes version 0.0.0.0.
                    version = new Version(0, 0, 0, 0);
                }
                // Unit sources are converted when present and otherwise replaced by an empty
                // collection, so Sources is never null here.
                unitInfo = new OltsUnitInformation()
                {
                    DetectorRegionTemperature = cidmUnit.DetectorRegionTemperature,
                    ModelName = cidmUnit.ModelName,
                    SerialNumber = cidmUnit.SerialNumber,
                    CalibrationDate = cidmUnit.LastCalibrationDate,
                    Features = cidmUnit.Features,
                    FirmwareVersions = cidmUnit.FirmwareVersions,
                    SoftwareProductVersion = version,
                    SourceRegionTemperature = cidmUnit.SourceRegionTemperature,
                    Sources = cidmUnit.Sources != null ? CreateSourceCollection(cidmUnit.Sources) : new Ralsanex.Oltsx.SourceCollection()
                };
            }
            return unitInfo;
        }

        /// <summary>
        /// Fill the standard used to add results
        /// </summary>
        /// <param name="simplex"></param>
        /// <param name="measureResult"></param>
        /// <param name="brief"></param>
        /// <param name="testConfiguration"></param>
        static private void FillStandards(Ralsanex.Oltsx.OltsMeasurement simplex, MeasureResults measureResult, OltsBrief brief, OltsTestConfiguration testConfiguration)
        {
            // The standard keys are appended to the target configuration, which
            // FillOltsTestConfiguration created fresh.
            var standards = new Ralsanex.Oltsx.Thresholds.StandardCollection();
            simplex.TestConfiguration.StandardKeys.AddRange(testConfiguration.StandardKeys);
            foreach (var key in testConfiguration.StandardKeys)
            {
                // Each key is looked up in the shared standards repository.
                var std = StandardsRepository.Instance.FindStandardByKey(key);
                // Keys the repository does not know are skipped.
                if (std == null)
                {
                    continue;
                }
                var standardResult = measureResult.Fiber1Results.PassFailInfos.FirstOrDefault(x => x.Name == std.Name);
                var briefStandard = brief.Standards.Where(x => x.Name == std.Name).FirstOrDefault();
                var passFail = TryParseEnum<PassFail>(briefStandard != null ? briefStandard.Verdict : null);
                standards.Add(std);
            }
        }

        /// <summary>
        /// Try to parse a String in a double and set it in the result.
        /// If parsing impossible return false
        /// </summary>
        /// <param name="value"></param>
        /// <param name="sortie"></param>
        /// <returns>bool</returns>
        static private bool TryParseDouble(string value, out Double sortie)
        {
            try
            {
                sortie = Convert.ToDouble(value);
                return true;
            }
            catch (OverflowException)
            {
                // Overflow and format errors both yield 0 and false; exceptions of other types are
                // not caught and reach the caller.
                sortie = 0;
                return false;
            }
            catch (FormatException)
            {
                sortie = 0;
                return false;
            }
        }

        /// <summary>
        /// Try to parse a String in a int and set it in the result.
        /// If parsing impossible return false
        /// </summary>
        /// <param name="value"></param>
        /// <param name="sortie"></param>
        /// <returns>bool</returns>
        static private bool TryParseInt(string value, out int sortie)
        {
            try
            {
                // Convert.ToInt32 also follows the thread culture; null returns 0 with true, while
                // text with a decimal point or out of Int32 range returns 0 with false.
                sortie = Convert.ToInt32(value);
                return true;
            }
            catch (OverflowException)
            {
                sortie = 0;
                return false;
            }
            catch (FormatException)
            {
                sortie = 0;
                return false;
            }
        }

        /// <summary>
        /// Tenta di convertire una stringa it un enum
        /// </summary>
        /// <typeparam name="T">enum type</typeparam>
        /// <param name="value">string</param>
        /// <returns></returns>
        static internal T TryParseEnum<T>(string value) where T : struct
        {
            // Never throws for the four caught exception types; each of them makes the call return
            // default(T), the enum member whose value is 0.
            try
            {
                // Matching ignores case, and a numeric string parses to that number even if no
                // member has it. Null text raises ArgumentNullException, which the
                // ArgumentException handler catches, and so does unknown text. A T that is not an
                // enum also raises ArgumentException, so it returns default(T) as well.
                return (T)Enum.Parse(typeof(T), value, true);
            }
            catch (FormatException)
            {
                return default(T);
            }
            catch (InvalidCastException)
            {
                return default(T);
            }
            catch (ArgumentException)
            {
                return default(T);
            }
            catch (OverflowException)
            {
                return default(T);
            }
        }
    }
}
