using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using static Ralsanex.Olts.Cidm.OltsStorage.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace Ralsanex.Olts.Cidm.Olts
{
    /// <summary>
    /// Converts an OLTS measurement (Ralsanex.Oltsx) into the CIDM OLTS data format: the detailed measurement and its
    /// brief, which are written as JSON for the exchange and for the JSON export. It is the reverse of
    /// <see cref="JsonToOltsConverter"/>: what that converter reads back, this one writes, under the same names and in
    /// the same invariant number format. Written from its callers (the OLTS plug-ins' JSON export and upload, and the
    /// CIDM references of this part, which convert their acquisitions through it).
    /// </summary>
    public static class OltsToJsonConverter
    {
        /// <summary>
        /// Converts an OLTS measurement into a CIDM optical measurement (brief and detailed measurement); null gives null.
        /// The measurement is validated with the current validator so that the brief carries its verdicts.
        /// </summary>
        static public OltsOpticalMeasurement ToOpticalMeasurement(Ralsanex.Oltsx.OltsMeasurement measure)
        {
            if (measure == null)
            {
                return null;
            }
            var currentThreadInfo = Thread.CurrentThread.CurrentCulture;
            var currentUIThreadInfo = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // The same culture JsonToOltsConverter reads with: invariant, without group separators.
                var setCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                setCulture.NumberFormat.NumberGroupSeparator = string.Empty;
                Thread.CurrentThread.CurrentCulture = setCulture;
                Thread.CurrentThread.CurrentUICulture = setCulture;

                var cidmMeasure = FillCidmMeasurement(measure);
                var results = OltsValidator.CurrentValidator.ValidateMeasure(measure, true, UnitRole.PonA);
                var brief = FillBrief(measure, results, cidmMeasure);
                return new OltsOpticalMeasurement { brief = brief, measurement = cidmMeasure };
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = currentThreadInfo;
                Thread.CurrentThread.CurrentUICulture = currentUIThreadInfo;
            }
        }

        /// <summary>The JSON text of a CIDM object (the brief or the whole optical measurement).</summary>
        static public string ToOpticalMeasurementJsonString(object cidmObject)
        {
            return new JsonStorage().SaveToString(cidmObject);
        }

        /// <summary>Writes a CIDM optical measurement as a JSON file, replacing an existing one.</summary>
        static public void SaveOpticalMeasurementJson(string filePath, OltsOpticalMeasurement opticalMeasurement)
        {
            new JsonStorage().SaveToFile(filePath, opticalMeasurement, typeof(OltsOpticalMeasurement), true);
        }

        /// <summary>Writes a CIDM optical measurement as JSON to a stream (the OLTS plug-in's .json/.jolts saves, 153).</summary>
        static public void SaveOpticalMeasurementJson(System.IO.Stream stream, OltsOpticalMeasurement opticalMeasurement)
        {
            new JsonStorage().Save(stream, opticalMeasurement, typeof(OltsOpticalMeasurement));
        }

        /// <summary>Converts the acquisition of a bidirectional measure into a CIDM acquisition; null gives null.</summary>
        static internal Acquisition ConvertOltsxAcquisition(Ralsanex.Oltsx.Acquisition acquisition)
        {
            if (acquisition == null)
            {
                return null;
            }
            return new Acquisition { AB = ConvertOltsxTxRxCollection(acquisition.AB), BA = ConvertOltsxTxRxCollection(acquisition.BA) };
        }

        /// <summary>
        /// Converts the acquisition of a bidirectional measure into a CIDM acquisition keeping only the sources and the
        /// results at <paramref name="wavelength"/> (in meters); null gives null.
        /// </summary>
        static internal Acquisition ConvertOltsxAcquisition(Ralsanex.Oltsx.Acquisition acquisition, double wavelength)
        {
            if (acquisition == null)
            {
                return null;
            }
            return new Acquisition { AB = ConvertOltsxTxRxCollection(acquisition.AB, wavelength), BA = ConvertOltsxTxRxCollection(acquisition.BA, wavelength) };
        }

        /// <summary>Converts an OLTS Tx/Rx collection into a CIDM one; null gives null.</summary>
        static internal TxRxCollection ConvertOltsxTxRxCollection(Ralsanex.Oltsx.TxRxCollection oltsColl)
        {
            return ConvertOltsxTxRxCollection(oltsColl, double.NaN);
        }

        /// <summary>
        /// Converts an OLTS Tx/Rx collection into a CIDM one, keeping only the sources and the results at
        /// <paramref name="wavelength"/> (in meters) when it is a number; null gives null.
        /// </summary>
        static internal TxRxCollection ConvertOltsxTxRxCollection(Ralsanex.Oltsx.TxRxCollection oltsColl, double wavelength)
        {
            if (oltsColl == null)
            {
                return null;
            }
            var cidmColl = new TxRxCollection();
            foreach (Ralsanex.Oltsx.TxRx pair in oltsColl)
            {
                var txRx = new TxRx
                {
                    AcquisitionOffset = pair.AcquisitionOffset,
                    AutoScaleDownTime = pair.AutoScaleDownTime,
                    AutoScaleDuration = pair.AutoScaleDuration,
                    AutoScaleUpTime = pair.AutoScaleUpTime,
                    CycleDuration = pair.CycleDuration,
                    NumberOfCycles = pair.NumberOfCycles,
                    NumberOfDiscardedCycles = pair.NumberOfDiscardedCycles,
                    Monitor = FillCidmAcquisitionData(pair.Monitor),
                    Detector = FillCidmAcquisitionData(pair.Detector)
                };
                if (pair.Sources != null)
                {
                    txRx.Sources = ConverterCommon.CreateSourceCollection(pair.Sources);
                    if (!double.IsNaN(wavelength))
                    {
                        foreach (var source in txRx.Sources.Where(s => !SameWavelength(s.Wavelength, wavelength)).ToList())
                        {
                            txRx.Sources.Remove(source);
                        }
                    }
                }
                if (pair.Results != null)
                {
                    txRx.Results = new DetectorPairResultsCollection();
                    foreach (Ralsanex.Oltsx.DetectorPairResults result in pair.Results)
                    {
                        if (!double.IsNaN(wavelength) && !SameWavelength(result.Wavelength, wavelength))
                        {
                            continue;
                        }
                        txRx.Results.Add(new DetectorPairResults
                        {
                            Detector = ToCidm(result.Detector),
                            Monitor = ToCidm(result.Monitor),
                            SourceModulation = result.SourceModulation == null ? null : new SourceModulation
                            {
                                Duration = result.SourceModulation.Duration,
                                Frequency = result.SourceModulation.Frequency,
                                MaxDac = result.SourceModulation.MaxDac,
                                MinDac = result.SourceModulation.MinDac,
                                StartTime = result.SourceModulation.StartTime,
                                Type = result.SourceModulation.Type.ToString()
                            },
                            Wavelength = result.Wavelength
                        });
                    }
                }
                cidmColl.Add(txRx);
            }
            return cidmColl;
        }

        // Wavelengths are held in meters; they match when they round to the same nanometer.
        static private bool SameWavelength(double first, double second)
        {
            return Math.Abs(first - second) < 0.5e-9;
        }

        static private DetectorResults ToCidm(Ralsanex.Oltsx.DetectorResults results)
        {
            if (results == null)
            {
                return null;
            }
            return new DetectorResults
            {
                Amplitude = results.Amplitude,
                CalibratedDelay = results.CalibratedDelay,
                CorrectedAmplitude = results.CorrectedAmplitude,
                CorrectedPhase = results.CorrectedPhase,
                FrequencyShift = results.FrequencyShift,
                Phase = results.Phase,
                PhaseVariance = results.PhaseVariance,
                PhasorNoise = results.PhasorNoise
            };
        }

        static private AcquisitionData FillCidmAcquisitionData(Ralsanex.Oltsx.AcquisitionData oltsData)
        {
            if (oltsData == null)
            {
                return null;
            }
            // Samples are not written, as JsonToOltsConverter does not read them.
            var cidmData = new AcquisitionData
            {
                Bandwidth = oltsData.Bandwidth,
                CalibratedDelay = oltsData.CalibratedDelay,
                DetectorName = oltsData.DetectorName,
                Duration = oltsData.Duration,
                ElectricConstant = oltsData.ElectricConstant,
                FilterType = oltsData.FilterType.ToString(),
                ModulatedRatio = oltsData.ModulatedRatio,
                NoiseLevel = oltsData.NoiseLevel,
                SamplingDelay = oltsData.SamplingDelay,
                SamplingPeriod = oltsData.SamplingPeriod,
                ScaleUsed = oltsData.ScaleUsed,
                UsedPortionEnd = oltsData.UsedPortionEnd,
                UsedPortionStart = oltsData.UsedPortionStart,
                OpticalConstants = new OpticalConstantCollection()
            };
            if (oltsData.OpticalConstants != null)
            {
                foreach (Ralsanex.Oltsx.OpticalConstant constant in oltsData.OpticalConstants)
                {
                    cidmData.OpticalConstants.Add(new OpticalConstant
                    {
                        Constant = constant.Constant,
                        TemperatureFactor = constant.TemperatureFactor,
                        Wavelength = constant.Wavelength
                    });
                }
            }
            return cidmData;
        }

        static private OltsMeasurement FillCidmMeasurement(Ralsanex.Oltsx.OltsMeasurement measure)
        {
            var cidm = new OltsMeasurement
            {
                ApplicationDistanceUnit = Unit.km.ToString(),
                Key = measure.Key,
                Hardware = new HardwareInformation
                {
                    UnitA = measure.UnitA is OltsUnitInformation unitA ? ConverterCommon.ToUnitInformation(unitA) : null,
                    UnitB = measure.UnitB is OltsUnitInformation unitB ? ConverterCommon.ToUnitInformation(unitB) : null
                },
                ABResults = ToCidm(measure.ABResults),
                BAResults = ToCidm(measure.BAResults),
                Results = ToCidm(measure.Results),
                Length = measure.Length,
                Macrobend = measure.Macrobend,
                Reference = ToCidmReference(measure.Reference),
                ReferenceKey = measure.ReferenceKey,
                TestConfiguration = ToCidm(measure.TestConfiguration),
                LossAcquisition = ConvertOltsxAcquisition(measure.LossAcquisition),
                LengthAcquisition = ConvertOltsxAcquisition(measure.LengthAcquisition),
                OrlAcquisition = ConvertOltsxAcquisition(measure.OrlAcquisition),
                OpticalCharacteristics = ToCidm(measure.OpticalCharacteristics),
                CompletionStatus = measure.CompletionStatus.ToString(),
                Errors = measure.Errors,
                WavelengthsUsed = measure.WavelengthsUsed,
                OrlTesting = measure.OrlTesting,
                Separator = measure.Separator.ToString(),
                LossMeasurement = measure.LossMeasurement,
                LengthMeasurement = measure.LengthMeasurement,
                SourceEmissionDisabled = measure.SourceEmissionDisabled,
                Hidden = measure.Hidden,
                CustomIdConfigurations = ToCidm(measure.OltsCustomIDConfigurationList)
            };
            if (measure.ExpectedLinkElements != null)
            {
                cidm.ExpectedLinkElements = new LinkElementCollection();
                foreach (Ralsanex.Oltsx.LinkElement element in measure.ExpectedLinkElements)
                {
                    cidm.ExpectedLinkElements.Add(new LinkElement { Type = element.Type.ToString() });
                }
            }
            if (measure.Diagnostics != null)
            {
                cidm.Diagnostics = new DiagnosticLineCollection();
                foreach (Ralsanex.Oltsx.Diagnostic diagnostic in measure.Diagnostics)
                {
                    foreach (var line in diagnostic.ToDiagnosticLines(true))
                    {
                        cidm.Diagnostics.Add(line.Text);
                    }
                }
            }
            return cidm;
        }

        static private ResultsCollection ToCidm(Ralsanex.Oltsx.ResultsCollection oltsResults)
        {
            if (oltsResults == null)
            {
                return null;
            }
            var cidmResults = new ResultsCollection();
            foreach (Ralsanex.Oltsx.Results result in oltsResults)
            {
                cidmResults.Add(new Results
                {
                    Wavelength = result.Wavelength,
                    Length = result.Length,
                    Loss = result.Loss,
                    Orl = result.Orl,
                    LossAccuracy = result.LossAccuracy.ToString(),
                    OrlAccuracy = result.OrlAccuracy.ToString(),
                    OrlSensitivity = result.OrlSensitivity
                });
            }
            return cidmResults;
        }

        static private OpticalCharacteristicsCollection ToCidm(Ralsanex.Oltsx.OpticalCharacteristicsCollection oltsCharacteristics)
        {
            if (oltsCharacteristics == null)
            {
                return null;
            }
            var cidmCharacteristics = new OpticalCharacteristicsCollection();
            foreach (Ralsanex.Oltsx.OpticalCharacteristics characteristics in oltsCharacteristics)
            {
                var fiber = characteristics.FiberCharacteristics;
                cidmCharacteristics.Add(new OpticalCharacteristics
                {
                    Wavelength = characteristics.Wavelength,
                    FiberCharacteristics = fiber == null ? null : new PhysicalFiberCharacteristics
                    {
                        FiberType = fiber.FiberTypes.ToString(),
                        StartPosition = fiber.StartPosition,
                        Ior = fiber.Ior,
                        Rbs = fiber.Rbs,
                        HelixFactor = fiber.HelixFactor,
                        TypicalFiberAttenuation = fiber.TypicalFiberAttenuation,
                        MinimumFiberAttenuation = fiber.MinimumFiberAttenuation,
                        MaximumFiberAttenuation = fiber.MaximumFiberAttenuation
                    }
                });
            }
            return cidmCharacteristics;
        }

        static private CustomIdConfigurationCollection ToCidm(List<OltsCustomIDConfiguration> configurations)
        {
            var cidmConfigurations = new CustomIdConfigurationCollection();
            if (configurations == null)
            {
                return cidmConfigurations;
            }
            foreach (OltsCustomIDConfiguration config in configurations)
            {
                cidmConfigurations.Add(new CustomIdConfiguration
                {
                    AutoIncrement = config.AutoIncrement,
                    CurrentIncrementValue = config.CurrentIncrementValue,
                    DuplexValue = config.DuplexValue,
                    ID = config.ID.ToString(),
                    IncludeInFilename = config.IncludeInFilename,
                    IncrementFormat = config.IncrementFormat,
                    IncrementStart = config.IncrementStart,
                    IncrementStep = config.IncrementStep,
                    IncrementStop = config.IncrementStop,
                    Level = config.Level,
                    Name = config.Name,
                    Value = config.Value
                });
            }
            return cidmConfigurations;
        }

        static private OltsTestConfiguration ToCidm(Ralsanex.Oltsx.OltsTestConfiguration config)
        {
            if (config == null)
            {
                return null;
            }
            return new OltsTestConfiguration
            {
                ActiveCertification = config.ActiveCertification.ToString(),
                Key = config.Key,
                Name = config.Name,
                Flags = config.Flags,
                ReferenceMethod = config.ReferenceMethod.ToString(),
                TestCordType = config.TestCordType.ToString(),
                BidirLossFormula = config.BidirLossFormula.ToString(),
                MapperAction = config.MapperAction.ToString(),
                FiberType = config.FiberTypes.ToString(),
                NbConnectors = config.NbConnectors,
                NbSplices = config.NbSplices,
                NbCassettes = config.NbCassettes,
                Cassette1Location = config.Cassette1Location.ToString(),
                Cassette2Location = config.Cassette2Location.ToString(),
                StandardKeys = config.StandardKeys == null ? new List<string>() : new List<string>(config.StandardKeys),
                CustomThresholds = ToCidm(config.CustomThresholds),
                ManualThresholds = ToCidm(config.ManualThresholds),
                RefGradeMmVerifMaxLoss = config.RefGradeMmVerifMaxLoss,
                RefGradeSmVerifMaxLoss = config.RefGradeSmVerifMaxLoss,
                StdGradeVerifMaxLoss = config.StdGradeVerifMaxLoss,
                RefGradeMaxNegativeLoss = config.RefGradeMaxNegativeLoss,
                StdGradeMaxNegativeLoss = config.StdGradeMaxNegativeLoss,
                LengthMarginPrecision = config.LengthMarginPrecision,
                LengthMarginPercent = config.LengthMarginPercent,
                MaxNegativeLength = config.MaxNegativeLength,
                RefHoursWarning = config.RefHoursWarning,
                RefMaxNegativeLoss = config.RefMaxNegativeLoss,
                PreVerifMaxNegativeLoss = config.PreVerifMaxNegativeLoss,
                MacrobendDelta = config.MacrobendDelta,
                MainUnitCloserTo = config.MainUnitCloserTo.ToString(),
                PreVerifMaxLoss = config.PreVerifMaxLoss,
                SkipVerif = config.SkipVerif,
                RefMaxLoss = config.RefMaxLoss,
                TcMaxLength = config.TcMaxLength,
                ThreeConnRefMaxLoss = config.ThreeConnRefMaxLoss,
                UnidirectionalPassFail = config.UnidirectionalPassFail
            };
        }

        static private OltsThresholds ToCidm(Ralsanex.Oltsx.Thresholds.OltsThresholds thresholds)
        {
            var cidmThresholds = new OltsThresholds { Values = new ThresholdValueCollection() };
            if (thresholds == null)
            {
                return cidmThresholds;
            }
            cidmThresholds.Key = thresholds.Key;
            cidmThresholds.Name = thresholds.Name;
            if (thresholds.Values != null)
            {
                foreach (Ralsanex.Oltsx.Thresholds.ThresholdValue value in thresholds.Values)
                {
                    // The wavelength is written as its nominal value in nanometers, which JsonToOltsConverter parses.
                    cidmThresholds.Values.Add(new ThresholdValue
                    {
                        Kind = value.Kind.ToString(),
                        FiberTypes = value.FiberTypes.ToString(),
                        Wavelength = value.Wavelength.NominalValue.ToString(CultureInfo.InvariantCulture),
                        Fail = value.Fail,
                        IsEnabled = value.IsEnabled
                    });
                }
            }
            return cidmThresholds;
        }

        /// <summary>
        /// The CIDM reference of each known reference layout, built by its constructor from the OLTS one; the layouts
        /// deriving from another are tested first. A layout the CIDM format has no type for is written as the base
        /// reference (read back by <see cref="JsonToOltsConverter"/> as an empty reference); no reference gives null.
        /// </summary>
        static private Reference ToCidmReference(Ralsanex.Oltsx.Reference reference)
        {
            switch (reference)
            {
                case Ralsanex.Oltsx.Pritalia930SimplexSideBySideThreeCords r: return new Pritalia930SimplexSideBySideThreeCords(r);
                case Ralsanex.Oltsx.Pritalia930SimplexSideBySideTwoCords r: return new Pritalia930SimplexSideBySideTwoCords(r);
                case Ralsanex.Oltsx.Pritalia930SimplexNoReference r: return new Pritalia930SimplexNoReference(r);
                case Ralsanex.Oltsx.Pritalia930SimplexLoopback r: return new Pritalia930SimplexLoopback(r);
                case Ralsanex.Oltsx.SimplexSideBySideOneCord r: return new SimplexSideBySideOneCord(r);
                case Ralsanex.Oltsx.SimplexSideBySideTwoCords r: return new SimplexSideBySideTwoCords(r);
                case Ralsanex.Oltsx.SimplexSideBySideThreeCords r: return new SimplexSideBySideThreeCords(r);
                case Ralsanex.Oltsx.SimplexNoReference r: return new SimplexNoReference(r);
                case Ralsanex.Oltsx.SimplexLoopback r: return new SimplexLoopback(r);
                case Ralsanex.Oltsx.Reference r: return new Reference(r);
                default: return null;
            }
        }

        static private OltsBrief FillBrief(Ralsanex.Oltsx.OltsMeasurement measure, MeasureResults results, OltsMeasurement cidmMeasure)
        {
            var metadata = measure.TestMetadata;
            var job = metadata != null ? metadata.JobInformation : null;
            var fiberInformation = metadata != null ? metadata.FiberInformation : null;
            var brief = new OltsBrief
            {
                TestDateTime = measure.DateTime,
                TestDuration = measure.Duration,
                MeasurementId = measure.Link == Guid.Empty ? null : measure.Link.ToString(),
                TestConfigName = measure.TestConfiguration != null ? measure.TestConfiguration.Name : null,
                LastChangeDate = DateTime.UtcNow,
                GlobalVerdict = measure.State.ToString(),
                TestName = measure.TestName,
                Identification = new Identification
                {
                    JobId = job != null ? job.Id : null,
                    CompanyName = job != null ? job.CompanyName : null,
                    CustomerName = job != null ? job.CustomerName : null,
                    Comment = measure.Comment,
                    OperatorA = metadata != null ? metadata.Operator : null,
                    OperatorB = metadata != null ? metadata.OperatorB : null,
                    Geolocation = measure.GeoPosition == null ? null : string.Format(CultureInfo.InvariantCulture, "{0},{1}", measure.GeoPosition.Latitude, measure.GeoPosition.Longitude)
                },
                Hardware = new HardwareInformationBrief
                {
                    UnitA = measure.UnitA is OltsUnitInformation unitA ? ConverterCommon.ToUnitInformationBrief(unitA) : null,
                    UnitB = measure.UnitB is OltsUnitInformation unitB ? ConverterCommon.ToUnitInformationBrief(unitB) : null
                },
                FiberInformation = new FiberInformation
                {
                    FiberType = fiberInformation != null ? fiberInformation.Type : null,
                    // "Bidir" is the text JsonToOltsConverter reads as a bidirectional measurement.
                    LocationDirection = measure.ABResults.Count > 0 && measure.BAResults.Count > 0 ? "Bidir"
                        : (fiberInformation != null ? fiberInformation.LocationsDirection : LocationsDirection.AToB).ToString()
                },
                LinkDefinition = measure.TestConfiguration == null ? null : new LinkDefinition
                {
                    NumberOfConnectors = measure.TestConfiguration.NbConnectors,
                    NumberOfSplices = measure.TestConfiguration.NbSplices
                },
                Measurement = cidmMeasure
            };
            if (metadata != null && metadata.CustomFields != null)
            {
                foreach (var field in metadata.CustomFields.OfType<CustomID>())
                {
                    brief.Identifiers.Add(new Identifier { Level = field.Level, Name = field.Name, Value = field.Value });
                }
            }
            if (results != null)
            {
                FillLinkResults(brief, results);
                FillStandards(brief, measure, results);
            }
            return brief;
        }

        // The link length and its verdict (as JsonToOltsConverter.FillLinkResults reads them), and per wavelength
        // row of the first fiber its loss and ORL texts with their verdicts.
        static private void FillLinkResults(OltsBrief brief, MeasureResults results)
        {
            var linkResults = new LinkResults { Results = new LinkResultCollection() };
            if (results.LengthInfo != null)
            {
                linkResults.Length = results.LengthInfo.Value.ToString(CultureInfo.InvariantCulture);
                linkResults.LengthVerdict = results.LengthInfo.PassFail.ToString();
            }
            linkResults.CompletionStatus = results.PassFail.ToString();
            if (results.Fiber1Results != null)
            {
                foreach (FiberResultRow row in results.Fiber1Results.Rows)
                {
                    LinkResult link = linkResults.Results.FirstOrDefault(x => x.Wavelength == row.WavelengthText);
                    if (link == null)
                    {
                        link = new LinkResult { Wavelength = row.WavelengthText };
                        linkResults.Results.Add(link);
                    }
                    var meter = row.ABMeterInfo ?? row.BAMeterInfo;
                    if (meter == null)
                    {
                        continue;
                    }
                    if (row.Group == RowGroup.LinkORL || row.Group == RowGroup.ManualORL)
                    {
                        link.Orl = meter.ValueText;
                        link.OrlVerdict = row.PassFail.ToString();
                    }
                    else if (link.Loss == null)
                    {
                        link.Loss = meter.ValueText;
                        link.LossVerdict = row.PassFail.ToString();
                    }
                }
            }
            brief.LinkResults = linkResults;
        }

        // Each standard the test configuration applies, with the verdict the validator gave for it.
        static private void FillStandards(OltsBrief brief, Ralsanex.Oltsx.OltsMeasurement measure, MeasureResults results)
        {
            var standards = new StandardCollection();
            if (measure.TestConfiguration != null && measure.TestConfiguration.StandardKeys != null)
            {
                foreach (var key in measure.TestConfiguration.StandardKeys)
                {
                    var standard = StandardsRepository.Instance.FindStandardByKey(key);
                    if (standard == null)
                    {
                        continue;
                    }
                    var info = results.Fiber1Results == null ? null : results.Fiber1Results.PassFailInfos.FirstOrDefault(x => x.Name == standard.Name);
                    standards.Add(new Standard { Name = standard.Name, Verdict = (info != null ? info.PassFail : PassFail.Unknown).ToString() });
                }
            }
            brief.Standards = standards;
        }
    }
}
