/*
 * Builds an XML test summary for optical loss measurements. Each report unit gets one test-info
 * node, written through the SummaryBase helpers. The constructor picks one of two paths. Split
 * mode validates each selected measure, or each fiber of a split duplex measure, into its own
 * ReportResults and emits a node for each. Consolidated mode validates all selected measures into
 * one ReportResults and emits a single node shaped by the first of them. The FasTesT, OPM or ORL
 * builder is chosen by the measure's runtime type, reads shared instance fields set just before
 * the call, and gates many elements on bits of metadata.OutputFieldFlags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Kernos.Optical;
using Measure = Ralsanex.Kernos.Optical.Measure;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Kernos;

namespace Ralsanex.Mxp.Module.Oltsx
{
    /// <summary>
    /// An instance does all its work in the constructor. The fields below act as per-node context,
    /// so each Build*TestInfo call reads whatever the calling path set immediately before it.
    /// </summary>
    class OltsxSummary : SummaryBase
    {
        /// <summary>
        /// Typed view over the metadata dictionary; the split flag, OutputFieldFlags, units and the
        /// fallback file name all come from here.
        /// </summary>
        private readonly OltsxMetadata metadata;
        /// <summary>
        /// Split output files indexed by currentSplitMeasureIndex in GetFilename; may be null, in
        /// which case metadata.FileName is used instead.
        /// </summary>
        private readonly SplitMeasures splitMeasures;
        /// <summary>
        /// Validation output read by every builder. Split mode replaces it with a new instance for
        /// every node; consolidated mode creates it once.
        /// </summary>
        private ReportResults reportResults;
        /// <summary>
        /// Measure whose job data, operators, units and test configuration feed the test
        /// information and parameters; for duplex measures it is always Fiber1.
        /// </summary>
        private Measure workMeasure;
        /// <summary>
        /// Source of the custom identifiers (cable, fiber, locations, identifiers) for FasTesT
        /// nodes. It differs from workMeasure when the second fiber of a duplex measure is being
        /// reported.
        /// </summary>
        private OltsMeasurement fiberMeasure;
        /// <summary>
        /// Counts emitted nodes in split mode and selects the file name for each; it starts at 0
        /// and is never reset.
        /// </summary>
        private int currentSplitMeasureIndex;
        /// <summary>
        /// Keys of the measures to report; null selects every measure.
        /// </summary>
        private readonly List<string> reportMeasureKeys;
        /// <summary>
        /// Keys aligned by position with the measure collection, used in consolidated mode to turn
        /// a report key into a collection index.
        /// </summary>
        private readonly List<string> allIndexedMeasureKeys;
        /// <summary>
        /// Starts as the constructor argument but is overwritten from workMeasure in
        /// BuildFasTestTestInfo, so later OPM and ORL nodes see whatever value was last set.
        /// </summary>
        private bool activeCert;
        /// <summary>
        /// isDuplex, isBidir and ponMainUnitCloserTo are set only in BuildFasTestTestInfo from the
        /// first measure result, then read by the FasTesT parameter and result builders.
        /// </summary>
        private bool isDuplex;
        private bool isBidir;
        /// <summary>
        /// When this is Premises, A and B are swapped for the whole node: results through SwapAB,
        /// operator and unit fields through BuildTestInfoSystemFields, and the two location fields.
        /// </summary>
        private PonUnitCloserTo ponMainUnitCloserTo;

        /// <summary>
        /// The shared metadata is converted into OltsxMetadata before anything else because both
        /// build paths read it. The whole summary is then built immediately, so an unsupported
        /// measure type surfaces as an exception from this constructor.
        /// </summary>
        public OltsxSummary(string summaryName, Mxp.Module.Common.Metadata metadata, MeasureCollection measures, 
            SplitMeasures splitMeasures,
            List<string> reportMeasureKeys, List<string> allIndexedMeasureKeys, bool activeCert)
            : base(summaryName)
        {
            this.metadata = new OltsxMetadata(metadata.AsDictionary());
            this.splitMeasures = splitMeasures;
            this.reportMeasureKeys = reportMeasureKeys;
            this.allIndexedMeasureKeys = allIndexedMeasureKeys;
            this.activeCert = activeCert;

            // Besides choosing the path, GenerateSplitMeasures is read again later to decide
            // whether split-only fields such as cable id, locations and timestamp are filled.
            if (this.metadata.GenerateSplitMeasures)
            {
                BuildSummarySplitted(measures);
            }
            else
            {
                BuildSummaryConsolidated(measures);
            }
        }

        /// <summary>
        /// Walks measures in collection order, skipping those whose key is not selected. Every
        /// accepted measure gets a fresh ReportResults, is validated into it and produces a node; a
        /// duplex measure with HiddenFiber 0 under SplitFibers produces two. Example: a split
        /// duplex measure followed by a simplex OLTS measure yields indices 0 and 1 for the two
        /// fibers and 2 for the simplex one, so GetFilename picks splitMeasures[0], [1] and [2].
        /// </summary>
        private void BuildSummarySplitted(IEnumerable<Measure> measures)
        {
            // The validator is a shared instance; its distance and reference units are set before
            // any validation so the values it writes into ReportResults use the report's units.
            var validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = Common.Summary.Services.GetDistanceUnit(metadata.DistanceUnit);
            validator.ReferenceUnit = metadata.FasTesTReferenceUnit;
            // Every node produced below is appended under this same test summary node.
            var testSummaryNode = GetTestSummaryNode();

            foreach (Measure measure in measures)
            {
                // A null key list means every measure is reported; otherwise the measure's GetKey
                // value must be listed.
                if (reportMeasureKeys == null || reportMeasureKeys.Contains(measure.GetKey()))
                {
                    // Created before the type dispatch so each branch validates into an empty
                    // result set. The builders read MeasureResultsList.First(), which must belong
                    // to the current measure only.
                    reportResults = new ReportResults();

                    var oltsDuplexMeasure = measure as OltsDuplexMeasurement;
                    if (oltsDuplexMeasure != null)
                    {
                        // With HiddenFiber equal to 0 and SplitFibers set, the measure is reported
                        // twice, first as Fiber1 and then as Fiber2, each validated on its own
                        // while only that fiber is visible.
                        if (oltsDuplexMeasure.HiddenFiber == 0 && metadata.SplitFibers)
                        {
                            // Hiding Fiber2 before validation makes the first node carry Fiber1's
                            // results only.
                            oltsDuplexMeasure.Fiber2.Hidden = true;
                            workMeasure = oltsDuplexMeasure.Fiber1;
                            fiberMeasure = oltsDuplexMeasure.Fiber1;
                            validator.ValidateMeasureForReport(measure, reportResults);
                            BuildFasTestTestInfo(testSummaryNode);
                            // This extra increment moves to the next split file name for the
                            // second fiber; the shared increment at the end of the loop then
                            // advances past it, so a split duplex measure consumes two indices.
                            ++currentSplitMeasureIndex;

                            // The flags are flipped so the second validation sees only Fiber2.
                            // After this branch the measure is left with Fiber1 hidden and Fiber2
                            // visible.
                            oltsDuplexMeasure.Fiber2.Hidden = false;
                            oltsDuplexMeasure.Fiber1.Hidden = true;

                            // workMeasure stays on Fiber1 for job, operator and unit data, while
                            // fiberMeasure moves to Fiber2 so the identifiers come from the second
                            // fiber.
                            workMeasure = oltsDuplexMeasure.Fiber1;
                            fiberMeasure = oltsDuplexMeasure.Fiber2;
                            // A new ReportResults is required here; reusing the first one would
                            // make MeasureResultsList.First() return Fiber1's result again.
                            reportResults = new ReportResults();
                            validator.ValidateMeasureForReport(measure, reportResults);
                            BuildFasTestTestInfo(testSummaryNode);
                        }
                        else
                        {
                            // Single-node duplex case: HiddenFiber 2 takes identifiers from
                            // Fiber1, while any other value (1, or 0 without SplitFibers) takes
                            // them from Fiber2.
                            workMeasure = oltsDuplexMeasure.Fiber1;
                            fiberMeasure = oltsDuplexMeasure.HiddenFiber == 2
                                ? oltsDuplexMeasure.Fiber1
                                : oltsDuplexMeasure.Fiber2;
                            validator.ValidateMeasureForReport(measure, reportResults);
                            BuildFasTestTestInfo(testSummaryNode);
                        }
                    }
                    else if (measure is OltsMeasurement)
                    {
                        // This branch is tested after the duplex cast, so a duplex measure never
                        // reaches it.
                        workMeasure = measure;
                        fiberMeasure = measure as OltsMeasurement;
                        validator.ValidateMeasureForReport(measure, reportResults);
                        BuildFasTestTestInfo(testSummaryNode);
                    }
                    else if (measure is OrlManualMeasurement)
                    {
                        // Keep the ORL test before the ManualMeasurement test: if
                        // OrlManualMeasurement is also a ManualMeasurement, the later test would
                        // catch it and send it to the OPM builder. ORL and OPM nodes leave
                        // fiberMeasure untouched and read identifiers from workMeasure.
                        workMeasure = measure;
                        validator.ValidateMeasureForReport(measure, reportResults);
                        BuildORLTestInfo(testSummaryNode);
                    }
                    else if (measure is ManualMeasurement)
                    {
                        workMeasure = measure;
                        validator.ValidateMeasureForReport(measure, reportResults);
                        BuildOpmTestInfo(testSummaryNode);
                    }
                    else
                    {
                        // Any other measure type aborts the whole summary; the exception message
                        // is only the summary class name.
                        throw new InvalidOperationException(typeof(OltsxSummary).ToString());
                    }
                    // Advances once per accepted measure, so the index follows the order of the
                    // emitted nodes.
                    ++currentSplitMeasureIndex;
                }
            }
        }

        /// <summary>
        /// Validates every selected measure into one shared ReportResults, remembers the first one,
        /// and builds a single node whose kind comes from that first measure's type. The measures
        /// after it only contribute results; their types are not checked here, so a mixed selection
        /// is reported under the first measure's builder.
        /// </summary>
        private void BuildSummaryConsolidated(MeasureCollection measures)
        {
            var validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = Common.Summary.Services.GetDistanceUnit(metadata.DistanceUnit);
            validator.ReferenceUnit = metadata.FasTesTReferenceUnit;
            var testSummaryNode = GetTestSummaryNode();

            reportResults = new ReportResults();

            Measure firstMeasure = null;

            // With both key lists, order follows reportMeasureKeys and each key is mapped to a
            // collection index by its position in allIndexedMeasureKeys. Example: keys ["k3","k1"]
            // against indexed keys ["k1","k2","k3"] validate measures[2] then measures[0], and
            // measures[2] becomes the first measure. Missing keys are skipped; a key listed twice
            // is validated twice.
            if (reportMeasureKeys != null && allIndexedMeasureKeys != null)
            {
                foreach (string key in reportMeasureKeys)
                {
                    int index = allIndexedMeasureKeys.IndexOf(key);
                    if (index != -1)
                    {
                        // This relies on allIndexedMeasureKeys lining up position by position with
                        // the measure collection.
                        Measure measure = measures[index];
                        if (firstMeasure == null)
                        {
                            firstMeasure = measure;
                        }
                        validator.ValidateMeasureForReport(measure, reportResults);
                    }
                }
            }
            else
            {
                // Without an index list, the collection is filtered by key in its own order, as in
                // split mode; a null reportMeasureKeys selects all measures.
                foreach (Measure measure in measures)
                {
                    if (reportMeasureKeys == null || reportMeasureKeys.Contains(measure.GetKey()))
                    {
                        if (firstMeasure == null)
                        {
                            firstMeasure = measure;
                        }
                        validator.ValidateMeasureForReport(measure, reportResults);
                    }
                }
            }

            // If nothing was selected, firstMeasure stays null, every cast below yields null and
            // the method throws InvalidOperationException.
            var duplexMeasure = firstMeasure as OltsDuplexMeasurement;
            if (duplexMeasure != null)
            {
                // As in split mode, a duplex measure is described by Fiber1 for both job data and
                // identifiers.
                workMeasure = duplexMeasure.Fiber1;
                fiberMeasure = duplexMeasure.Fiber1;
                BuildFasTestTestInfo(testSummaryNode);
            }
            else if ((firstMeasure as OltsMeasurement) != null)
            {
                workMeasure = firstMeasure;
                fiberMeasure = firstMeasure as OltsMeasurement;
                BuildFasTestTestInfo(testSummaryNode);
            }
            else if ((firstMeasure as OrlManualMeasurement) != null)
            {
                workMeasure = firstMeasure;
                BuildORLTestInfo(testSummaryNode);
            }
            else if ((firstMeasure as ManualMeasurement) != null)
            {
                workMeasure = firstMeasure;
                BuildOpmTestInfo(testSummaryNode);
            }
            else
            {
                throw new InvalidOperationException(typeof(OltsxSummary).ToString());
            }
        }

        /// <summary>
        /// Reads the node-wide flags from the first measure result, then writes test information,
        /// parameters and results in that order. The parameter and result builders depend on
        /// isDuplex, isBidir, ponMainUnitCloserTo and activeCert being set here first.
        /// MeasureResultsList must not be empty, since First() throws on an empty sequence.
        /// </summary>
        private void BuildFasTestTestInfo(XmlNode testSummaryNode)
        {
            var measureResult = reportResults.MeasureResultsList.First();
            isDuplex = measureResult.IsDuplex;
            isBidir = measureResult.IsBidir;
            ponMainUnitCloserTo = measureResult.MainUnitCloserTo;
            // activeCert is replaced by workMeasure's own certification state, overriding the
            // constructor argument for this node and later ones.
            activeCert = workMeasure.IsActiveCertification();

            // Swapping before any output keeps every A/B-based result consistent with the swapped
            // operator, unit and location fields written below.
            if (ponMainUnitCloserTo == PonUnitCloserTo.Premises)
                reportResults.SwapAB();
            
            XmlNode testInfoNode = GetTestInfoNode(testSummaryNode);
            XmlNode testInformationNode = GetTestInformationNode(testInfoNode);
            BuildFasTesTInfoSystemFields(testInformationNode);
            XmlNode testParametersNode = GetTestParametersNode(testInfoNode);
            BuildFasTestParameters(testParametersNode, reportResults);
            BuildFasTestResults(testInfoNode, reportResults);
        }

        /// <summary>
        /// Writes the fixed test identity values, the shared system fields, the cable, fiber and
        /// location fields, the identifiers and the certification flag. In split mode the cable,
        /// fiber and location values come from fiberMeasure's custom IDs; in consolidated mode they
        /// are written empty.
        /// </summary>
        private void BuildFasTesTInfoSystemFields(XmlNode testInformationNode)
        {
            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECOLTSXFASTEST");
            AddTestInfoElement(testInformationNode, "major-number", "3");
            AddTestInfoElement(testInformationNode, "minor-number", "2001");
            // swapAB is true only for Premises, so the operator and unit pairs follow the swapped
            // results.
            BuildTestInfoSystemFields(testInformationNode, workMeasure, ponMainUnitCloserTo == PonUnitCloserTo.Premises);
            if (metadata.GenerateSplitMeasures)
            {
                AddTestInfoElement(testInformationNode, "cable-id", TestInfoData.GetCableId(null, fiberMeasure.CustomIDList)); 
                AddTestInfoElement(testInformationNode, "fiber-id", TestInfoData.GetFiberId(null, fiberMeasure.CustomIDList));
                // The flag passed to GetLocation is inverted for Premises, exchanging the location
                // and location-b values to match the A/B swap.
                if (ponMainUnitCloserTo == PonUnitCloserTo.Premises)
                {
                    AddTestInfoElement(testInformationNode, "location", TestInfoData.GetLocation(null, fiberMeasure.CustomIDList, false));
                    AddTestInfoElement(testInformationNode, "location-b", TestInfoData.GetLocation(null, fiberMeasure.CustomIDList, true));
                }
                else
                {
                    AddTestInfoElement(testInformationNode, "location", TestInfoData.GetLocation(null, fiberMeasure.CustomIDList, true));
                    AddTestInfoElement(testInformationNode, "location-b", TestInfoData.GetLocation(null, fiberMeasure.CustomIDList, false));
                }
            }
            else
            {
                AddTestInfoElement(testInformationNode, "cable-id", string.Empty);
                AddTestInfoElement(testInformationNode, "fiber-id", string.Empty);
                AddTestInfoElement(testInformationNode, "location", string.Empty);
                AddTestInfoElement(testInformationNode, "location-b", string.Empty);
            }
            // Identifiers always come from fiberMeasure, in both modes.
            BuildIdentifiers(testInformationNode, fiberMeasure.CustomIDList, fiberMeasure.CustomIDConfigurationList);
            // Written as "True" or "False" from the value just set in BuildFasTestTestInfo.
            AddTestInfoElement(testInformationNode, "certification", activeCert.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Shared by all three builders. The file name follows currentSplitMeasureIndex, and the
        /// job fields come from measurement.JobInformation. When swapAB is true, the B-side
        /// operator, model, serial numbers and calibration date go under the plain names and the
        /// A-side values under the "-b" names; otherwise A comes first. Only the FasTesT builder
        /// ever passes true.
        /// </summary>
        private void BuildTestInfoSystemFields(XmlNode testInformationNode, Measure measurement, bool swapAB)
        {
            AddTestInfoElement(testInformationNode, "file-name", GetFilename(currentSplitMeasureIndex));
            AddTestInfoElement(testInformationNode, "customer-name", TestInfoData.GetCustomerName(measurement.JobInformation));
            AddTestInfoElement(testInformationNode, "contractor-name", TestInfoData.GetCompanyName(measurement.JobInformation));
            AddTestInfoElement(testInformationNode, "job-id", TestInfoData.GetJobId(measurement.JobInformation));
            AddTestInfoElement(testInformationNode, "maintenance-reason", string.Empty);
            AddTestInfoElement(testInformationNode, "comment", TestInfoData.GetComment(measurement.JobInformation));
            AddTestInfoElement(testInformationNode, "operator-id", "0");
            if (swapAB)
            {
                AddTestInfoElement(testInformationNode, "operator", measurement.OperatorB);
                AddTestInfoElement(testInformationNode, "operator-b", measurement.OperatorA);
                AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelB(measurement));
                AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberB(measurement));
                // The module serial number repeats the unit serial number of the same side.
                AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberB(measurement));
                // Calibration dates use the overload that takes both a timestamp text and a
                // metadata-formatted date.
                AddTestInfoElement(testInformationNode, "calibration-date", TestInfoData.GetCalibrationDateTimeStamp(measurement.UnitB), TestInfoData.GetCalibrationDate(measurement.UnitB, metadata));
                AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelA(measurement));
                AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberA(measurement));
                AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberA(measurement));
                AddTestInfoElement(testInformationNode, "calibration-date-b", TestInfoData.GetCalibrationDateTimeStamp(measurement.UnitA), TestInfoData.GetCalibrationDate(measurement.UnitA, metadata));
            }
            else
            {
                AddTestInfoElement(testInformationNode, "operator", measurement.OperatorA);
                AddTestInfoElement(testInformationNode, "operator-b", measurement.OperatorB);
                AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelA(measurement));
                AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberA(measurement));
                AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberA(measurement));
                AddTestInfoElement(testInformationNode, "calibration-date", TestInfoData.GetCalibrationDateTimeStamp(measurement.UnitA), TestInfoData.GetCalibrationDate(measurement.UnitA, metadata));
                AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelB(measurement));
                AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberB(measurement));
                AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberB(measurement));
                AddTestInfoElement(testInformationNode, "calibration-date-b", TestInfoData.GetCalibrationDateTimeStamp(measurement.UnitB), TestInfoData.GetCalibrationDate(measurement.UnitB, metadata));
            }
			AddTestInfoElement(testInformationNode, "cable-manufacturer", string.Empty);
            AddTestInfoElement(testInformationNode, "cable-type", string.Empty);
            // The timestamp carries the measurement time only in split mode; a consolidated node
            // leaves it empty.
            if (metadata.GenerateSplitMeasures)
            {
                AddTestInfoElement(testInformationNode, "timestamp", TestInfoData.GetTimeStamp(measurement.DateTime), TestInfoData.GetTestDate(measurement.DateTime, metadata));
            }
            else
            {
                AddTestInfoElement(testInformationNode, "timestamp", string.Empty);
            }

            AddTestInfoElement(testInformationNode, "test-duration", string.Empty); 
        }

        /// <summary>
        /// Writes nothing unless workMeasure is an OltsMeasurement. It then writes the
        /// configuration name and one thresholdGroup per report threshold. After those come the
        /// combined dynamic flag, fiber type, connector and splice counts, the bidirectional loss
        /// formula (bidir only), the reference unit and the PON placement. Elements given an
        /// includeField argument appear only when one of those bits is set in OutputFieldFlags.
        /// </summary>
        private void BuildFasTestParameters(XmlNode testParametersNode, ReportResults rr)
        {
            var oltsMeasurement = workMeasure as OltsMeasurement;
            if (oltsMeasurement == null)
            {
                return;
            }
            AddParameterElement(testParametersNode, oltsMeasurement.TestConfiguration.GetConfigurationName(),
                "configurationName", 2);

            // The flag ORs the dynamic state of every threshold: thresholds returning false, true
            // and false end with True, and no thresholds at all leave False.
            bool thereIsAtLeastOneDynamicThreshold = false;
            foreach (ReportThresholds threshold in rr.Thresholds)
            {
                // isDuplex is passed as excludeOrl, so duplex measurements get no minimumLinkOrl
                // parameter.
                bool thisThresholdHasDynamicThresholdConfigured = BuildFasTestThreshold(testParametersNode, threshold, isDuplex);
                thereIsAtLeastOneDynamicThreshold |= thisThresholdHasDynamicThresholdConfigured;
            }

            AddParameterElement(testParametersNode, thereIsAtLeastOneDynamicThreshold.ToString(CultureInfo.InvariantCulture),
                "atLeastOneDynamicThreshold", 4);
            // fiberType is written only when fiber information exists, but its value comes from
            // TestConfiguration.FiberTypes.
            if (oltsMeasurement.FiberInformation != null)
            {
                AddParameterElement(testParametersNode, oltsMeasurement.TestConfiguration.FiberTypes.ToString(), "fiberType");
            }
            AddParameterElement(testParametersNode, oltsMeasurement.TestConfiguration.NbConnectors.ToString(CultureInfo.InvariantCulture), "connections");
            AddParameterElement(testParametersNode, oltsMeasurement.TestConfiguration.NbSplices.ToString(CultureInfo.InvariantCulture), "splices");
            if (isBidir)
            {
                AddParameterElement(testParametersNode, oltsMeasurement.TestConfiguration.ResolvedBidirLossFormula.ToString(),
                    "bidirectionalLossFormula");
            }
            AddParameterElement(testParametersNode, metadata.FasTesTReferenceUnit.ToString(), "referenceUnit", 4);
            // The include mask differs by case: a set PON placement is written when any of bits 1,
            // 2 or 4 is set, while Unspecified needs bit 1.
            if (ponMainUnitCloserTo != PonUnitCloserTo.Unspecified)
            {
                AddParameterElement(testParametersNode, ponMainUnitCloserTo.GetPonMode(), "ponMainUnitCloserTo", 7);
            }
            else
            {
                AddParameterElement(testParametersNode, ponMainUnitCloserTo.GetPonMode(), "ponMainUnitCloserTo", 1);
            }
        }        

        /// <summary>
        /// Appends one thresholdGroup, identified by a Random.Next() value, with the threshold
        /// name, custom and dynamic flags, optional ORL and length limits, optional custom dynamic
        /// losses, and one subgroup per wavelength. The dynamic state comes from the first
        /// wavelength only and is returned for the caller to combine; an empty wavelength list
        /// gives false for both dynamic flags.
        /// </summary>
        private bool BuildFasTestThreshold(XmlNode testParametersNode, ReportThresholds threshold, bool excludeOrl)
        {
            var formatter = GetFormatter();

            bool isDynamic = false;
            bool isDynamicMinFixed = false;
            var id = Random.Next();

            if (threshold.Wavelengths.Count > 0)
            {
                isDynamic = threshold.Wavelengths.First().IsDynamicMaxLinkLoss;
                isDynamicMinFixed = threshold.Wavelengths.First().IsDynamicAndFixedLinkLoss;
            }
            // Custom dynamic loss fields appear only for an active certification on a
            // non-certified, dynamic threshold. Example: activeCert true, IsCertified false,
            // isDynamic true includes them; the same with IsCertified true omits them.
            bool includeCustomDynamicLoss = activeCert && !threshold.IsCertified && isDynamic;

            var thresholdsGroupNode = GetParameterGroupNode(testParametersNode, "thresholdGroup", id.ToString(CultureInfo.InvariantCulture));
            AddParameterElement(thresholdsGroupNode, threshold.Name, "name");
            // customThreshold is the inverse of IsCertified.
            AddParameterElement(thresholdsGroupNode, (!threshold.IsCertified).ToString(CultureInfo.InvariantCulture), "customThreshold");
            AddParameterElement(thresholdsGroupNode, isDynamic.ToString(CultureInfo.InvariantCulture), "dynamicLoss");
            AddParameterElement(thresholdsGroupNode, isDynamicMinFixed.ToString(CultureInfo.InvariantCulture), "dynamicAndFixed");


            if (!excludeOrl)
            {
                AddParameterWithFormattedValue(thresholdsGroupNode, threshold.MinLinkOrlValue, "minimumLinkOrl", threshold.MinLinkOrlText, Unit.dB.ToString());
            }
            // The length unit is the formatter's distance unit, which GetFormatter set from
            // metadata at the top of this method.
            AddParameterWithFormattedValue(thresholdsGroupNode, threshold.MaxLinkLengthValue, "maximumLinkLength", threshold.MaxLinkLengthText, formatter.DistanceUnit.ToString());
            if (includeCustomDynamicLoss)
            {
                AddParameterWithFormattedValue(thresholdsGroupNode, threshold.SpliceLossValue, "spliceLoss", threshold.SpliceLossText, Unit.dB.ToString());
                AddParameterWithFormattedValue(thresholdsGroupNode, threshold.ConnectorLossValue, "connectorLoss", threshold.ConnectorLossText, Unit.dB.ToString());
                AddParameterWithFormattedValue(thresholdsGroupNode, threshold.FirstConnectorLossValue, "firstConnectorLoss", threshold.FirstConnectorLossText, Unit.dB.ToString());
                AddParameterWithFormattedValue(thresholdsGroupNode, threshold.LastConnectorLossValue, "lastConnectorLoss", threshold.LastConnectorLossText, Unit.dB.ToString());
            }

            // Sorting reorders the threshold's own list in place, so anything reading this
            // threshold afterwards sees the sorted order.
            threshold.Wavelengths.Sort();
			foreach (ReportThresholdsWavelength thresholdWavelength in threshold.Wavelengths)
			{
                BuildFasTestThresholdWavelength(thresholdsGroupNode, thresholdWavelength, includeCustomDynamicLoss);
			}
            return isDynamic;
		}

        /// <summary>
        /// Nests a thresholdWavelengthGroup under the threshold group with a fresh Random.Next()
        /// id, then writes the wavelength and the max and min link loss. Maximum attenuation, in
        /// dB/km, is added only when the parent threshold included custom dynamic loss.
        /// </summary>
        private void BuildFasTestThresholdWavelength(XmlNode thresholdsGroupNode, ReportThresholdsWavelength thresholdWavelength, bool includeCustomDynamicLoss)
        {
            var id = Random.Next();
            var thresholdWavelengthNode = GetParameterGroupNode(thresholdsGroupNode, "thresholdWavelengthGroup", id.ToString(CultureInfo.InvariantCulture));
            AddParameterElement(thresholdWavelengthNode, thresholdWavelength.WavelengthText, "wavelength");
            AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MaxLinkLossValue, "maximumLinkLoss", thresholdWavelength.MaxLinkLossText, Unit.dB.ToString());
            AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MinLinkLossValue, "minimumLinkLoss", thresholdWavelength.MinLinkLossText, Unit.dB.ToString());
			if (includeCustomDynamicLoss)
            {
                AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MaxAttenuationValue, "maximumAttenuation", thresholdWavelength.MaxAttenuationText, Unit.dB.ToString() + "/" + Unit.km.ToString());
            }
        }

        /// <summary>
        /// Variable results are written in a fixed order: per-fiber measurement details with their
        /// wavelength subdetails, then references, then certified threshold statuses. The fixed
        /// results and the optional blob follow under the same result node.
        /// </summary>
        private void BuildFasTestResults(XmlNode testInfoNode, ReportResults data)
        {
            var testResultsNode = GetTestResultNode(testInfoNode);
            var testVariableResultsNode = GetVariableResultsNode(testResultsNode);
            BuildFastTestMeasurement(testVariableResultsNode, data);
            BuildFasTestReference(testVariableResultsNode, data);
            BuildFasTestThresholdResult(testVariableResultsNode, data);
            var testFixedResultsNode = GetFixedResultsNode(testResultsNode);
            BuildFasTestFixedResult(testFixedResultsNode, data);
            BuildVariableResultsBlob(testResultsNode);
        }

        /// <summary>
        /// Numbers visible fibers, not measures. Two duplex results with all fibers visible get ids
        /// 0, 1, 2 and 3; with each Fiber2 hidden they get 0 and 1. Fiber2Results is null for
        /// simplex results and is skipped. The same id ties each fasTesTDetails group to its
        /// fasTesTSubDetails groups.
        /// </summary>
        private void BuildFastTestMeasurement(XmlNode testVariableResultsNode, ReportResults data)
        {
            var sortedReportResultsList = data.SortedMeasureResults;
            int measureId = 0;
            foreach (var measureResult in sortedReportResultsList)
            {
                if (measureResult.Fiber1Results.Hidden == false)
                {
                    BuildFastTestFiber(testVariableResultsNode, measureId, measureResult, measureResult.Fiber1Results);
                    ++measureId;
                }
                if (measureResult.Fiber2Results != null && measureResult.Fiber2Results.Hidden == false)
                {
                    BuildFastTestFiber(testVariableResultsNode, measureId, measureResult, measureResult.Fiber2Results);
                    ++measureId;
                }
            }
        }

        /// <summary>
        /// Writes one fasTesTDetails group, then one subdetail group per wavelength. Subdetail
        /// groups are added to the variable results node rather than inside the detail group, so
        /// the fasTesTId value is their only link. The length passed on belongs to the measure
        /// result and is shared by both fibers.
        /// </summary>
        private void BuildFastTestFiber(XmlNode testVariableResultsNode, int measureId, 
            ReportMeasureResults measureResult, ReportFiberResults fiberResult)
        {
            var formatter = GetFormatter();
            var testVariableResultsDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "fasTesTDetails");
            AddResultElement(testVariableResultsDetailNode, measureId.ToString(CultureInfo.InvariantCulture), "fasTesTId");
            AddResultElement(testVariableResultsDetailNode, fiberResult.Identifier, "testName");
            AddResultDate(testVariableResultsDetailNode, measureResult.DateTime, "dateTime", formatter.FormatDate(measureResult.DateTime), formatter.FormatTime(measureResult.DateTime, false));
            AddResultElement(testVariableResultsDetailNode, fiberResult.Comment, "comments");
            // testUnits is omitted for bidirectional results.
            if (!isBidir)
            {
                AddResultElement(testVariableResultsDetailNode, ResultsData.GetTestUnits(fiberResult.FromUnit), "testUnits");
            }
            
            foreach (var resultWavelength in fiberResult.Wavelengths)
            {
                BuildFastTestWavelength(testVariableResultsNode, resultWavelength, fiberResult, measureId, measureResult.Length);
            }
        }

        /// <summary>
        /// For bidirectional results, writes the combined link loss under "loss", then the AB and
        /// BA losses and ORLs when present; otherwise the link loss goes under the AB names.
        /// Length, raw length and length status close every subdetail. Raw values appear only when
        /// bit 8 of OutputFieldFlags is set.
        /// </summary>
        private void BuildFastTestWavelength(XmlNode testVariableResultsNode, ReportResultsWavelength resultWavelength, ReportFiberResults fiberResult, int measureId, ValueResults lengthResult)
        {
            var testVariableResultsSubDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "fasTesTSubDetails");
            
            AddResultElement(testVariableResultsSubDetailNode, measureId.ToString(CultureInfo.InvariantCulture), "fasTesTId");
            AddResultElement(testVariableResultsSubDetailNode, resultWavelength.WavelengthText, "wavelength");
            // ponDirection needs bit 2 or 4 and is skipped for Unspecified.
            if(resultWavelength.PonDirection != PonDirection.Unspecified) 
            {
            	AddResultElement(testVariableResultsSubDetailNode, resultWavelength.PonDirection.ToString(), "ponDirection", 2 + 4);
            }
            if (isBidir)
            {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.LinkLoss.RawValue, "rawLoss", resultWavelength.LinkLoss.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.LinkLoss.Value, "loss", resultWavelength.LinkLoss.ValueText, Unit.dB.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.LinkLoss.PassFail), "lossStatus");
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.LinkLossMargin.Value, "lossMargin", resultWavelength.LinkLossMargin.ValueText, Unit.dB.ToString());

                // Loss and Orl can be null; each is written as a complete AB and BA block or not
                // at all.
                if (resultWavelength.Loss != null)
                {
                    AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.Loss.ABResults.RawValue, "rawLossAB", resultWavelength.Loss.ABResults.RawUnit.ToString());
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.Loss.ABResults.Value, "lossAB", resultWavelength.Loss.ABResults.ValueText, Unit.dB.ToString());
                    AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.Loss.ABResults.PassFail), "lossABStatus");
                    AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.Loss.BAResults.RawValue, "rawLossBA", resultWavelength.Loss.BAResults.RawUnit.ToString());
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.Loss.BAResults.Value, "lossBA", resultWavelength.Loss.BAResults.ValueText, Unit.dB.ToString());
                    AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.Loss.BAResults.PassFail), "lossBAStatus");
                }

                if (resultWavelength.Orl != null)
                {
                    AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.Orl.ABResults.RawValue, "rawOrlAB", resultWavelength.Orl.ABResults.RawUnit.ToString());
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.Orl.ABResults.Value, "orlAB", resultWavelength.Orl.ABResults.ValueText, Unit.dB.ToString());
                    AddResultElement(testVariableResultsSubDetailNode, resultWavelength.Orl.ABResults.Accuracy.ToString(), "orlABAccuracy");
                    AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.Orl.ABResults.PassFail), "orlABStatus");
                    AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.Orl.BAResults.RawValue, "rawOrlBA", resultWavelength.Orl.BAResults.RawUnit.ToString());
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.Orl.BAResults.Value, "orlBA", resultWavelength.Orl.BAResults.ValueText, Unit.dB.ToString());
                    AddResultElement(testVariableResultsSubDetailNode, resultWavelength.Orl.BAResults.Accuracy.ToString(), "orlBAAccuracy");
                    AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.Orl.BAResults.PassFail), "orlBAStatus");
                }
            }
            else
            {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.LinkLoss.RawValue, "rawLossAB", resultWavelength.LinkLoss.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.LinkLoss.Value, "lossAB", resultWavelength.LinkLoss.ValueText, Unit.dB.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.LinkLoss.PassFail), "lossABStatus");
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.LinkLossMargin.Value, "lossMargin", resultWavelength.LinkLossMargin.ValueText, Unit.dB.ToString());
            }
            AddResultElementRawValue(testVariableResultsSubDetailNode, lengthResult.RawValue, "rawLength", lengthResult.RawUnit.ToString());
            // The length unit comes from metadata, matching the unit given to the validator.
            AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, lengthResult.Value, "length", lengthResult.ValueText, Common.Summary.Services.GetDistanceUnit(metadata.DistanceUnit).ToString());
            AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(lengthResult.PassFail), "lengthStatus");
        }

        /// <summary>
        /// Emits one referenceDetails group per reference, with referenceId counting from 0,
        /// followed by its sorted wavelengths as referenceSubDetails siblings with the same id. For
        /// non-bidirectional results, the test units come from the first wavelength, so each
        /// reference needs at least one wavelength or First() throws.
        /// </summary>
        private void BuildFasTestReference(XmlNode testVariableResultsNode, ReportResults reportResult)
        {
            int referenceId = 0;
            foreach (ReportReferenceResults resultMethod in reportResult.References)
			{
                var formatter = GetFormatter();
                var testVariableResultsDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "referenceDetails");
                AddResultElement(testVariableResultsDetailNode, referenceId.ToString(CultureInfo.InvariantCulture), "referenceId");
                AddResultElement(testVariableResultsDetailNode, resultMethod.MethodText, "referenceMethod");
                AddResultElement(testVariableResultsDetailNode, ResultsData.GetReferenceGradeValue(resultMethod.RefGrade), "testCordType");
                AddResultDate(testVariableResultsDetailNode, resultMethod.DateTime, "dateTime", formatter.FormatDate(resultMethod.DateTime), formatter.FormatTime(resultMethod.DateTime, false));
                if (!isBidir)
                {
                    AddResultElement(testVariableResultsDetailNode, ResultsData.GetTestUnits(resultMethod.Wavelengths.First().FiberResults.FromUnit), "testUnits");
                }
           
                // Sorting happens in place, as with the threshold wavelengths.
                resultMethod.Wavelengths.Sort();
                foreach (var resultWavelength in resultMethod.Wavelengths)
                {
                    BuildFasTestReferenceWavelength(testVariableResultsNode, resultWavelength, referenceId);
                }
                ++referenceId;
			}
		}

        /// <summary>
        /// Picks the reference form from the flags and the unit. With bit 1 set, it writes both the
        /// loss reference (dB) and the power reference (dBm), taking the status from the loss.
        /// Otherwise a dB reference unit writes the loss values as the reference, and any other
        /// unit writes the power reference in dBm. The same choice repeats for BA when
        /// Reference.BAResults exists, followed by the test cord verification AB and optional BA
        /// values.
        /// </summary>
        private void BuildFasTestReferenceWavelength(XmlNode testVariableResultsNode, ReportResultsWavelength resultWave, int referenceId)
        {
            var testVariableResultsSubDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "referenceSubDetails");
            AddResultElement(testVariableResultsSubDetailNode, referenceId.ToString(CultureInfo.InvariantCulture), "referenceId");
            AddResultElement(testVariableResultsSubDetailNode, resultWave.WavelengthText, "wavelength");
            if(resultWave.PonDirection != PonDirection.Unspecified) 
            {
            	AddResultElement(testVariableResultsSubDetailNode, resultWave.PonDirection.ToString(), "ponDirection", 2 + 4);
            }
			
            // This branch writes no raw values, unlike the two branches below.
            if ((metadata.OutputFieldFlags & 1) != 0)
            {
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Loss.ABResults.Value, "lossReferenceAB", resultWave.Loss.ABResults.ValueText, Unit.dB.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Reference.ABResults.Value, "referenceAB", resultWave.Reference.ABResults.ValueText, Unit.dBm.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.Loss.ABResults.PassFail), "referenceABStatus");
            }
            else if (metadata.FasTesTReferenceUnit == Unit.dB)
            {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWave.Loss.ABResults.RawValue, "rawReferenceAB", resultWave.Loss.ABResults.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Loss.ABResults.Value, "referenceAB", resultWave.Loss.ABResults.ValueText, Unit.dB.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.Loss.ABResults.PassFail), "referenceABStatus");
            }
            else
            {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWave.Reference.ABResults.RawValue, "rawReferenceAB", resultWave.Reference.ABResults.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Reference.ABResults.Value, "referenceAB", resultWave.Reference.ABResults.ValueText, Unit.dBm.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.Reference.ABResults.PassFail), "referenceABStatus");
            }
            // BA presence is judged from Reference alone, yet the bit-1 and dB branches read
            // Loss.BAResults, so that member is expected whenever Reference.BAResults is set.
            if(resultWave.Reference.BAResults != null)
            {
                if ((metadata.OutputFieldFlags & 1) != 0)
                {
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Loss.BAResults.Value, "lossReferenceBA", resultWave.Loss.BAResults.ValueText, Unit.dB.ToString());
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Reference.BAResults.Value, "referenceBA", resultWave.Reference.BAResults.ValueText, Unit.dBm.ToString());
                    AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.Reference.BAResults.PassFail), "referenceBAStatus");
                }
                else if (metadata.FasTesTReferenceUnit == Unit.dB)
                {
                    AddResultElementRawValue(testVariableResultsSubDetailNode, resultWave.Loss.BAResults.RawValue, "rawReferenceBA", resultWave.Loss.BAResults.RawUnit.ToString());
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Loss.BAResults.Value, "referenceBA", resultWave.Loss.BAResults.ValueText, Unit.dB.ToString());
                    AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.Loss.BAResults.PassFail), "referenceBAStatus");
                }
                else
                {
                    AddResultElementRawValue(testVariableResultsSubDetailNode, resultWave.Reference.BAResults.RawValue, "rawReferenceBA", resultWave.Reference.BAResults.RawUnit.ToString());
                    AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.Reference.BAResults.Value, "referenceBA", resultWave.Reference.BAResults.ValueText, Unit.dBm.ToString());
                    AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.Reference.BAResults.PassFail), "referenceBAStatus");
                }
            }

            // Test cord verification AB is always written, so TcVerif must be present on every
            // reference wavelength.
            AddResultElementRawValue(testVariableResultsSubDetailNode, resultWave.TcVerif.ABResults.RawValue, "rawTestCordVerificationAB", resultWave.TcVerif.ABResults.RawUnit.ToString());
            AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.TcVerif.ABResults.Value, "testCordVerificationAB", resultWave.TcVerif.ABResults.ValueText, Unit.dB.ToString());
            AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.TcVerif.ABResults.PassFail), "testCordVerificationABStatus");
        	if(resultWave.TcVerif.BAResults != null) {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWave.TcVerif.BAResults.RawValue, "rawTestCordVerificationBA", resultWave.TcVerif.BAResults.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWave.TcVerif.BAResults.Value, "testCordVerificationBA", resultWave.TcVerif.BAResults.ValueText, Unit.dB.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWave.TcVerif.BAResults.PassFail), "testCordVerificationBAStatus");
            }
        }

        /// <summary>
        /// Only for an active certification: one globalStatusDetails group per combined custom
        /// threshold, each with its name and pass/fail. Non-certified nodes get a single
        /// globalStatus in the fixed results instead, so at most one of the two forms appears.
        /// </summary>
        private void BuildFasTestThresholdResult(XmlNode testVariableResultsNode, ReportResults rr)
        {
            if (activeCert)
            {
                foreach (var threshold in ResultsData.CombineCustomThresholds(rr.Thresholds))
                {
                    var testVariableResultsDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "globalStatusDetails");
                    AddResultElement(testVariableResultsDetailNode, threshold.Name, "name");
                    AddResultElement(testVariableResultsDetailNode, ResultsData.PassFailToBoolString(threshold.PassFail), "status");
                }
            }
        }

        private void BuildFasTestFixedResult(XmlNode testFixedResultsNode, ReportResults newReportResults)
        {
            // globalThresholdCount is the raw count of report thresholds, taken before they are
            // combined.
            AddResultElement(testFixedResultsNode, newReportResults.Thresholds.Count.ToString(CultureInfo.InvariantCulture), "globalThresholdCount");
            // The global status is the PassFail of the last combined custom threshold. An empty
            // combination gives PassFail.Unknown.
            if (!activeCert && newReportResults.Thresholds.Count > 0)
            {
                ReportThresholdsCollection customThresholds = ResultsData.CombineCustomThresholds(newReportResults.Thresholds);
                PassFail passFail = customThresholds.Count > 0 ? customThresholds.Last().PassFail : PassFail.Unknown;
                AddResultElement(testFixedResultsNode, ResultsData.PassFailToBoolString(passFail), "globalStatus");
            }
            // isDuplex and isBidir are the node-wide values read in BuildFasTestTestInfo.
            AddResultElement(testFixedResultsNode, isDuplex.ToString(CultureInfo.InvariantCulture), "duplexMeasurement");
            AddResultElement(testFixedResultsNode, isBidir.ToString(CultureInfo.InvariantCulture), "bidirectionalResult");
            // orlResult needs bit 1 or 4.
            AddResultElement(testFixedResultsNode, newReportResults.FasTesTOrlResultPresent.ToString(CultureInfo.InvariantCulture), "orlResult", 1 + 4);
            // The threshold-presence flags are written only for consolidated nodes built from more
            // than one measure result, and only with bit 1 or 4.
            if(!metadata.GenerateSplitMeasures && newReportResults.MeasureResultsList.Count > 1)
            {
	            AddResultElement(testFixedResultsNode, newReportResults.MaxLinkLengthThresholdPresent.ToString(CultureInfo.InvariantCulture), "maxLinkLengthThreshold", 1 + 4);
	            AddResultElement(testFixedResultsNode, newReportResults.MinLinkLossThresholdPresent.ToString(CultureInfo.InvariantCulture), "minLinkLossThreshold", 1 + 4);
	            AddResultElement(testFixedResultsNode, newReportResults.MinOrlThresholdPresent.ToString(CultureInfo.InvariantCulture), "minORLThresholds", 1 + 4);
	            AddResultElement(testFixedResultsNode, newReportResults.MaxLinkLossThresholdPresent.ToString(CultureInfo.InvariantCulture), "maxLinkLossThreshold", 1 + 4);
        	}
    	}

        /// <summary>
        /// Adds a blob node pointing at the current file name when bit 1 or 4 of OutputFieldFlags
        /// is set. Example: flags 2 give (2 &amp; 5) == 0, so no blob is written; flags 6 give 4,
        /// so it is.
        /// </summary>
        private void BuildVariableResultsBlob(XmlNode testResultNode)
        {
            bool isEmpty = (metadata.OutputFieldFlags & (1 + 4)) == 0;
            if (!isEmpty)
            {
                string filename = GetFilename(currentSplitMeasureIndex);
                XmlNode variableResultsNode = GetVariableResultsBlobNode(testResultNode);
                AddResultBlobNode(variableResultsNode, "103", filename);
            }
        }

        /// <summary>
        /// Returns the shared formatter after setting its distance unit from metadata. The setting
        /// persists on that shared instance, so every caller gets the report's unit regardless of
        /// earlier users.
        /// </summary>
        private OltsFormatter GetFormatter()
        {
            var formatter = OltsFormatter.CurrentFormatter;
            formatter.DistanceUnit = Common.Summary.Services.GetDistanceUnit(metadata.DistanceUnit);

            return formatter;
        }

        /// <summary>
        /// Uses splitMeasures[index] only in split mode, with a non-null list that has that index;
        /// otherwise it returns metadata.FileName. A name ending in "pdf" has those three
        /// characters replaced: "run01.pdf" becomes "run01.olts", and "run01pdf" becomes
        /// "run01olts".
        /// </summary>
        private string GetFilename(int index)
        {
            if (metadata.GenerateSplitMeasures && splitMeasures != null && splitMeasures.Count > index)
            {
                if (!splitMeasures[index].FileName.EndsWith("pdf"))
                {
                    return splitMeasures[index].FileName;
                }
                else
                {
                    return (splitMeasures[index].FileName).Substring(0, splitMeasures[index].FileName.Length - 3) + "olts";
                }
            }
            return metadata.FileName;
        }


        /// <summary>
        /// Returns null when none of the includeField bits is set in OutputFieldFlags; callers must
        /// check for null, as the OPM and ORL fiber builders do.
        /// </summary>
        private XmlNode GetVariableResultGroupNode(XmlNode parentNode, string nameValue, int includeField)
        {
            if ((metadata.OutputFieldFlags & includeField) != 0)
            {
				return GetVariableResultGroupNode(parentNode, nameValue);
            }
            return null;
        }

         /// <summary>
         /// Writes a result element with name, formattedValue and unit attributes. The text is
         /// derived from the formatted string, not from the double: leading '&gt;' and '&lt;' are
         /// trimmed first, so "&gt;12.5" becomes "12.5" in the text while the attribute keeps
         /// "&gt;12.5".
         /// </summary>
         private void AddResultElementWithFormattedValue(XmlNode parentNode, double element, string nameValue, string formattedValue, string unitValue)
        {
            XmlElement node = Document.CreateElement("result");
            parentNode.AppendChild(node);
            XmlAttribute attribute = Document.CreateAttribute("name");
            attribute.Value = nameValue;
            node.Attributes.Append(attribute);
            attribute = Document.CreateAttribute("formattedValue");
            attribute.Value = formattedValue;
            node.Attributes.Append(attribute);
			attribute = Document.CreateAttribute("unit");
            attribute.Value = unitValue;
            node.Attributes.Append(attribute);
            // A NaN or infinite value leaves the text empty even when a formatted string exists.
            if (!(Double.IsNaN(element) || Double.IsInfinity(element)))
            {
				string finalFormattedValue = formattedValue.TrimStart(new[] {'>', '<'});
                node.AppendChild(Document.CreateTextNode(Common.Summary.Services.FormatValue(finalFormattedValue)));
            }
            else
            {
                node.AppendChild(Document.CreateTextNode(string.Empty));
            }
        }

        /// <summary>
        /// Flag-gated overload: writes nothing unless some bit of includeField is set in
        /// OutputFieldFlags.
        /// </summary>
        private void AddResultElementWithFormattedValue(XmlNode parentNode, double element, string nameValue, string formattedValue, string unitValue, int includeField)
        {
            if ((metadata.OutputFieldFlags & includeField) != 0)
            {
				AddResultElementWithFormattedValue(parentNode, element, nameValue, formattedValue, unitValue);
            }
        }
        /// <summary>
        /// Raw values appear only when bit 8 of OutputFieldFlags is set. The double is formatted
        /// with "G17" and the invariant culture, keeping enough digits to round-trip; for example,
        /// 0.1 prints as 0.10000000000000001.
        /// </summary>
        private void AddResultElementRawValue(XmlNode parentNode, double element, string nameValue, string unitValue)
        {
            if ((metadata.OutputFieldFlags & 8) != 0)
            {
                XmlElement node = Document.CreateElement("result");
                parentNode.AppendChild(node);
                XmlAttribute attribute = Document.CreateAttribute("name");
                attribute.Value = nameValue;
                node.Attributes.Append(attribute);
                attribute = Document.CreateAttribute("unit");
                attribute.Value = unitValue;
                node.Attributes.Append(attribute);
                node.AppendChild(Document.CreateTextNode(Common.Summary.Services.FormatValue(element.ToString("G17", CultureInfo.InvariantCulture))));
            }
        }
        /// <summary>
        /// Flag-gated overload for plain result elements; the ungated version is used when no mask
        /// is given.
        /// </summary>
        private void AddResultElement(XmlNode parentNode, string elementText, string nameValue, int includeField)
        {
            if ((metadata.OutputFieldFlags & includeField) != 0)
            {
				AddResultElement(parentNode, elementText, nameValue);
            }
        }
        /// <summary>
        /// Parameter counterpart of the formatted result writer. Its text comes from formattedValue
        /// as is, with no NaN check and no '&lt;'/'&gt;' trimming.
        /// </summary>
        private void AddParameterWithFormattedValue(XmlNode parentNode, double element, string nameValue, string formattedValue, string unitValue)
        {
            XmlElement node = Document.CreateElement("parameter");
            parentNode.AppendChild(node);
            XmlAttribute attribute = Document.CreateAttribute("name");
            attribute.Value = nameValue;
            node.Attributes.Append(attribute);
            attribute = Document.CreateAttribute("formattedValue");
            attribute.Value = formattedValue;
            node.Attributes.Append(attribute);
            attribute = Document.CreateAttribute("unit");
            attribute.Value = unitValue;
            node.Attributes.Append(attribute);
            node.AppendChild(Document.CreateTextNode(Common.Summary.Services.FormatValue(formattedValue)));
        }
        /// <summary>
        /// Flag-gated overload: the parameter is written only when some bit of includeField is set.
        /// </summary>
        private void AddParameterWithFormattedValue(XmlNode parentNode, double element, string nameValue, string formattedValue, string unitValue, int includeField)
        {
            if ((metadata.OutputFieldFlags & includeField) != 0)
            {
				AddParameterWithFormattedValue(parentNode, element, nameValue, formattedValue, unitValue);
            }
        }
        /// <summary>
        /// Flag-gated overload for plain parameter elements.
        /// </summary>
        private void AddParameterElement(XmlNode parentNode, string elementText, string nameValue, int includeField)
        {
            if ((metadata.OutputFieldFlags & includeField) != 0)
            {
				AddParameterElement(parentNode, elementText, nameValue);
            }
        }

        /// <summary>
        /// The date and time attributes carry the formatter's display text, while the element text
        /// is GetPeriodNsFrom1970 of the full DateTime.
        /// </summary>
        private void AddResultDate(XmlNode parentNode, DateTime fullDateTime, string nameValue, string date, string time)
        {
            XmlElement node = Document.CreateElement("result");
            parentNode.AppendChild(node);
            XmlAttribute attribute = Document.CreateAttribute("name");
            attribute.Value = nameValue;
            node.Attributes.Append(attribute);
            attribute = Document.CreateAttribute("date");
            attribute.Value = date;
            node.Attributes.Append(attribute);
            attribute = Document.CreateAttribute("time");
            attribute.Value = time;
            node.Attributes.Append(attribute);
            node.AppendChild(Document.CreateTextNode(Common.Summary.Services.GetPeriodNsFrom1970(fullDateTime)));
        }

        #region OPM
        /// <summary>
        /// Uses the same test-info layout as FasTesT but does not read node-wide flags or swap A
        /// and B: information, then parameters from reportResults, then results.
        /// </summary>
        private void BuildOpmTestInfo(XmlNode testSummaryNode)
        {
            XmlNode testInfoNode = GetTestInfoNode(testSummaryNode);
            XmlNode testInformationNode = GetTestInformationNode(testInfoNode);
            BuildOpmTestInfoSystemFields(testInformationNode);
            XmlNode testParametersNode = GetTestParametersNode(testInfoNode);
            BuildOpmParameters(testParametersNode, reportResults);
            BuildOpmResults(testInfoNode, reportResults);
        }

        /// <summary>
        /// Identifiers and locations come from workMeasure, since OPM nodes do not set
        /// fiberMeasure. location always takes the true flag and location-b the false one.
        /// Split-only fields are empty in consolidated mode, and no certification element is
        /// written.
        /// </summary>
        private void BuildOpmTestInfoSystemFields(XmlNode testInformationNode)
        {
            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECOLTSOPM");
            AddTestInfoElement(testInformationNode, "major-number", "2");
            AddTestInfoElement(testInformationNode, "minor-number", "2001");
            BuildTestInfoSystemFields(testInformationNode, workMeasure, false);
            if (metadata.GenerateSplitMeasures)
            {
                AddTestInfoElement(testInformationNode, "cable-id", TestInfoData.GetCableId(null, workMeasure.CustomIDList));
                AddTestInfoElement(testInformationNode, "fiber-id", TestInfoData.GetFiberId(null, workMeasure.CustomIDList));
                AddTestInfoElement(testInformationNode, "location", TestInfoData.GetLocation(null, workMeasure.CustomIDList, true));
                AddTestInfoElement(testInformationNode, "location-b", TestInfoData.GetLocation(null, workMeasure.CustomIDList, false));
            }
            else
            {
                AddTestInfoElement(testInformationNode, "cable-id", string.Empty);
                AddTestInfoElement(testInformationNode, "fiber-id", string.Empty);
                AddTestInfoElement(testInformationNode, "location", string.Empty);
                AddTestInfoElement(testInformationNode, "location-b", string.Empty);
            }
			
            BuildIdentifiers(testInformationNode, workMeasure.CustomIDList, workMeasure.CustomIDConfigurationList);
        }

        /// <summary>
        /// Writes nothing unless workMeasure is a ManualMeasurement. Otherwise it writes the
        /// configuration name (bit 2 only) and the wavelengths of every threshold.
        /// </summary>
        private void BuildOpmParameters(XmlNode testParametersNode, ReportResults rr)
        {
            var manualMeasurement = workMeasure as ManualMeasurement;
            if (manualMeasurement == null)
            {
                return;
            }
            AddParameterElement(testParametersNode, manualMeasurement.TestConfiguration.GetConfigurationName(),
                "configurationName", 2);
            foreach (ReportThresholds threshold in rr.Thresholds)
            {
                BuildOpmThreshold(testParametersNode, threshold);
            }
        }

        /// <summary>
        /// Unlike FasTesT, no group is created per threshold: each sorted wavelength gets a
        /// wavelengthGroup directly under the parameters node, keyed by its wavelength text.
        /// Several thresholds sharing a wavelength each request a group with that same key.
        /// </summary>
        private void BuildOpmThreshold(XmlNode testParametersNode, ReportThresholds threshold)
        {
            threshold.Wavelengths.Sort();
            foreach (var thresholdWavelength in threshold.Wavelengths)
            {
                BuildOpmThresholdWavelength(testParametersNode, thresholdWavelength);
            }
        }

        /// <summary>
        /// With bit 1 set, the output depends on the results. If power results are present, the min
        /// and max power thresholds are written with their applicability flags. Otherwise min is
        /// forced to False and the max slot carries the loss threshold in dB. Without bit 1, min
        /// power, max power and max loss are all written unconditionally.
        /// </summary>
        private void BuildOpmThresholdWavelength(XmlNode testParametersNode, ReportThresholdsWavelength thresholdWavelength)
        {
            var thresholdWavelengthNode = GetParameterGroupNode(testParametersNode, "wavelengthGroup", thresholdWavelength.WavelengthText);
            AddParameterElement(thresholdWavelengthNode, thresholdWavelength.WavelengthText, "wavelength");
            if ((metadata.OutputFieldFlags & 1) != 0)
            {
                // Reads the field reportResults, which is the same object the caller passed in as
                // rr.
                if (reportResults.ManualPowerResultPresent)
                {
                    AddParameterElement(thresholdWavelengthNode, thresholdWavelength.IsMinManualPowerApplicable().ToString(CultureInfo.InvariantCulture), "applyMinAbsolutePowerThreshold");
                    if (thresholdWavelength.IsMinManualPowerApplicable())
                    {
                        AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MinManualPowerValue, "minAbsolutePowerThreshold", thresholdWavelength.MinManualPowerText, Unit.dBm.ToString());
                    }

                    AddParameterElement(thresholdWavelengthNode, thresholdWavelength.IsMaxManualPowerApplicable().ToString(CultureInfo.InvariantCulture), "applyMaxAbsolutePowerThreshold");
                    if (thresholdWavelength.IsMaxManualPowerApplicable())
                    {
                        AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MaxManualPowerValue, "maxAbsolutePowerThreshold", thresholdWavelength.MaxManualPowerText, Unit.dBm.ToString());
                    }
                }
                else
                {
                    AddParameterElement(thresholdWavelengthNode, false.ToString(CultureInfo.InvariantCulture), "applyMinAbsolutePowerThreshold");

                    AddParameterElement(thresholdWavelengthNode, thresholdWavelength.IsMaxManualLossApplicable().ToString(CultureInfo.InvariantCulture), "applyMaxAbsolutePowerThreshold");
                    if (thresholdWavelength.IsMaxManualLossApplicable())
                    {
                        AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MaxManualLossValue, "maxAbsolutePowerThreshold", thresholdWavelength.MaxManualLossText, Unit.dB.ToString());
                    }
                }
            }
            else
            {
                AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MinManualPowerValue, "minAbsolutePowerThreshold", thresholdWavelength.MinManualPowerText, Unit.dBm.ToString());
                AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MaxManualPowerValue, "maxAbsolutePowerThreshold", thresholdWavelength.MaxManualPowerText, Unit.dBm.ToString());
                AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MaxManualLossValue, "maxRelativePowerThreshold", thresholdWavelength.MaxManualLossText, Unit.dB.ToString());
            }
        }

        /// <summary>
        /// Writes the per-result headers and wavelength details, then the fixed results and the
        /// optional blob; unlike FasTesT there are no references or certified statuses.
        /// </summary>
        private void BuildOpmResults(XmlNode testInfoNode, ReportResults data)
        {
            var testResultsNode = GetTestResultNode(testInfoNode);
            var testVariableResultsNode = GetVariableResultsNode(testResultsNode);
            BuildOpmMeasurement(testVariableResultsNode, data);
            var testFixedResultsNode = GetFixedResultsNode(testResultsNode);
            BuildOpmFixedResult(testFixedResultsNode, data);
            BuildOpmVariableResultsBlob(testResultsNode);
        }

        /// <summary>
        /// One id per measure result; only Fiber1Results is reported, with no Hidden check.
        /// </summary>
        private void BuildOpmMeasurement(XmlNode testVariableResultsNode, ReportResults data)
        {
            var sortedReportResultsList = data.SortedMeasureResults;
            int resultId = 0;
            foreach (var measureResult in sortedReportResultsList)
            {
                BuildOpmFiber(testVariableResultsNode, resultId, measureResult, measureResult.Fiber1Results);
                ++resultId;
            }
        }

        /// <summary>
        /// The pmResults header group needs bit 2 or 4. When it is absent, the header is skipped,
        /// but the wavelength details are still written.
        /// </summary>
        private void BuildOpmFiber(XmlNode testVariableResultsNode, int resultId,
            ReportMeasureResults measureResult, ReportFiberResults fiberResult)
        {
            var formatter = GetFormatter();
            var testVariableResultsDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "pmResults", 2 + 4);
            if (testVariableResultsDetailNode != null)
            {
                AddResultElement(testVariableResultsDetailNode, resultId.ToString(CultureInfo.InvariantCulture), "resultId");
                AddResultElement(testVariableResultsDetailNode, fiberResult.Identifier, "testName");
                AddResultDate(testVariableResultsDetailNode, measureResult.DateTime, "dateTime", formatter.FormatDate(measureResult.DateTime), formatter.FormatTime(measureResult.DateTime, false));
                AddResultElement(testVariableResultsDetailNode, fiberResult.Comment, "comments");
            }
            foreach (var resultWavelength in fiberResult.Wavelengths)
            {
                BuildOpmWavelength(testVariableResultsNode, resultWavelength, fiberResult, resultId);
            }
        }

        /// <summary>
        /// Each pmDetails group is keyed by wavelength text; resultId needs bit 2 or 4, and
        /// comments need bit 1. The power and loss blocks are independent, so a wavelength can
        /// carry either, both or neither.
        /// </summary>
        private void BuildOpmWavelength(XmlNode testVariableResultsNode, ReportResultsWavelength resultWavelength, ReportFiberResults fiberResult, int resultId)
        {
           var testVariableResultsSubDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "pmDetails", resultWavelength.WavelengthText);
            AddResultElement(testVariableResultsSubDetailNode, resultId.ToString(CultureInfo.InvariantCulture), "resultId", 2 + 4);
            AddResultElement(testVariableResultsSubDetailNode, resultWavelength.WavelengthText, "wavelength");
            if (resultWavelength.ManualPower != null)
            {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.ManualPower.RawValue, "rawPowerAbsolute", resultWavelength.ManualPower.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.ManualPower.Value, "powerAbsolute", resultWavelength.ManualPower.ValueText, Unit.dBm.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.ManualPower.PassFail), "powerAbsoluteStatus");
            }
            // The loss block needs both loss and reference. With bit 1 the loss goes under the
            // absolute names, and with bit 2 or 4 under the relative names. The raw value (bit 8)
            // always uses "rawPowerAbsolute", so when power is also present that raw name appears
            // twice.
            if (resultWavelength.ManualLoss != null && resultWavelength.ManualReference != null)
            {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.ManualLoss.RawValue, "rawPowerAbsolute", resultWavelength.ManualLoss.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.ManualLoss.Value, "powerAbsolute", resultWavelength.ManualLoss.ValueText, Unit.dB.ToString(), 1);
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.ManualLoss.Value, "powerRelative", resultWavelength.ManualLoss.ValueText, Unit.dB.ToString(), 2 + 4);
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.ManualLoss.PassFail), "powerAbsoluteStatus", 1);
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.ManualLoss.PassFail), "powerRelativeStatus", 2 + 4);

                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.ManualReference.RawValue, "rawReference", resultWavelength.ManualReference.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.ManualReference.Value, "reference", resultWavelength.ManualReference.ValueText, Unit.dBm.ToString());
            }

            AddResultElement(testVariableResultsSubDetailNode, fiberResult.Comment, "comments", 1);
        }

        /// <summary>
        /// The presence flags below read the field reportResults rather than rr; every caller
        /// passes that same object. All of these elements need bit 2 or 4.
        /// </summary>
        private void BuildOpmFixedResult(XmlNode testFixedResultsNode, ReportResults rr)
        {
            // The global status is the PassFail of the last combined custom threshold. An empty
            // set gives PassFail.Unknown.
            ReportThresholdsCollection customThresholds = ResultsData.CombineCustomThresholds(rr.Thresholds);
            PassFail passFail = customThresholds.Count > 0 ? customThresholds.Last().PassFail : PassFail.Unknown;
            AddResultElement(testFixedResultsNode, ResultsData.PassFailToBoolString(passFail), "globalStatus", 2 + 4);

            AddResultElement(testFixedResultsNode, reportResults.ManualPowerResultPresent.ToString(CultureInfo.InvariantCulture), "powerResult", 2 + 4);
            AddResultElement(testFixedResultsNode, reportResults.ManualLossResultPresent.ToString(CultureInfo.InvariantCulture), "lossResult", 2 + 4);
            AddResultElement(testFixedResultsNode, reportResults.MinPowerThresholdPresent.ToString(CultureInfo.InvariantCulture), "minPowerThreshold", 2 + 4);
            AddResultElement(testFixedResultsNode, reportResults.MaxPowerThresholdPresent.ToString(CultureInfo.InvariantCulture), "maxPowerThreshold", 2 + 4);
            AddResultElement(testFixedResultsNode, reportResults.LossThresholdPresent.ToString(CultureInfo.InvariantCulture), "lossThreshold", 2 + 4);
        }

        /// <summary>
        /// Same rule as the FasTesT blob: written when bit 1 or 4 is set, naming the file for
        /// currentSplitMeasureIndex.
        /// </summary>
        private void BuildOpmVariableResultsBlob(XmlNode testResultNode)
        {
            bool isEmpty = (metadata.OutputFieldFlags & (1 + 4)) == 0;
            if (!isEmpty)
            {
                string filename = GetFilename(currentSplitMeasureIndex);
                XmlNode variableResultsNode = GetVariableResultsBlobNode(testResultNode);
                AddResultBlobNode(variableResultsNode, "103", filename);
            }
        }
        #endregion

        #region ORL
        /// <summary>
        /// Same sequence as the OPM builder, with ORL-specific parameters and results; A and B are
        /// never swapped.
        /// </summary>
        private void BuildORLTestInfo(XmlNode testSummaryNode)
        {
            XmlNode testInfoNode = GetTestInfoNode(testSummaryNode);
            XmlNode testInformationNode = GetTestInformationNode(testInfoNode);
            BuildORLTestInfoSystemFields(testInformationNode);
            XmlNode testParametersNode = GetTestParametersNode(testInfoNode);
            BuildORLParameters(testParametersNode, reportResults);
            BuildOrlResults(testInfoNode, reportResults);
        }

        /// <summary>
        /// Writes the per-result headers and ORL wavelength details, then the fixed results and the
        /// optional blob.
        /// </summary>
        private void BuildOrlResults(XmlNode testInfoNode, ReportResults data)
        {
            var testResultsNode = GetTestResultNode(testInfoNode);
            var testVariableResultsNode = GetVariableResultsNode(testResultsNode);
            BuildORLMeasurement(testVariableResultsNode, data);
            var testFixedResultsNode = GetFixedResultsNode(testResultsNode);
            BuildOrlFixedResult(testFixedResultsNode, data);
            BuildOrlVariableResultsBlob(testResultsNode);
        }

        /// <summary>
        /// Same blob rule as the other builders: bit 1 or 4 adds a blob naming the current split
        /// file.
        /// </summary>
        private void BuildOrlVariableResultsBlob(XmlNode testResultNode)
        {
            bool isEmpty = (metadata.OutputFieldFlags & (1 + 4)) == 0;
            if (!isEmpty)
            {
                string filename = GetFilename(currentSplitMeasureIndex);
                XmlNode variableResultsNode = GetVariableResultsBlobNode(testResultNode);
                AddResultBlobNode(variableResultsNode, "103", filename);
            }
        }

        /// <summary>
        /// The global status is the pass/fail of the last combined custom threshold, or Unknown
        /// when there are none. It and the ORL presence flags all need bit 2 or 4.
        /// </summary>
        private void BuildOrlFixedResult(XmlNode testFixedResultsNode, ReportResults rr)
        {
            ReportThresholdsCollection customThresholds = ResultsData.CombineCustomThresholds(rr.Thresholds);
            PassFail passFail = customThresholds.Count > 0 ? customThresholds.Last().PassFail : PassFail.Unknown;
            AddResultElement(testFixedResultsNode, ResultsData.PassFailToBoolString(passFail), "globalStatus", 2 + 4);

            AddResultElement(testFixedResultsNode, reportResults.ManualOrlResultPresent.ToString(CultureInfo.InvariantCulture), "orlResult", 2 + 4);
            AddResultElement(testFixedResultsNode, reportResults.MinOrlThresholdPresent.ToString(CultureInfo.InvariantCulture), "minOrlThresholds", 2 + 4);
        }

        /// <summary>
        /// Same numbering as OPM: one id per measure result, Fiber1Results only.
        /// </summary>
        private void BuildORLMeasurement(XmlNode testVariableResultsNode, ReportResults data)
        {
            var sortedReportResultsList = data.SortedMeasureResults;
            int resultId = 0;
            foreach (var measureResult in sortedReportResultsList)
            {
                BuildORLFiber(testVariableResultsNode, resultId, measureResult, measureResult.Fiber1Results);
                ++resultId;
            }
        }

        /// <summary>
        /// The orlResults header needs bit 2 or 4; without it the header is skipped, but wavelength
        /// details are still written.
        /// </summary>
        private void BuildORLFiber(XmlNode testVariableResultsNode, int resultId,
            ReportMeasureResults measureResult, ReportFiberResults fiberResult)
        {
            var formatter = GetFormatter();
            var testVariableResultsDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "orlResults", 2 + 4);
            if (testVariableResultsDetailNode != null)
            {
                AddResultElement(testVariableResultsDetailNode, resultId.ToString(CultureInfo.InvariantCulture), "resultId");
                AddResultElement(testVariableResultsDetailNode, fiberResult.Identifier, "testName");
                AddResultDate(testVariableResultsDetailNode, measureResult.DateTime, "dateTime", formatter.FormatDate(measureResult.DateTime), formatter.FormatTime(measureResult.DateTime, false));
                AddResultElement(testVariableResultsDetailNode, fiberResult.Comment, "comments");
            }
            foreach (var resultWavelength in fiberResult.Wavelengths)
            {
                BuildOrlWavelength(testVariableResultsNode, resultWavelength, fiberResult, resultId);
            }
        }

        /// <summary>
        /// Each orlDetails group is keyed by wavelength text. ManualOrlSensitivity is read inside
        /// the ManualOrl check, so it is expected to be set whenever ManualOrl is.
        /// </summary>
        private void BuildOrlWavelength(XmlNode testVariableResultsNode, ReportResultsWavelength resultWavelength, ReportFiberResults fiberResult, int resultId)
        {
            var testVariableResultsSubDetailNode = GetVariableResultGroupNode(testVariableResultsNode, "orlDetails", resultWavelength.WavelengthText);
            AddResultElement(testVariableResultsSubDetailNode, resultId.ToString(CultureInfo.InvariantCulture), "resultId", 2 + 4);
            AddResultElement(testVariableResultsSubDetailNode, resultWavelength.WavelengthText, "wavelength");
            if (resultWavelength.ManualOrl != null)
            {
                AddResultElementRawValue(testVariableResultsSubDetailNode, resultWavelength.ManualOrl.RawValue, "rawOrlLoss", resultWavelength.ManualOrl.RawUnit.ToString());
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.ManualOrl.Value, "orlLoss", resultWavelength.ManualOrl.ValueText, Unit.dB.ToString());
                AddResultElement(testVariableResultsSubDetailNode, ResultsData.PassFailToBoolString(resultWavelength.ManualOrl.PassFail), "orlStatus");
                AddResultElementWithFormattedValue(testVariableResultsSubDetailNode, resultWavelength.ManualOrlSensitivity.Value, "orlSensitivity", resultWavelength.ManualOrlSensitivity.ValueText, Unit.dB.ToString());
            }
            AddResultElement(testVariableResultsSubDetailNode, fiberResult.Comment, "comments", 1);
        }

        /// <summary>
        /// Like OPM: identifiers and locations come from workMeasure, split-only fields are empty
        /// in consolidated mode, and no certification element is written.
        /// </summary>
        private void BuildORLTestInfoSystemFields(XmlNode testInformationNode)
        {
            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECOLTSORL");
            AddTestInfoElement(testInformationNode, "major-number", "1");
            AddTestInfoElement(testInformationNode, "minor-number", "2020");
            BuildTestInfoSystemFields(testInformationNode, workMeasure, false);
            if (metadata.GenerateSplitMeasures)
            {
                AddTestInfoElement(testInformationNode, "cable-id", TestInfoData.GetCableId(null, workMeasure.CustomIDList));
                AddTestInfoElement(testInformationNode, "fiber-id", TestInfoData.GetFiberId(null, workMeasure.CustomIDList));
                AddTestInfoElement(testInformationNode, "location", TestInfoData.GetLocation(null, workMeasure.CustomIDList, true));
                AddTestInfoElement(testInformationNode, "location-b", TestInfoData.GetLocation(null, workMeasure.CustomIDList, false));
            }
            else
            {
                AddTestInfoElement(testInformationNode, "cable-id", string.Empty);
                AddTestInfoElement(testInformationNode, "fiber-id", string.Empty);
                AddTestInfoElement(testInformationNode, "location", string.Empty);
                AddTestInfoElement(testInformationNode, "location-b", string.Empty);
            }
			
            BuildIdentifiers(testInformationNode, workMeasure.CustomIDList, workMeasure.CustomIDConfigurationList);
        }

        /// <summary>
        /// Writes nothing unless workMeasure, set in the ORL dispatch branch, is a
        /// ManualMeasurement; then the configuration name (bit 2 only) and every threshold's
        /// wavelengths.
        /// </summary>
        private void BuildORLParameters(XmlNode testParametersNode, ReportResults rr)
        {
            var manualMeasurement = workMeasure as ManualMeasurement;
            if (manualMeasurement == null)
            {
                return;
            }
            AddParameterElement(testParametersNode, manualMeasurement.TestConfiguration.GetConfigurationName(),
                "configurationName", 2);
            foreach (ReportThresholds threshold in rr.Thresholds)
            {
                BuildORLThreshold(testParametersNode, threshold);
            }
        }

        /// <summary>
        /// Same layout as OPM: sorted wavelengths in place, each as a wavelengthGroup directly
        /// under the parameters node.
        /// </summary>
        private void BuildORLThreshold(XmlNode testParametersNode, ReportThresholds threshold)
        {
            threshold.Wavelengths.Sort();
            foreach (var thresholdWavelength in threshold.Wavelengths)
            {
                BuildORLThresholdWavelength(testParametersNode, thresholdWavelength);
            }
        }

        /// <summary>
        /// The formatted text comes from FormatOrl on the numeric value rather than from a
        /// threshold text property. With bit 1 set, the min ORL is written only when the results
        /// contain a min ORL threshold and this wavelength applies; without bit 1, it is always
        /// written.
        /// </summary>
        private void BuildORLThresholdWavelength(XmlNode testParametersNode, ReportThresholdsWavelength thresholdWavelength)
        {
            var thresholdWavelengthNode = GetParameterGroupNode(testParametersNode, "wavelengthGroup", thresholdWavelength.WavelengthText);
            AddParameterElement(thresholdWavelengthNode, thresholdWavelength.WavelengthText, "wavelength");
            if ((metadata.OutputFieldFlags & 1) != 0)
            {
                if (reportResults.MinOrlThresholdPresent)
                {
                    AddParameterElement(thresholdWavelengthNode, thresholdWavelength.IsMinOrlApplicable().ToString(CultureInfo.InvariantCulture), "applyMinOrlThreshold");
                    if (thresholdWavelength.IsMinOrlApplicable())
                    {
                        AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MinOrlLossValue, "minOrlThresholds", OltsFormatter.CurrentFormatter.FormatOrl(thresholdWavelength.MinOrlLossValue), Unit.dB.ToString());
                    }
                }
            }
            else
            {
                AddParameterWithFormattedValue(thresholdWavelengthNode, thresholdWavelength.MinOrlLossValue, "minOrlThresholds", OltsFormatter.CurrentFormatter.FormatOrl(thresholdWavelength.MinOrlLossValue), Unit.dB.ToString());
            }
        }
        #endregion

    }
}
