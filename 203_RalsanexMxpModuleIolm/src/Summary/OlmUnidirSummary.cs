/*
 * Builds the XML test summary for unidirectional OLM results. The constructor stores the file name
 * and pulse lists, then runs BuildSummary. BuildSummary walks OlmDataList and adds one test-info
 * entry per OLM measurement. When split measures are generated, it also adds a power-meter entry
 * for each OlmData that has both OLM and PM measures. OLM entries are built from an OlmMeasurement
 * plus the index of its OlmData, which the builders use to read HasOlmResult and GlobalStatus;
 * split entries are built from the PMMeasure collection alone. GetFilename supplies the file
 * names, taking them from SplitMeasures first, then filenameList, then Metadata.FileName.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Value;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    internal class OlmUnidirSummary : OlmSummary
    {
        /// <summary>
        /// File names looked up by position in GetFilename. BuildSummary indexes them with its
        /// running entry counter, while BuildVariableResultsBlob indexes them with the OlmData
        /// index.
        /// </summary>
        private readonly List<string> filenameList;
        /// <summary>
        /// Pulse widths. Only the first one is used, as the sorPulse result. When the list is null,
        /// the sorPulse element is not written.
        /// </summary>
        private readonly List<double> pulsesList;

        /// <summary>
        /// The base constructor stores the shared data (OlmDataList, Metadata, MeasureImages,
        /// SplitMeasures, thresholdsValidator) before this body runs, so BuildSummary can read it.
        /// </summary>
        public OlmUnidirSummary(string summaryName, List<OlmData> olmDataList, Metadata metadata, MeasureImages measureImages, SplitMeasures splitMeasures,
                                List<string> filenameList, ThresholdsValidator thresholdsValidator, List<double> pulsesList)
            : base(summaryName, olmDataList, metadata, measureImages, splitMeasures, thresholdsValidator)
        {
            // Both fields must be assigned before BuildSummary runs below. GetFilename reads
            // filenameList and BuildFixedResults reads pulsesList during that call.
            this.filenameList = filenameList;
            this.pulsesList = pulsesList;

            // The whole summary is built inside the constructor, so the object is complete once
            // construction returns.
            BuildSummary();
        }

        /// <summary>
        /// Produces every test-info entry under the one summary node. Per OlmData, the OLM
        /// measurement entries come first and the optional split power-meter entry follows. With
        /// two OlmData that each have one measurement and a split entry, k hands out names 0, 1, 2,
        /// 3 while m takes only the values 0 and 1.
        /// </summary>
        private void BuildSummary()
        {
            // k counts the file names taken, and m indexes OlmDataList. m moves forward once per
            // OlmData, so it always lines up with the OlmData being processed.
            int k = 0;
            // Starts at -1 because it is incremented at the top of each iteration, so the first
            // OlmData is index 0.
            int m = -1;

            var summaryNode = GetTestSummaryNode();
            foreach (var olmData in OlmDataList)
            {
                m++;
                // Without split measures, every OlmData gets OLM entries. With split measures,
                // only those that carry an OLM result do. As a result, the HasOlmResult checks in
                // the builders below can only be false when split measures are off.
                if (!Metadata.GenerateSplitMeasures || olmData.HasOlmResult)
                {
                    // This continue also skips the split block below for this OlmData, which is no
                    // loss because that block needs OlmMeasures too.
                    if (olmData.OlmMeasures == null) continue;

                    foreach (var olmMeasurement in olmData.OlmMeasures)
                    {
                        if (olmMeasurement.WavelengthsUsed != null)
                        {
                            // The sort works in place on the measurement's own array, so later
                            // code that reads WavelengthsUsed[0] gets the lowest wavelength. One
                            // example is the standard applicability check in
                            // BuildStandardCertificationsThresholds.
                            Array.Sort(olmMeasurement.WavelengthsUsed);
                        }

                        var testInfoNode = GetTestInfoNode(summaryNode);
                        string filename = GetFilename(k++);

                        BuildTestInfo(testInfoNode, olmMeasurement, filename);
                        BuildParameters(testInfoNode, olmMeasurement, m);
                        // BuildParameters and BuildResults get the same index for one measurement.
                        BuildResults(testInfoNode, olmMeasurement, olmData.PMMeasures, m);
                    }
                }

                // A split entry is added only when split measures are on and both the PM and OLM
                // lists hold at least one item. Its header data is taken from the first OLM
                // measurement.
                if (Metadata.GenerateSplitMeasures && olmData.PMMeasures != null && olmData.PMMeasures.Count != 0 &&
                    olmData.OlmMeasures != null && olmData.OlmMeasures.Count != 0)
                {
                    // The split entry takes its own file name index, so the next OLM measurement
                    // gets the following name.
                    string filename = GetFilename(k++);
                    XmlNode testInfoNode = GetTestInfoNode(summaryNode);

                    BuildTestInfoForSplits(testInfoNode, olmData.OlmMeasures[0], filename);
                    BuildParameters(testInfoNode, olmData.PMMeasures);
                    BuildResults(testInfoNode, olmData.PMMeasures, filename);
                }
            }
        }

        /// <summary>
        /// Writes the test-information block for one OLM measurement. The groups are written in the
        /// order system fields, operators, cable and fiber identifiers, equipment, then dates.
        /// </summary>
        private void BuildTestInfo(XmlNode testInfoNode, OlmMeasurement olm, string filename)
        {
            XmlNode testInformationNode = GetTestInformationNode(testInfoNode);

            BuildTestInfoSystemFields(testInformationNode, olm, filename);
            BuildTestJobInfo(testInformationNode, olm);
            BuidTestCableFiberInfo(testInformationNode, olm);
            BuildTestInfoEquipment(testInformationNode, olm);
            BuildTestInfoDateTimeFields(testInformationNode, olm);
        }

        /// <summary>
        /// The test name, major number, minor number and operator id are fixed values. Customer,
        /// job, contractor and comment come from the measurement's job information.
        /// </summary>
        private void BuildTestInfoSystemFields(XmlNode testInformationNode, OlmMeasurement olm, string filename)
        {
            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECiOLM");
            AddTestInfoElement(testInformationNode, "major-number", "9");
            AddTestInfoElement(testInformationNode, "minor-number", "2001"); // no iOLM Test SW version available at OLM level.
            AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberA(olm));
            AddTestInfoElement(testInformationNode, "customer-name", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCustomerName(olm.JobInformation));
            AddTestInfoElement(testInformationNode, "job-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetJobId(olm.JobInformation));
            AddTestInfoElement(testInformationNode, "contractor-name", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCompanyName(olm.JobInformation));
            AddTestInfoElement(testInformationNode, "operator-id", "0");
            AddTestInfoElement(testInformationNode, "comment", TestInfoData.GetComment(olm.JobInformation));
            // An empty or null name passed in falls back to the summary's own file name.
            AddTestInfoElement(testInformationNode, "file-name", string.IsNullOrEmpty(filename) ? Metadata.FileName : filename);
            // The timestamp element receives two values: the raw timestamp and a test date
            // formatted according to Metadata.
            AddTestInfoElement(testInformationNode, "timestamp", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTimeStamp(olm.DateTime), global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTestDate(olm.DateTime, Metadata));
        }

        private void BuildTestJobInfo(XmlNode testInformationNode, OlmMeasurement olm)
        {
            AddTestInfoElement(testInformationNode, "operator", olm.OperatorA);
            AddTestInfoElement(testInformationNode, "operator-b", olm.OperatorB);
        }

        /// <summary>
        /// Writes cable, fiber and both location identifiers. Each is read from the custom ID list
        /// before that list is filtered.
        /// </summary>
        private void BuidTestCableFiberInfo(XmlNode testInformationNode, OlmMeasurement olm)
        {
            AddTestInfoElement(testInformationNode, "cable-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCableId(olm.CableInformation, olm.CustomIDList));
            AddTestInfoElement(testInformationNode, "fiber-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetFiberId(olm.FiberInformation, olm.CustomIDList));
            AddTestInfoElement(testInformationNode, "location", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(olm.FiberInformation, olm.CustomIDList));
            AddTestInfoElement(testInformationNode, "location-b", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(olm.FiberInformation, olm.CustomIDList, false));

            // These three calls run only after the identifier getters above have read
            // CustomIDList. Custom identifiers are written only if entries remain after the
            // filtering.
            ParametersData.RemoveCustomFileName(olm.CustomIDList);
            ParametersData.RemoveNoneCustomIdentification(olm.CustomIDList);
            ParametersData.RemoveNoneCustomIdConfig(olm.CustomIDConfigurationList);

            if (olm.CustomIDList.Count > 0)
            {
                BuildIdentifiers(testInformationNode, olm.CustomIDList, olm.CustomIDConfigurationList);
            }
        }

        /// <summary>
        /// Writes model and serial numbers for both units. The A unit's serial number appears both
        /// as module-serial-number (written earlier) and as unit-serial-number.
        /// </summary>
        private void BuildTestInfoEquipment(XmlNode testInformationNode, OlmMeasurement olm)
        {
            AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelA(olm));
            AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelB(olm));
            AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberB(olm));
            AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberA(olm));
            AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberB(olm));
        }

        /// <summary>
        /// Each calibration date gets a raw timestamp and a formatted date, as timestamp does. Test
        /// duration is written as a formatted time span.
        /// </summary>
        private void BuildTestInfoDateTimeFields(XmlNode testInformationNode, OlmMeasurement olm)
        {
            AddTestInfoElement(testInformationNode, "calibration-date",
                               TestInfoData.GetCalibrationDateTimeSpamp(olm.UnitA),
                               TestInfoData.GetCalibrationDate(olm.UnitA, Metadata));
            AddTestInfoElement(testInformationNode, "calibration-date-b",
                               TestInfoData.GetCalibrationDateTimeSpamp(olm.UnitB),
                               TestInfoData.GetCalibrationDate(olm.UnitB, Metadata));
            AddTestInfoElement(testInformationNode, "test-duration", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.FormatTimeSpan(olm.Duration));
        }

        /// <summary>
        /// With split measures off, an OlmData without an OLM result gets no parameters node at
        /// all. When thresholds are missing, the test parameters are still written but the
        /// threshold details are replaced by the no-thresholds marker.
        /// </summary>
        private void BuildParameters(XmlNode testInfoNode, OlmMeasurement olm, int olmDataIndex)
        {
            if (!OlmDataList[olmDataIndex].HasOlmResult)
            {
                return;
            }

            var testParametersNode = GetTestParametersNode(testInfoNode);

            BuildParametersTest(testParametersNode, olm);

            if (olm.Thresholds == null)
            {
                AddNoThresholds(testParametersNode);
                return;
            }

            BuildThresholdsParameters(testParametersNode, olm);
        }

        /// <summary>
        /// Writes the test setup parameters, threshold names and threshold flags. The test name is
        /// used as testConfiguration only when no configuration name is set.
        /// </summary>
        private void BuildParametersTest(XmlNode testParametersNode, OlmMeasurement olm)
        {
            AddParameterElement(testParametersNode, string.IsNullOrEmpty(olm.ConfigurationName) ? olm.TestName : olm.ConfigurationName, "testConfiguration");

            AddParameterElement(testParametersNode, ParametersData.GetMeasurementType(olm.MeasurementType), "measurementType");
            AddParameterElement(testParametersNode, ParametersData.GetTestMethod(olm), "testMethod");
            // iOR and backscatter carry the parameter wavelength as an extra value. Lengths are
            // written in the distance unit chosen in Metadata.
            AddParameterElement(testParametersNode, ParametersData.GetIor(olm.OtdrParameters), "iOR", string.Empty, ParametersData.GetParameterWavelength(olm.OtdrParameters));
            AddParameterElement(testParametersNode, ParametersData.GetBackscatter(olm.OtdrParameters), "backscatter", Unit.dB.ToString(), ParametersData.GetParameterWavelength(olm.OtdrParameters));
            AddParameterElement(testParametersNode, ParametersData.GetFiberCoreSize(olm.OtdrParameters), "fiberCoreSize", Unit.um.ToString());
            AddParameterElement(testParametersNode, ParametersData.GetLength(olm.LaunchFiberLength), "launchFiberLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());

            // Loop fiber length is written only for loopback extraction, between launch and
            // receive lengths.
            if (olm.LoopbackExtract)
            {
                AddParameterElement(testParametersNode, ParametersData.GetLength(olm.LoopLength), "loopFiberLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            }

            AddParameterElement(testParametersNode, ParametersData.GetLength(olm.ReceiveFiberLength), "receiveFiberLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            AddParameterElement(testParametersNode, ParametersData.GetDirection(olm.FiberInformation), "direction");

            // Lambda-specific traces read element 0 of both FrequenciesUsed and WavelengthsUsed,
            // so both arrays must hold at least one value here.
            if (olm.OtdrTraceType == OtdrTraceType.LambdaSpecific)
            {
                // We have only one wavelength.
                AddParameterElement(testParametersNode,
                    OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, olm.ChannelName, olm.FrequenciesUsed[0], olm.WavelengthsUsed[0], OtdrFormatter.WavelengthFormat.nm),
                                    "wavelength");
            }

            // Each threshold name adds its own element with the same thresholdsName tag, so the
            // tag repeats once per name.
            foreach (var thresholdName in ParametersData.GetThresholdsName(olm.Thresholds))
            {
                AddParameterElement(testParametersNode, thresholdName, "thresholdsName");
            }

            bool isCertified = ParametersData.IsThresholdsCertified(olm);

            AddParameterElement(testParametersNode, isCertified.ToString(), "thresholdsCertified");

            // All three flags are computed before the forcing below, so isFixed may change after
            // the other two are fixed.
            var hasDynamic = ParametersData.HasAtLeastOneDynamicThreshold(olm.Thresholds);
            var isCustomPassFailDynamic = ParametersData.IsCustomPassFailThresholdDynamic(olm.Thresholds);
            var isFixed = ParametersData.IsFixedThresholds(olm, olm.Thresholds);

            // Old units can return uninformative thresholds. In that case, we assume fixed
            if (!hasDynamic && !isFixed)
            {
                isFixed = true;
            }

            // Each builder receives its flag and writes the matching parameters. The last two
            // flags are computed directly from the measurement and its thresholds.
            BuildDynamicLinkThresholdParameters(testParametersNode, hasDynamic);
            BuildCustomPassFaillThresholdDynamicParameters(testParametersNode, isCustomPassFailDynamic);
            BuildFixedLinkThresholdParameters(testParametersNode, isFixed);
            BuildApplicableOnElementsThreshold(testParametersNode, ParametersData.IsApplicableOnElements(olm, olm.Thresholds));
            BuildCustomThresholdsApplicableOnElements(testParametersNode, ParametersData.IsCustomThresholdsApplicableOnElements(olm, olm.Thresholds));
        }

        /// <summary>
        /// Writes whether the maximum and minimum link length thresholds apply, with their values
        /// in the Metadata distance unit. The applicability flags are formatted with the invariant
        /// culture.
        /// </summary>
        private void BuildLinkLengthThresholdsParameters(XmlNode testParametersNode, Thresholds thresholds)
        {
            AddParameterElement(testParametersNode, ParametersData.GetThresholdApplicable(thresholds.MaximumLinkLength).ToString(CultureInfo.InvariantCulture), "applyMaxLinkLength");

            AddParameterElement(testParametersNode, ParametersData.GetLengthThresholdValue(thresholds.MaximumLinkLength), "maxLinkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());

            AddParameterElement(testParametersNode, ParametersData.GetThresholdApplicable(thresholds.MinimumLinkLength).ToString(CultureInfo.InvariantCulture), "applyMinLinkLength");

            AddParameterElement(testParametersNode, ParametersData.GetLengthThresholdValue(thresholds.MinimumLinkLength), "minLinkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
        }

        /// <summary>
        /// Custom pass/fail thresholds are written only when the thresholds are enabled. Standard
        /// certification thresholds are always considered.
        /// </summary>
        private void BuildThresholdsParameters(XmlNode testParametersNode, OlmMeasurement olm)
        {
            if (olm.Thresholds.Enabled)
            {
                BuildCustomPassFailThresholds(testParametersNode, olm);
            }

            BuildStandardCertificationsThresholds(testParametersNode, olm);
        }

        /// <summary>
        /// Writes custom threshold parameters once for each used wavelength that has a matching
        /// custom threshold. Wavelengths without a match are skipped silently.
        /// </summary>
        private void BuildCustomPassFailThresholds(XmlNode testParametersNode, OlmMeasurement olm)
        {
            foreach (var wavelength in olm.WavelengthsUsed)
            {
                var fiberType = olm.FiberTypes;

                // The thresholds must be found for the corresponding parameters wavelength
                var wavelengthToSearchInThresholds = olm.OtdrTraceType == OtdrTraceType.LambdaSpecific
                                                         ? olm.OtdrParameters[0].Wavelength
                                                         : wavelength;

                // An unknown fiber type is replaced by single-mode or multimode depending on the
                // loop's wavelength. This uses the raw wavelength, not the search wavelength
                // chosen above. A NaN wavelength leaves the type as Unknown.
                if (fiberType == FiberTypes.Unknown && !double.IsNaN(wavelength))
                {
                    fiberType = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength) ? FiberTypes.SingleMode : FiberTypes.MultiMode;
                }

                var customThreshold = olm.Thresholds.Otdr.FindByWavelength(wavelengthToSearchInThresholds, fiberType);

                if (customThreshold != null)
                {
                    // When the configuration has zero wavelengths, the expected elements are
                    // looked up for any wavelength rather than for the searched one.
                    LinkElementCollection expectedLinkElements = GetExpectedLinkElements(olm,
                        TestConfigurationConverter.AreWavelengthsZeroPresent(olm) ? Wavelength.Any.Value : wavelengthToSearchInThresholds);

                    BuildThresholdParameters(testParametersNode, customThreshold, null, LoopbackHelper.GetFilteredLinkElements(olm), expectedLinkElements, olm.Thresholds);
                }
            }
        }

        /// <summary>
        /// Writes the certification parameters of each threshold standard that applies to the
        /// measured wavelengths and fiber type.
        /// </summary>
        private void BuildStandardCertificationsThresholds(XmlNode testParametersNode, OlmMeasurement olm)
        {
            var wavelengths = new List<Wavelength>();
            foreach (var wavelengthAsDouble in olm.WavelengthsUsed)
            {
                wavelengths.Add(new Wavelength(wavelengthAsDouble));
            }

            foreach (var standardName in olm.Thresholds.Names)
            {
                // An empty standard name, or a name the repository cannot find, counts as
                // applicable, so its parameters are still written.
                var isStandardApplicable = true;
                // Does the current standard supports the test configuration wavelengths and fiber type
                if (!string.IsNullOrEmpty(standardName))
                {
                    var standard = StandardsRepository.Instance.FindStandardByKey(standardName);

                    if (standard != null)
                    {
                        // The fiber type is resolved from the first wavelength, which after the
                        // sort in BuildSummary is the lowest one. The full wavelength array is
                        // then tested against the standard's values.
                        isStandardApplicable = standard.Values.IsAnyApplicable(olm.Thresholds.UpdateOlmMeasurementFiberType((double)wavelengths[0], olm.FiberTypes), wavelengths.ToArray(), true);
                    }
                }

                if (isStandardApplicable)
                {
                    BuildCertificationThresholdParameters(testParametersNode, olm, standardName);
                }
            }
        }

        /// <summary>
        /// Writes fixed results, variable results and the result blob for one OLM measurement. All
        /// three receive the same OlmData index, and the blob uses type 111.
        /// </summary>
        private void BuildResults(XmlNode testInfoNode, OlmMeasurement olm, PMMeasureCollection pmMeasures, int olmDataIndex)
        {
            XmlNode testResultNode = GetTestResultNode(testInfoNode);

            BuildFixedResults(testResultNode, olm, olmDataIndex);
            BuildVariableResults(testResultNode, olm, pmMeasures, olmDataIndex);
            BuildVariableResultsBlob(testResultNode, "111", olmDataIndex);
        }

        /// <summary>
        /// Writes the global and acquisition status for every measurement. Link length, element
        /// count and pulse are written only when an OLM result exists.
        /// </summary>
        private void BuildFixedResults(XmlNode testResultNode, OlmMeasurement olm, int olmDataIndex)
        {
            XmlNode fixedResultsNode = GetFixedResultsNode(testResultNode);

            MeasureState globalState;

            // With split measures, the global status comes from a new OlmData that holds only the
            // first measure of this OlmData. It does not use the OlmData's own GlobalStatus.
            if (Metadata.GenerateSplitMeasures)
            {
                OlmData olmData = new OlmData();
                olmData.OlmMeasures.Add(OlmDataList[olmDataIndex].FirstMeasure as OlmMeasurement);
                globalState = olmData.GlobalStatus;
            }
            else
            {
                globalState = OlmDataList[olmDataIndex].GlobalStatus;
            }

            AddResultElement(fixedResultsNode, Services.GetStatus(globalState), "globalStatus");

            AddResultElement(fixedResultsNode, olm.CompletionStatus.ToString(), "acquisitionStatus");

            // Both status elements above are written even when there is no OLM result. This return
            // only stops the OLM-specific values that follow.
            if (!OlmDataList[olmDataIndex].HasOlmResult)
            {
                return;
            }

            AddResultElement(fixedResultsNode, ResultsData.GetLinkLength(olm.LinkLength, olm.LinkLengthAccuracy), "linkLength", Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            AddResultElement(fixedResultsNode, ResultsData.GetLinkLengthStatus(olm.LinkLength, thresholdsValidator), "linkLengthStatus");
            AddResultElement(fixedResultsNode, ResultsData.GetNumberVisibleElements(LoopbackHelper.GetFilteredLinkElements(olm)).ToString(CultureInfo.InvariantCulture), "elementCount");
            if (pulsesList != null)
            {
                // An empty pulse list produces a formatted NaN instead of skipping the element.
                AddResultElement(fixedResultsNode, OtdrFormatter.CurrentFormatter.FormatPulse(pulsesList.Count > 0 ? pulsesList[0] : double.NaN), "sorPulse");
            }
        }

        /// <summary>
        /// Writes link, element and, when split measures are off, power-meter results into one
        /// variable-results node.
        /// </summary>
        private void BuildVariableResults(XmlNode testResultNode, OlmMeasurement olm, PMMeasureCollection pmMeasures, int olmDataIndex)
        {
            XmlNode variableResultsNode = GetVariableResultsNode(testResultNode);

            BuildLinkResults(variableResultsNode, olm, pmMeasures, olmDataIndex);
            BuildElementResults(variableResultsNode, olm, olmDataIndex);

            // With split measures on, power-meter results are not written here. They go into the
            // separate split entry built by BuilOpmResultsForSplits.
            if (!Metadata.GenerateSplitMeasures)
            {
                BuildOpmResults(variableResultsNode, pmMeasures);
            }
        }

        /// <summary>
        /// Writes one linkDetails group per wavelength, followed by certification results when the
        /// thresholds name at least one standard.
        /// </summary>
        private void BuildLinkResults(XmlNode testVariableResultsNode, OlmMeasurement olm, PMMeasureCollection pmMeasures, int olmDataIndex)
        {
            if (!OlmDataList[olmDataIndex].HasOlmResult)
            {
                return;
            }

            // With no link results, each used wavelength still gets a linkDetails group. Loss, ORL
            // and delay are written as empty values, and no status elements are added.
            if (olm.LinkResults == null || olm.LinkResults.Count == 0)
            {
                // OLM error
                foreach (double wavelength in olm.WavelengthsUsed)
                {
                    // The group id is taken from LinkGroupId for the wavelength formatted as an
                    // integer. Both placeholder groups and real groups look it up the same way.
                    var id = ParametersData.GetExistingIdValue(LinkGroupId, Services.GetFormattedIntWavelength(wavelength));
                    XmlNode linkResultsNode = GetVariableResultGroupNode(testVariableResultsNode, "linkDetails", id);

                    AddResultElement(linkResultsNode, Services.GetFormattedWavelength(wavelength), "wavelength", Unit.nm.ToString());

                    AddResultElement(linkResultsNode, string.Empty, "linkLoss", Unit.dB.ToString(), string.Empty);
                    AddResultElement(linkResultsNode, string.Empty, "linkOrl", Unit.dB.ToString());
                    AddResultElement(linkResultsNode, string.Empty, "propDelay", Unit.ns.ToString());
                }
            }
            else
            {
                foreach (var linkResult in olm.LinkResults)
                {
                    var id = ParametersData.GetExistingIdValue(LinkGroupId, Services.GetFormattedIntWavelength(linkResult.Wavelength));
                    // Each link result is checked against the validator for its own wavelength, so
                    // loss and ORL statuses follow per-wavelength thresholds.
                    var olmThresholdValidator = thresholdsValidator.GetValidator(linkResult.Wavelength);
                    XmlNode linkResultsNode = GetVariableResultGroupNode(testVariableResultsNode, "linkDetails", id);

                    // Lambda-specific traces show the exact wavelength. Other traces use the
                    // standard formatted wavelength.
                    if (olm.OtdrTraceType == OtdrTraceType.LambdaSpecific)
                    {
                        AddResultElement(linkResultsNode, OtdrFormatter.CurrentFormatter.FormatExactWavelength(linkResult.Wavelength, false), "wavelength", Unit.nm.ToString());
                    }
                    else
                    {
                        AddResultElement(linkResultsNode, Services.GetFormattedWavelength(linkResult.Wavelength), "wavelength", Unit.nm.ToString());
                    }

                    // The comment value marks an underestimated loss. The same flag also feeds the
                    // loss status on the next line.
                    AddResultElement(linkResultsNode, ResultsData.GetLinkLoss(linkResult.Loss), "linkLoss", Unit.dB.ToString(), ResultsData.GetLinkLossComment(linkResult.UnderEstimatedLoss));
                    AddResultElement(linkResultsNode, ResultsData.GetLinkLossStatus(linkResult.Loss, linkResult.UnderEstimatedLoss, olmThresholdValidator), "linkLossStatus");

                    AddResultElement(linkResultsNode, ResultsData.GetLinkOrl(linkResult.Orl), "linkOrl", Unit.dB.ToString(), ResultsData.GetLinkOrlComment(linkResult.Orl));
                    AddResultElement(linkResultsNode, ResultsData.GetLinkOrlStatus(linkResult.Orl, olmThresholdValidator), "linkOrlStatus");

                    // Propagation delay is written only for non-single-mode wavelengths with a
                    // real value. The unit comes back from the formatter, so it can vary between
                    // results.
                    if (!Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(linkResult.Wavelength) && !double.IsNaN(linkResult.PropagationDelay))
                    {
                        Unit propDelayUnit;
                        AddResultElement(linkResultsNode, ResultsData.GetLinkPropagationDelay(linkResult.PropagationDelay, out propDelayUnit), "propDelay", propDelayUnit.ToString());
                    }
                }
            }

            // The measures list holds the OLM measurement first and then each PM measure, and the
            // consolidated list maps each standard key to a state.
            if (olm.Thresholds.Names.Length > 0)
            {
                List<Measure> measures = new List<Measure>();
                measures.Add(olm);
                foreach (PMMeasure pmMeasure in pmMeasures)
                    measures.Add(pmMeasure);

                var certifications = OlmData.ConsolidateStandardsList(measures);
                foreach (var certification in certifications)
                {
                    string certifName = certification.Key;
                    XmlNode certificationNode;
                    // The CUSTOM and OPM keys take a localized display name and a group without an
                    // id. Every other key gets an id from CreateUniqueRandomID.
                    if (certification.Key == "CUSTOM")
                    {
                        certifName = Resources.CUSTOM_PASS_FAIL_THRESHOLDS;
                        certificationNode = GetVariableResultGroupNode(testVariableResultsNode, "certificationDetails");
                    }
                    else if (certification.Key == "OPM")
                    {
                        certifName = Resources.TC_POWER_METER_THRESHOLDS;
                        certificationNode = GetVariableResultGroupNode(testVariableResultsNode, "certificationDetails");
                    }
                    else
                    {
                        var id = ParametersData.CreateUniqueRandomID(CertificationGroupIds, certification.Key);
                        certificationNode = GetVariableResultGroupNode(testVariableResultsNode, "certificationDetails", id);
                    }
                    // Pass is written as true and Fail as false. Any other state leaves the value
                    // empty.
                    string details = string.Empty;
                    if (certification.Value == MeasureState.Pass)
                    {
                        details = "true";
                    }
                    else if (certification.Value == MeasureState.Fail)
                    {
                        details = "false";
                    }
                    AddResultElement(certificationNode, details, certifName);
                }
            }

        }

        /// <summary>
        /// Writes an elementDetails group for each physical event of each visible link element.
        /// Sub-element and fiber-section results are nested in the same pass.
        /// </summary>
        private void BuildElementResults(XmlNode testVariableResultsNode, OlmMeasurement olm, int olmDataIndex)
        {
            if (!OlmDataList[olmDataIndex].HasOlmResult)
            {
                return;
            }

            var elementIndex = 0;
            var filteredLinkElements = LoopbackHelper.GetFilteredLinkElements(olm);

            // A null or empty filtered list still produces one elementDetails group, with an empty
            // id and index 0.
            if (filteredLinkElements == null || filteredLinkElements.Count == 0)
            {
                // no element since the only event was the OLM lpa.
                GetVariableResultGroupNode(testVariableResultsNode, "elementDetails", string.Empty, "0");
            }
            else
            {
                foreach (LinkElement linkElement in filteredLinkElements)
                {
                    // Hidden elements are skipped before elementIndex is incremented, so visible
                    // elements are numbered without gaps. For example, visible, hidden, visible
                    // gives indices 0 and 1.
                    if (linkElement.Hidden)
                    {
                        continue;
                    }

                    foreach (OlmPhysicalEvent linkElementPhysEvent in linkElement.PhysicalEvents)
                    {
                        // The id, the validator and the group node are all chosen by this physical
                        // event's wavelength.
                        var id = ParametersData.GetExistingIdValue(ElementGroupId, Services.GetFormattedIntWavelength(linkElementPhysEvent.Wavelength));
                        var olmThresholdValidator = thresholdsValidator.GetValidator(linkElementPhysEvent.Wavelength);
                        XmlNode elementResultsNode = GetVariableResultGroupElementNode(testVariableResultsNode, "elementDetails", id, elementIndex.ToString(CultureInfo.InvariantCulture));
                        BuildElementResult(elementResultsNode, linkElement, linkElementPhysEvent, olmThresholdValidator, filteredLinkElements, elementIndex);

                        // SubElement results
                        var subElementIndex = 0;
                        foreach (var subLinkElement in linkElement.SubLinkElements)
                        {
                            // Like elementIndex, subElementIndex counts only the visible
                            // sub-elements.
                            if (subLinkElement.Hidden)
                            {
                                continue;
                            }

                            foreach (var subLinkElementPhys in subLinkElement.PhysicalEvents)
                            {
                                // For wavelengths in the nanometre range, this tolerance is far
                                // below double precision, so the test acts as exact equality. A
                                // sub-element event is written only under the parent event with
                                // the same wavelength.
                                if (Math.Abs(linkElementPhysEvent.Wavelength - subLinkElementPhys.Wavelength) < 0.0000000000000000001)
                                {
                                    //if link is lambda based, we need to find the physEvt that has the same measurement wavelength.
                                    // if link is not lambda based, only one measurement exists, no need to check for the wavelength.
                                    elementResultsNode = GetVariableResultGroupNode(testVariableResultsNode, "subElementDetails", id, elementIndex.ToString(CultureInfo.InvariantCulture), subElementIndex.ToString(CultureInfo.InvariantCulture));
                                    BuildSubElementResult(elementResultsNode, linkElement, subLinkElement, subLinkElementPhys, olmThresholdValidator);
                                }
                            }
                            subElementIndex++;
                        }

                        // The first visible element, index 0, has no fiber section written before
                        // it. Later elements write one only when PreviousFiberSectionVisible is
                        // set.
                        if (elementIndex != 0 && linkElement.PreviousFiberSectionVisible != null)
                        {
                            BuildSectionResult(testVariableResultsNode, linkElement, linkElementPhysEvent, olmThresholdValidator, filteredLinkElements, elementIndex, linkElement.PreviousFiberSectionVisible.Length);
                        }
                    }
                    elementIndex++;
                }
            }
        }

        /// <summary>
        /// Returns the file name for a position. Split measures are tried first, then filenameList,
        /// then Metadata.FileName when the index falls outside both lists.
        /// </summary>
        private string GetFilename(int index)
        {
            if (Metadata.GenerateSplitMeasures && SplitMeasures != null && SplitMeasures.Count > index)
            {
                // Names ending in pdf have their last three characters replaced, so Link.pdf
                // becomes Link.iolm. Other names are returned unchanged.
                if (!SplitMeasures[index].FileName.EndsWith("pdf"))
                {
                    return SplitMeasures[index].FileName;
                }

                return SplitMeasures[index].FileName.Substring(0, SplitMeasures[index].FileName.Length - 3) + "iolm";
            }

            // This list is consulted only when split measures are off, SplitMeasures is null, or
            // the index is past its end.
            if (filenameList != null && filenameList.Count > index)
            {
                if (!filenameList[index].EndsWith("pdf"))
                {
                    return filenameList[index];
                }
                return filenameList[index].Substring(0, filenameList[index].Length - 3) + "iolm";
            }

            return Metadata.FileName;
        }

        /// <summary>
        /// Adds the measurement file blob with the given type, followed by type 204 blobs for the
        /// matching images. The file name is looked up with the OlmData index.
        /// </summary>
        protected void BuildVariableResultsBlob(XmlNode testResultNode, string type, int olmDataIndex)
        {
            string filename = GetFilename(olmDataIndex);

            var variableResultBlobNode = GetVariableResultsBlobNode(testResultNode);

            AddResultBlobNode(variableResultBlobNode, type, filename);

            // Without an image collection, one type 204 blob with an empty name is added instead.
            if (MeasureImages == null)
            {
                AddResultBlobNode(variableResultBlobNode, "204", string.Empty);
                return;
            }

            foreach (MeasureImage measureImage in MeasureImages)
            {
                // When there is more than one OlmData, OlmData index 1 takes images whose names
                // contain Link2, and every other index takes images containing Link1.
                if (OlmDataList.Count > 1)
                {
                    if (olmDataIndex == 1)
                    {
                        if (measureImage.FileName.Contains("Link2"))
                        {
                            AddResultBlobNode(variableResultBlobNode, "204", measureImage.FileName);
                        }
                    }
                    else
                    {
                        if (measureImage.FileName.Contains("Link1"))
                        {
                            AddResultBlobNode(variableResultBlobNode, "204", measureImage.FileName);
                        }
                    }
                }
                else
                {
                    // With a single OlmData, an image matches when its name contains the file name
                    // minus its last five characters. For example, Test.iolm becomes Test.
                    if (measureImage.FileName.Contains(filename.Substring(0, filename.Length - 5)))
                    {
                        AddResultBlobNode(variableResultBlobNode, "204", measureImage.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same information fields as BuildTestInfo but with a different test name and
        /// major number. Custom identifiers are written without the filtering and count check used
        /// in BuidTestCableFiberInfo.
        /// </summary>
        private void BuildTestInfoForSplits(XmlNode testInfoNode, OlmMeasurement olm, string filename)
        {
            XmlNode testInformationNode = GetTestInformationNode(testInfoNode);

            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECOLTSOPM");
            AddTestInfoElement(testInformationNode, "major-number", "2");
            AddTestInfoElement(testInformationNode, "minor-number", "2001");
            AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberA(olm));
            AddTestInfoElement(testInformationNode, "customer-name", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCustomerName(olm.JobInformation));
            AddTestInfoElement(testInformationNode, "job-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetJobId(olm.JobInformation));
            AddTestInfoElement(testInformationNode, "contractor-name", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCompanyName(olm.JobInformation));
            AddTestInfoElement(testInformationNode, "operator-id", "0");
            AddTestInfoElement(testInformationNode, "comment", TestInfoData.GetComment(olm.JobInformation));
            AddTestInfoElement(testInformationNode, "file-name", string.IsNullOrEmpty(filename) ? Metadata.FileName : filename);
            AddTestInfoElement(testInformationNode, "timestamp", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTimeStamp(olm.DateTime), global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTestDate(olm.DateTime, Metadata));
            AddTestInfoElement(testInformationNode, "operator", olm.OperatorA);
            AddTestInfoElement(testInformationNode, "operator-b", olm.OperatorB);
            AddTestInfoElement(testInformationNode, "cable-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetCableId(olm.CableInformation, olm.CustomIDList));
            AddTestInfoElement(testInformationNode, "fiber-id", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetFiberId(olm.FiberInformation, olm.CustomIDList));
            AddTestInfoElement(testInformationNode, "location", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(olm.FiberInformation, olm.CustomIDList));
            AddTestInfoElement(testInformationNode, "location-b", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetLocation(olm.FiberInformation, olm.CustomIDList, false));

            BuildIdentifiers(testInformationNode, olm.CustomIDList, olm.CustomIDConfigurationList);

            AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelA(olm));
            AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelB(olm));
            AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberB(olm));
            AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberA(olm));
            AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberB(olm));

            AddTestInfoElement(testInformationNode, "calibration-date",
                               TestInfoData.GetCalibrationDateTimeSpamp(olm.UnitA),
                               TestInfoData.GetCalibrationDate(olm.UnitA, Metadata));
            AddTestInfoElement(testInformationNode, "calibration-date-b",
                               TestInfoData.GetCalibrationDateTimeSpamp(olm.UnitB),
                               TestInfoData.GetCalibrationDate(olm.UnitB, Metadata));
            AddTestInfoElement(testInformationNode, "test-duration", global::Ralsanex.Mxp.Module.Common.Summary.TestInfoData.FormatTimeSpan(olm.Duration));
        }

        /// <summary>
        /// Adds one wavelengthGroup per PM measure, keyed by the formatted wavelength of its first
        /// reading, so each PM measure must hold at least one reading.
        /// </summary>
        private void BuildParameters(XmlNode testInfoNode, IEnumerable<PMMeasure> pmMeasures)
        {
            XmlNode testParametersNode = GetTestParametersNode(testInfoNode);

            foreach (PMMeasure pmMeasure in pmMeasures)
            {
                XmlNode params_wavelenthGroup = GetParameterGroupNode(testParametersNode, ("wavelengthGroup"), Services.GetFormattedWavelength(pmMeasure.Measures[0].Wavelength));
                BuildOpmParameters(params_wavelenthGroup, pmMeasure);
            }
        }

        /// <summary>
        /// Writes the apply flags for the minimum and maximum power thresholds, plus their values
        /// when applicable. Both flags come from the first threshold element whose wavelength
        /// equals the first reading's wavelength.
        /// </summary>
        private void BuildOpmParameters(XmlNode testParamOpmNode, PMMeasure pmMeasure)
        {
            bool enabled = false;

            // Null thresholds, an empty element list or no wavelength match all leave the flag
            // false, so only the apply element is written.
            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (var element in pmMeasure.Thresholds.Elements)
                {
                    if (Math.Abs(element.Wavelength - pmMeasure.Measures[0].Wavelength) < 0.0000000000000000001)
                    {
                        enabled = element.MinimumPower.Applicable;
                        break;
                    }
                }
            }

            AddParameterElement(testParamOpmNode, enabled.ToString(CultureInfo.InvariantCulture), "applyMinAbsolutePowerThreshold");

            if (enabled)
            {
                AddParameterElement(testParamOpmNode, GetMinPowerThreshold(pmMeasure.Thresholds, pmMeasure.Measures[0].Wavelength), "minAbsolutePowerThreshold", Unit.dBm.ToString());
            }

            // The same search runs again for the maximum threshold. Because the wavelength test is
            // the same, it stops at the same element as the minimum search.
            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (var element in pmMeasure.Thresholds.Elements)
                {
                    if (Math.Abs(element.Wavelength - pmMeasure.Measures[0].Wavelength) < 0.0000000000000000001)
                    {
                        enabled = element.MaximumPower.Applicable;
                        break;
                    }
                }
            }

            AddParameterElement(testParamOpmNode, enabled.ToString(CultureInfo.InvariantCulture), "applyMaxAbsolutePowerThreshold");

            if (enabled)
            {
                AddParameterElement(testParamOpmNode, GetMaxPowerThreshold(pmMeasure.Thresholds, pmMeasure.Measures[0].Wavelength), "maxAbsolutePowerThreshold", Unit.dBm.ToString());
            }
        }

        /// <summary>
        /// Builds the results of a split entry: an empty fixed-results node, power-meter results,
        /// and a file blob without images.
        /// </summary>
        private void BuildResults(XmlNode testInfoNode, IEnumerable<PMMeasure> pmMeasures, string filename)
        {
            XmlNode testResultNode = GetTestResultNode(testInfoNode);

            BuildFixedResults(testResultNode);
            BuildVariableResults(testResultNode, pmMeasures);
            BuildVariableResultsBlobForSplits(testResultNode, filename);
        }

        /// <summary>
        /// Only creates the fixed-results node, so the split entry has that section even though it
        /// has no fixed values.
        /// </summary>
        private void BuildFixedResults(XmlNode testResultNode)
        {
            GetFixedResultsNode(testResultNode);
        }

        private void BuildVariableResults(XmlNode testResultNode, IEnumerable<PMMeasure> pmMeasures)
        {
            XmlNode variableResultsNode = GetVariableResultsNode(testResultNode);
            BuilOpmResultsForSplits(variableResultsNode, pmMeasures);
        }

        /// <summary>
        /// Adds one pmDetails group per PM measure, keyed by the formatted wavelength of its first
        /// reading.
        /// </summary>
        private void BuilOpmResultsForSplits(XmlNode testVariableResultsNode, IEnumerable<PMMeasure> pmMeasures)
        {
            foreach (PMMeasure pmMeasure in pmMeasures)
            {
                XmlNode variableResultOpmNode = GetVariableResultGroupNode(testVariableResultsNode, "pmDetails", Services.GetFormattedWavelength(pmMeasure.Measures[0].Wavelength));
                BuildOpmResultForSplits(variableResultOpmNode, pmMeasure);
            }
        }

        private void BuildOpmResultForSplits(XmlNode testVariableResultNode, PMMeasure pmMeasure)
        {
            // The absolute power is written in dBm, with the report form of the power as an extra
            // value. Its status follows on the next element.
            AddResultElement(testVariableResultNode, GetFormattedPower(pmMeasure), "powerAbsolute", Unit.dBm.ToString(), GetFormattedPowerForReport(pmMeasure));

            AddResultElement(testVariableResultNode, GetPowerStatus(pmMeasure), "powerAbsoluteStatus");
        }

        /// <summary>
        /// The split entry's file blob uses type 111, like the OLM entries. An empty name falls
        /// back to Metadata.FileName.
        /// </summary>
        private void BuildVariableResultsBlobForSplits(XmlNode testResultNode, string filename)
        {
            var variableResultBlobNode = GetVariableResultsBlobNode(testResultNode);

            AddResultBlobNode(variableResultBlobNode, "111", string.IsNullOrEmpty(filename) ? Metadata.FileName : filename);
        }
    }
}
