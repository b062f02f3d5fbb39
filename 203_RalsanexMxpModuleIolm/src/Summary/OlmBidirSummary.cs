/*
 * Builds the XML test summary for bidirectional OLM measurements as soon as the object is
 * constructed. Each bidirectional measurement found in the OlmData list gets its own test-info
 * node with three parts: test information, test parameters and test results. These parts are
 * appended through node and element helpers inherited from OlmSummary. Two counters run through
 * the whole build. The position in OlmDataList is used to check HasBidirResult and read the global
 * status. A separate summary counter picks the file name. OlmData entries without a bidirectional
 * result are skipped in split mode; otherwise they still get test info but empty parameter and
 * result sections.
 */
namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    #region Class usings

    using System.Collections.Generic;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Mxp.Module.Common;
    using Ralsanex.Mxp.Module.Common.Artifacts;
    using Ralsanex.Mxp.Module.Common.Summary;
    using Ralsanex.Olm;
    using Ralsanex.Otdr.Helper;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Otdr.Threshold.Standard;
    using Ralsanex.Otdr.Value;
    using System;
    using System.Globalization;
    using System.Xml;
    using Ralsanex.Otdr;
    using Ralsanex.Mxp.Module.Common.Summary;
    using Ralsanex.Otdr.Globalization;

    using Wavelength = Ralsanex.Otdr.Value.Wavelength;
    using Unit = Ralsanex.Kernos.Unit;
    using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;
    using System.Linq;

    #endregion

    /// <summary>
    /// Summary for paired A→B / B→A measurements. Sections that only make sense for a true
    /// bidirectional result are gated on the owning OlmData's HasBidirResult flag rather than on
    /// the measurement itself.
    /// </summary>
    internal class OlmBidirSummary : OlmSummary
    {
        /// <summary>
        /// Optional per-measure output file names, indexed by the running summary counter.
        /// GetFilename consults them only when split measures do not supply a name, and uses
        /// Metadata.FileName as the last fallback.
        /// </summary>
        private readonly List<string> filenameList;

        /// <summary>
        /// The base constructor runs first, so OlmDataList, Metadata, MeasureImages, SplitMeasures
        /// and the thresholds validator are already set when BuildSummary is called below.
        /// </summary>
        public OlmBidirSummary(string summaryName, List<OlmData> olmDataList, Metadata metadata, 
            MeasureImages measureImages, SplitMeasures splitMeasures, List<string> filenameList,
            ThresholdsValidator thresholdsValidator)
            : base(summaryName, olmDataList, metadata, measureImages, splitMeasures, thresholdsValidator)
        {
            // Must be assigned before BuildSummary, because GetFilename reads this list while the
            // summary is being built.
            this.filenameList = filenameList;
            BuildSummary();
        }

        #region Builders

        /// <summary>
        /// Build the Bidir Summary
        /// </summary>
        private void BuildSummary()
        {
            // summaryIndex counts emitted measurements across all OlmData entries, so it selects a
            // distinct file name per measurement. For example, two OlmData with two measurements
            // each use indices 0 to 3.
            int summaryIndex = 0;
            // Starts at -1 and is incremented before any skip. This keeps it equal to the entry's
            // position in OlmDataList even when an earlier entry was skipped.
            int olmDataIndex = -1;
            XmlNode testSummaryNode = GetTestSummaryNode();

            foreach (OlmData olmData in OlmDataList)
            {
                olmDataIndex++;
                if (Metadata.GenerateSplitMeasures && !olmData.HasBidirResult) // this to avoid ugly pdf/TSK which will not be useful when splitting.
                    continue;

                OlmBidirectionalMeasurementCollection olmBidirCollection = olmData.OlmBidirectionalMeasures;

                // An OlmData without a bidirectional collection contributes no test-info node at
                // all.
                if (olmBidirCollection == null)
                    continue;

                foreach (OlmBidirectionalMeasurement olmBidir in olmBidirCollection)
                {
                    // Sorting in place makes index 0 the lowest wavelength. Later code relies on
                    // WavelengthsUsed[0], both for the coherent wavelength parameter and for the
                    // standard applicability check, and walks the array in this order.
                    if(olmBidir.MeasurementAB.WavelengthsUsed != null)
                        Array.Sort(olmBidir.MeasurementAB.WavelengthsUsed);
                    if (olmBidir.MeasurementBA.WavelengthsUsed != null)
                        Array.Sort(olmBidir.MeasurementBA.WavelengthsUsed);
                    // Each measurement gets a fresh test-info node under the shared test-summary
                    // node. The three builders below fill it in order: information, then
                    // parameters, then results.
                    XmlNode testInfoNode = GetTestInfoNode(testSummaryNode);

                    // Post-increment: the first measurement uses index 0, and the counter then
                    // moves on for the next one.
                    string fileNameToUse = GetFilename(summaryIndex++);

                    BuildTestInfo(testInfoNode, olmBidir, fileNameToUse);

                    BuildParameters(testInfoNode, olmBidir, olmDataIndex);

                    BuildResults(testInfoNode, olmBidir, thresholdsValidator, olmDataIndex);

                    // olmDataIndex is the position of the current OlmData in OlmDataList. The
                    // builders above use it to index OlmDataList.
                }
            }
        }

        /// <summary>
        /// Builds the Test info node.
        /// </summary>
        /// <param name="testInfoNode">The test info node.</param>
        /// <param name="olmBidir">The olm bidirectional.</param>
        private void BuildTestInfo(XmlNode testInfoNode, OlmBidirectionalMeasurement olmBidir, string filename)
        {

            // Test Infomation
            XmlNode testInformationNode = GetTestInformationNode(testInfoNode);

            // TestInfo - Test Info - System Fields
            BuildTestInfoSystemFields(testInformationNode, olmBidir, filename);

            // TestInfo - Test Info - Job Info Fields
            BuildTestJobInfo(testInformationNode, olmBidir);

            // TestInfo - Test Info - Cable fiber Info Fields
            BuidTestCableFiberInfo(testInformationNode, olmBidir);

            // TestInfo - Test Info - Equipment
            BuildTestInfoEquipment(testInformationNode, olmBidir);

            // TestInfo - Test Info - DateTime
            BuildTestInfoDateTimeFields(testInformationNode, olmBidir);
        }

        /// <summary>
        /// Writes the identification fields. The module serial number comes from the A→B
        /// measurement. The file name falls back to Metadata.FileName when the computed name is
        /// null or empty.
        /// </summary>
        private void BuildTestInfoSystemFields(XmlNode testInformationNode, OlmBidirectionalMeasurement olmBidir, string filename)
        {
            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECBiiOLM");
            AddTestInfoElement(testInformationNode, "major-number", "8");
            AddTestInfoElement(testInformationNode, "minor-number", "2001");
            AddTestInfoElement(testInformationNode, "module-serial-number", TestInfoData.GetSerialNumberA(olmBidir.MeasurementAB));
            AddTestInfoElement(testInformationNode, "customer-name", Mxp.Module.Common.Summary.TestInfoData.GetCustomerName(olmBidir.JobInformation));
            AddTestInfoElement(testInformationNode, "job-id", Mxp.Module.Common.Summary.TestInfoData.GetJobId(olmBidir.JobInformation));
            AddTestInfoElement(testInformationNode, "contractor-name", Mxp.Module.Common.Summary.TestInfoData.GetCompanyName(olmBidir.JobInformation));
            AddTestInfoElement(testInformationNode, "operator-id", "0");
            AddTestInfoElement(testInformationNode, "comment", TestInfoData.GetComment(olmBidir.JobInformation));
            AddTestInfoElement(testInformationNode, "file-name", (!string.IsNullOrEmpty(filename)) ? filename : Metadata.FileName);
            // The timestamp element carries two values: the raw timestamp of the measurement and a
            // test date formatted using Metadata.
            AddTestInfoElement(testInformationNode, "timestamp", Mxp.Module.Common.Summary.TestInfoData.GetTimeStamp(olmBidir.DateTime), Mxp.Module.Common.Summary.TestInfoData.GetTestDate(olmBidir.DateTime, Metadata));
        }

        private void BuildTestJobInfo(XmlNode testInformationNode, OlmBidirectionalMeasurement olmBidir)
        {
            // Both ends are recorded separately: OperatorA becomes "operator" and OperatorB
            // becomes "operator-b".
            AddTestInfoElement(testInformationNode, "operator", olmBidir.OperatorA);
            AddTestInfoElement(testInformationNode, "operator-b", olmBidir.OperatorB);
        }

        private void BuidTestCableFiberInfo(XmlNode testInformationNode, OlmBidirectionalMeasurement olmBidir)
        {

            // Cable and fiber IDs are resolved from the cable/fiber information together with the
            // custom ID list. This must happen before the reserved entries are removed below.
            AddTestInfoElement(testInformationNode, "cable-id", Mxp.Module.Common.Summary.TestInfoData.GetCableId(olmBidir.CableInformation, olmBidir.CustomIDList));
            AddTestInfoElement(testInformationNode, "fiber-id", Mxp.Module.Common.Summary.TestInfoData.GetFiberId(olmBidir.FiberInformation, olmBidir.CustomIDList));

            // The boolean picks which end is resolved: true produces "location" and false produces
            // "location-b", both from the same fiber information.
            AddTestInfoElement(testInformationNode, "location", Mxp.Module.Common.Summary.TestInfoData.GetLocation(olmBidir.FiberInformation, olmBidir.CustomIDList, true));
            AddTestInfoElement(testInformationNode, "location-b", Mxp.Module.Common.Summary.TestInfoData.GetLocation(olmBidir.FiberInformation, olmBidir.CustomIDList, false));

            // Remove the reserved Custom IDs from the associated lists before proceeding
            ParametersData.RemoveCustomFileName(olmBidir.CustomIDList);
            // These removals modify the measurement's own CustomIDList and
            // CustomIDConfigurationList in place. The location and ID getters above therefore see
            // the full lists, while the identifier block below sees only the remaining user IDs.
            ParametersData.RemoveNoneCustomIdentification(olmBidir.CustomIDList);
            ParametersData.RemoveNoneCustomIdConfig(olmBidir.CustomIDConfigurationList);

            // When every custom ID was reserved and removed, no identifiers block is written.
            if (olmBidir.CustomIDList.Count > 0)
                BuildIdentifiers(testInformationNode, olmBidir.CustomIDList, olmBidir.CustomIDConfigurationList);
        }

        private void BuildTestInfoEquipment(XmlNode testInformationNode, OlmBidirectionalMeasurement olmBidir)
        {
            // GetModelA and GetSerialNumberA are applied to each direction's measurement. The A→B
            // measurement yields the unit fields, and the B→A measurement yields the "-b" fields.
            AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelA(olmBidir.MeasurementAB));
            AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelA(olmBidir.MeasurementBA));
            AddTestInfoElement(testInformationNode, "module-serial-number-b", TestInfoData.GetSerialNumberA(olmBidir.MeasurementBA));
            AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumberA(olmBidir.MeasurementAB));
            AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumberA(olmBidir.MeasurementBA));
        }

        private void BuildTestInfoDateTimeFields(XmlNode testInformationNode, OlmBidirectionalMeasurement olmBidir)
        {
            // Each direction's calibration date is taken from that measurement's UnitA, giving one
            // date per end. Each is written as a raw timestamp plus a date formatted using
            // Metadata.
            AddTestInfoElement(testInformationNode, "calibration-date", TestInfoData.GetCalibrationDateTimeSpamp(olmBidir.MeasurementAB.UnitA),  TestInfoData.GetCalibrationDate(olmBidir.MeasurementAB.UnitA, Metadata));
            AddTestInfoElement(testInformationNode, "calibration-date-b", TestInfoData.GetCalibrationDateTimeSpamp(olmBidir.MeasurementBA.UnitA),  TestInfoData.GetCalibrationDate(olmBidir.MeasurementBA.UnitA, Metadata));
            // Duration is formatted as a time span for the whole bidirectional test.
            AddTestInfoElement(testInformationNode, "test-duration", Mxp.Module.Common.Summary.TestInfoData.FormatTimeSpan(olmBidir.Duration));
        }

        /// <summary>
        /// Builds the test parameter.
        /// </summary>
        /// <param name="testInfoNode">The test infor node.</param>
        /// <param name="olmBidir">The olm bidir.</param>
        private void BuildParameters(XmlNode testInfoNode, OlmBidirectionalMeasurement olmBidir, int olmDataIndex)
        {
            // Without a bidirectional result the test-info node has no parameters node at all.
            if (!OlmDataList[olmDataIndex].HasBidirResult)
                return; // In case file does not have Bidir Measurements we do not include result tag in the summary xml

            XmlNode testParametersNode = GetTestParametersNode(testInfoNode);

            // The general test parameters are written before the thresholds check, so they appear
            // whether or not thresholds exist.
            BuildParametersTest(testParametersNode, olmBidir);

            // With no thresholds a "no thresholds" marker is written, and the custom and
            // certification threshold sections are skipped.
            if (olmBidir.Thresholds == null)
            {
                AddNoThresholds(testParametersNode);
                return;
            }
            BuildThresholdsParameters(testParametersNode, olmBidir);
        }

        private void BuildParametersTest(XmlNode testParametersNode, OlmBidirectionalMeasurement olmBidir)
        {
            // The A→B configuration name is preferred. The test name is used only when that
            // configuration name is null or empty.
            AddParameterElement(testParametersNode, String.IsNullOrEmpty(olmBidir.MeasurementAB.ConfigurationName)? olmBidir.TestName : olmBidir.MeasurementAB.ConfigurationName, "testConfiguration");
            AddParameterElement(testParametersNode, ParametersData.GetMeasurementType(olmBidir.MeasurementAB.MeasurementType), "measurementType");
            AddParameterElement(testParametersNode, ParametersData.GetTestMethod(olmBidir.MeasurementAB), "testMethod");
            // Index of refraction and backscatter are each tagged with the wavelength of the OTDR
            // parameters they were read from.
            AddParameterElement(testParametersNode, ParametersData.GetIor(olmBidir.MeasurementAB.OtdrParameters), "iOR", string.Empty, ParametersData.GetParameterWavelength(olmBidir.MeasurementAB.OtdrParameters));
            AddParameterElement(testParametersNode, ParametersData.GetBackscatter(olmBidir.MeasurementAB.OtdrParameters), "backscatter", Unit.NanoDb.ToString(), ParametersData.GetParameterWavelength(olmBidir.MeasurementAB.OtdrParameters));
            AddParameterElement(testParametersNode, ParametersData.GetFiberCoreSize(olmBidir.MeasurementAB.OtdrParameters), "fiberCoreSize", Unit.um.ToString());
            AddParameterElement(testParametersNode, "Bidir", "direction");
            AddParameterElement(testParametersNode, ParametersData.GetFiberCoreSize(olmBidir.MeasurementAB.OtdrParameters), "fiberCoreSize", Unit.um.ToString());

            // Only coherent traces get an explicit wavelength parameter. It is formatted in nm
            // from the first used frequency and the first, lowest, wavelength.
            if (olmBidir.MeasurementAB.OtdrTraceType == OtdrTraceType.Coherent)
            {
                AddParameterElement(testParametersNode,
                    OtdrFormatter.CurrentFormatter.FormatWavelength(string.Empty, olmBidir.MeasurementAB.ChannelName,
                    (double)olmBidir.MeasurementAB.FrequenciesUsed[0], olmBidir.MeasurementAB.WavelengthsUsed[0], OtdrFormatter.WavelengthFormat.nm, FiberCode.Unknown, true), "wavelength");
            }
            // Get thresholds
            foreach (string thresholdsName in ParametersData.GetThresholdsName(olmBidir.Thresholds))
            {
                // One "thresholdsName" element is written per name returned for the thresholds, so
                // several names produce repeated elements.
                AddParameterElement(testParametersNode, thresholdsName, "thresholdsName");
            }
            bool thresholdsCertified = ParametersData.IsThresholdsCertified(olmBidir.MeasurementAB);
            AddParameterElement(testParametersNode, thresholdsCertified.ToString(), "thresholdsCertified");
            BuildIgnoreUnidirElements(testParametersNode, olmBidir);

            // These three flags decide which threshold parameter blocks follow. They are computed
            // once and then handed to the builders below.
            bool hasAtLeastOneDynamicThreshold = ParametersData.HasAtLeastOneDynamicThreshold(olmBidir.Thresholds);
            bool isCustomPassFailDynamic = ParametersData.IsCustomPassFailThresholdDynamic(olmBidir.Thresholds);
            bool isFixedThresholds = ParametersData.IsFixedThresholds(olmBidir.MeasurementAB, olmBidir.Thresholds);
            // in case the thresholds for Custom and Certification are the same we need to print only certification(fixed)
            if(!hasAtLeastOneDynamicThreshold && !isFixedThresholds)
                isFixedThresholds = true;           

            // If no threshold is dynamic and the fixed check is false, fixed is forced to true
            // above. For example, dynamic=false and fixed=false becomes fixed=true, so that flag
            // reaches the fixed builder set.
            BuildDynamicLinkThresholdParameters(testParametersNode, hasAtLeastOneDynamicThreshold);

            BuildCustomPassFaillThresholdDynamicParameters(testParametersNode, isCustomPassFailDynamic);

            BuildFixedLinkThresholdParameters(testParametersNode, isFixedThresholds);

            // Applicability on elements is reported separately for certification thresholds and
            // for custom thresholds, each computed from the A→B measurement.
            BuildApplicableOnElementsThreshold(testParametersNode, ParametersData.IsApplicableOnElements(olmBidir.MeasurementAB, olmBidir.Thresholds));

            BuildCustomThresholdsApplicableOnElements(testParametersNode, ParametersData.IsCustomThresholdsApplicableOnElements(olmBidir.MeasurementAB, olmBidir.Thresholds));

            // This flag is computed from the whole bidirectional measurement rather than from the
            // A→B side alone.
            BuildCustomThresholdsBidirUsed(testParametersNode, ParametersData.IsCustomThresholdsBidirUsed(olmBidir));
        }

        private void BuildIgnoreUnidirElements(XmlNode testParametersNode, OlmBidirectionalMeasurement olmBidir)
        {
            // Reads the thresholds directly, so it relies on the thresholds object being present.
            bool ignoreUnidirElements = olmBidir.Thresholds.IgnoreUnidirElements;
            AddParameterElement(testParametersNode, ignoreUnidirElements.ToString(), "thresholdsIgnoreUnidirElements");
        }
        
        /// <summary>
        /// Builds the length thresholds.
        /// </summary>
        /// <param name="testParametersNode">The test parameters node.</param>
        /// <param name="thresholds">The thresholds.</param>
        private void BuildLinkLengthThresholdsParameters(XmlNode testParametersNode, Thresholds thresholds)
        {
            // A null thresholds object writes nothing. Otherwise each limit writes an apply flag,
            // and its value only when that flag is true.
            if (thresholds == null)
                return;

            bool isThresholdApplicable = ParametersData.GetThresholdApplicable(thresholds.MaximumLinkLength);
            AddParameterElement(testParametersNode, isThresholdApplicable.ToString(CultureInfo.InvariantCulture), "applyMaxLinkLength");
            if (isThresholdApplicable)
            {
                // The length value is labelled with the distance unit chosen in Metadata.
                AddParameterElement(testParametersNode, ParametersData.GetLengthThresholdValue(thresholds.MaximumLinkLength), "maxLinkLength", Mxp.Module.Common.Summary.Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            }

            isThresholdApplicable = ParametersData.GetThresholdApplicable(thresholds.MinimumLinkLength);
            AddParameterElement(testParametersNode, isThresholdApplicable.ToString(CultureInfo.InvariantCulture), "applyMinLinkLength");
            if (isThresholdApplicable)
            {
                AddParameterElement(testParametersNode, ParametersData.GetLengthThresholdValue(thresholds.MinimumLinkLength), "minLinkLength", Mxp.Module.Common.Summary.Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            }
        }

        /// <summary>
        /// Builds the thresholds parameters.
        /// </summary>
        private void BuildThresholdsParameters(XmlNode testParametersNode, OlmBidirectionalMeasurement olmBidir)
        {
            // --> Launch comparison for custom test
            // Only launch comparison with the true thresholds
            if (olmBidir.Thresholds.Enabled)
            {
                BuildCustomPassFailThresholds(testParametersNode, olmBidir);
            }

            // --> Launch comparison for certification test (Quick test)
            BuildStandardCertificationsThresholds(testParametersNode, olmBidir);
            
        }

        private void BuildCustomPassFailThresholds(XmlNode testParametersNode, OlmBidirectionalMeasurement olmBidir)
        {
            // One custom-threshold parameter set is produced per used wavelength, in the ascending
            // order set by BuildSummary.
            foreach (double wavelength in olmBidir.MeasurementAB.WavelengthsUsed)
            {
                FiberTypes fiberType = olmBidir.MeasurementAB.FiberTypes;
                // Coherent traces look up thresholds by the first OTDR parameter's wavelength
                // instead of the loop wavelength. For such traces, every loop pass therefore
                // searches with that same wavelength.
                double valueOtdrWavelength = (olmBidir.MeasurementAB.OtdrTraceType == OtdrTraceType.Coherent) ?
                    olmBidir.MeasurementAB.OtdrParameters[0].Wavelength :
                    wavelength;

                // A multifiber measurement has no single fiber type, so each wavelength is
                // classified as single-mode or multimode before the lookup. A NaN wavelength keeps
                // the multifiber type.
                if (fiberType == Ralsanex.Otdr.FiberTypes.Multifiber && !double.IsNaN(wavelength))
                {
                    fiberType = Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength) ? Ralsanex.Otdr.FiberTypes.SingleMode : Ralsanex.Otdr.FiberTypes.MultiMode;
                }
                // Find unidir thresholds
                var unidirThreshold = olmBidir.MeasurementAB.Thresholds.Otdr.FindByWavelength(valueOtdrWavelength, fiberType);
                // Find bidir thresholds
                var bidirThreshold = (olmBidir.MeasurementAB.Thresholds.Bidir != null) ? olmBidir.MeasurementAB.Thresholds.Bidir.FindByWavelength(valueOtdrWavelength, fiberType) : null;
                // Without a unidirectional threshold for this wavelength and fiber type, nothing
                // is written for that wavelength.
                if (unidirThreshold != null)
                {
                    bool anyPresent = Ralsanex.Olm.TestConfigurationConverter.AreWavelengthsZeroPresent(olmBidir.MeasurementAB);
                    // When the measurement has zero wavelengths present, expected link elements
                    // are looked up under Wavelength.Any instead of the specific wavelength.
                    LinkElementCollection expectedLinkElement = GetExpectedLinkElements(olmBidir.MeasurementAB, (anyPresent ? Wavelength.Any.Value : valueOtdrWavelength));
                    // Link elements are filtered through LoopbackHelper before being compared with
                    // the expected elements.
                    BuildThresholdParameters(testParametersNode, unidirThreshold, bidirThreshold, LoopbackHelper.GetFilteredLinkElements(olmBidir), expectedLinkElement, olmBidir.MeasurementAB.Thresholds);
                }
            }
        }

        private void BuildStandardCertificationsThresholds(XmlNode testParametersNode, OlmBidirectionalMeasurement olmBidir)
        {
            // if the standard does not applicable for the wavelengths and fiberTypes used in it, do not create the standard 
            List<Wavelength> wavelengths = new List<Wavelength>();
            // Wraps the raw used wavelengths so the whole set can be checked against a standard at
            // once.
            foreach (double wavelength in olmBidir.MeasurementAB.WavelengthsUsed)
            {
                wavelengths.Add(new Wavelength(wavelength));
            }

            // Every threshold name is tested for applicability. Empty names, and names with no
            // matching standard, keep isApplicable at true and still get certification parameters.
            foreach (string thresholdName in olmBidir.Thresholds.Names)
            {
                // Get the first wavelength to provide to find standard, even if there is a dual wavelength we do not care  
                // only if the standard applicable or not.
                bool isApplicable = true;

                if (!String.IsNullOrEmpty(thresholdName))
                {
                    // The threshold name is used as the key into the shared standards repository.
                    Standard standardToRun = StandardsRepository.Instance.FindStandardByKey(thresholdName);

                    if (standardToRun != null)
                    {
                        // update the standard address the fact that sometimes the measure was taken in ALL and need to be analysed by only one 
                        isApplicable = standardToRun.Values.IsAnyApplicable(
                            ParametersData.UpdateOlmMeasurementFiberType(olmBidir.Thresholds, (double)wavelengths[0], olmBidir.MeasurementAB.FiberTypes)
                            , wavelengths.ToArray()
                            ,true);
                    }
                }

                if (isApplicable)
                {
                    // Certification parameters are built from the A→B measurement only.
                    BuildCertificationThresholdParameters(testParametersNode, olmBidir.MeasurementAB, thresholdName);
                }
            }
        }

        /// <summary>
        /// Builds the results.
        /// </summary>
        /// <param name="testInfoNode">The test info node.</param>
        /// <param name="olmBidir">The olm bidir.</param>
        /// <param name="thresholdsValidator">The thrresholds validator.</param>
        private void BuildResults(XmlNode testInfoNode, OlmBidirectionalMeasurement olmBidir, ThresholdsValidator thresholdsValidator, int olmDataIndex )
        {
            // The results node always gets three parts in this order: fixed results, variable
            // results, then the blob list. The blob list is added even when the entry has no
            // bidirectional result.
            XmlNode testResultNode = GetTestResultNode(testInfoNode);

            BuildFixedResults(testResultNode, olmBidir, thresholdsValidator, olmDataIndex);

            BuildVariableResults(testResultNode, olmBidir, thresholdsValidator, olmDataIndex);
            
            // The type code passed here is the one used for the measurement file entry in the blob
            // list.
            BuildVariableResultsBlob(testResultNode, "123", olmDataIndex);
        }

        /// <summary>
        /// Builds the fixed results.
        /// </summary>
        /// <param name="testResultNode">The test result node.</param>
        /// <param name="olmBidir">The olm bidir.</param>
        /// <param name="thresholdsValidator">The thrresholds validator.</param>
        /// <param name="olmDataIndex">number of olm measure to analyze  </param>
        private void BuildFixedResults(XmlNode testResultNode, OlmBidirectionalMeasurement olmBidir, ThresholdsValidator thresholdsValidator, int olmDataIndex)
        {
            // The fixed-results node is created before the check, so an entry without a
            // bidirectional result still has an empty fixed-results node.
            XmlNode fixedResultsNode = GetFixedResultsNode(testResultNode);
            
            if (!OlmDataList[olmDataIndex].HasBidirResult)
                return; // In case file does not have Bidir Measurements we do not include result tag in the summary xml
            
            // The global status comes from the owning OlmData, not from this measurement, so every
            // measurement in one OlmData reports the same value.
            AddResultElement(fixedResultsNode, Mxp.Module.Common.Summary.Services.GetStatus(OlmDataList[olmDataIndex].GlobalStatus), "globalStatus");
            AddResultElement(fixedResultsNode, ResultsData.GetLinkLength(olmBidir.LinkLength), "linkLength", Mxp.Module.Common.Summary.Services.GetDistanceUnit(Metadata.DistanceUnit).ToString());
            // The link length status is judged by the overall validator, not by a per-wavelength
            // one.
            AddResultElement(fixedResultsNode, ResultsData.GetLinkLengthStatus(olmBidir.LinkLength, thresholdsValidator), "linkLengthStatus");
            AddResultElement(fixedResultsNode, olmBidir.MeasurementAB.CompletionStatus.ToString(), "acquisitionStatus");
            // Only visible link elements are counted, which matches the element indices written by
            // BuildElementResults.
            AddResultElement(fixedResultsNode, ResultsData.GetNumberVisibleElements(olmBidir.LinkElements).ToString(CultureInfo.InvariantCulture), "elementCount");
        }

        /// <summary>
        /// Builds the variable results.
        /// </summary>
        /// <param name="testResultNode">The test result node.</param>
        /// <param name="olmBidir">The olm bidir.</param>
        /// <param name="thresholdsValidator">The thrresholds validator.</param>
        /// <param name="olmDataIndex">index of olm measure to analyze</param>
        private void BuildVariableResults(XmlNode testResultNode, OlmBidirectionalMeasurement olmBidir, ThresholdsValidator thresholdsValidator, int olmDataIndex)
        {
            // Link-level groups are written before element-level groups under the same
            // variable-results node.
            XmlNode testVariableResultsNode = GetVariableResultsNode(testResultNode);

            BuildLinkResults(testVariableResultsNode, olmBidir, thresholdsValidator, olmDataIndex);

            BuildElementResults(testVariableResultsNode, olmBidir, thresholdsValidator, olmDataIndex);
        }

        private void BuildLinkResults(XmlNode testVariableResultsNode, OlmBidirectionalMeasurement olmBidir, ThresholdsValidator thresholdsValidator, int olmDataIndex)
        {

            if (!OlmDataList[olmDataIndex].HasBidirResult)
                return; // In case file does not have Bidir Measurements we do not include result tag in the summary xml

            // Without bidirectional results, a placeholder link group is written per OTDR
            // threshold whose wavelength and fiber type are in use. Its link loss is empty and it
            // has no status elements.
            if (olmBidir.BidirectionalResults == null || olmBidir.BidirectionalResults.Count == 0)
            {
                foreach (var threshold in olmBidir.Thresholds.Otdr)
                {
                    if(OlmSummary.IsWavelengthFiberTypeUsed(olmBidir.MeasurementAB.WavelengthsUsed, olmBidir.MeasurementAB.FiberTypes, threshold))
                    {
                        // Group IDs are reused per integer wavelength through LinkGroupId. Results
                        // for the same wavelength therefore share an ID.
                        string id = ParametersData.GetExistingIdValue(LinkGroupId, Mxp.Module.Common.Summary.Services.GetFormattedIntWavelength(threshold.Wavelength));
                        XmlNode variableGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "linkDetails", id);
                        // Coherent traces print the exact wavelength, while other traces use the
                        // common wavelength formatting.
                        if (olmBidir.MeasurementAB.OtdrTraceType == OtdrTraceType.Coherent)
                        {
                            AddResultElement(variableGroupNode, OtdrFormatter.CurrentFormatter.FormatExactWavelength(threshold.Wavelength, false), "wavelength", Unit.nm.ToString());
                        }
                        else
                        {
                            AddResultElement(variableGroupNode, Mxp.Module.Common.Summary.Services.GetFormattedWavelength(threshold.Wavelength), "wavelength", Unit.nm.ToString());
                        }
                        AddResultElement(variableGroupNode, string.Empty, "linkLoss", Unit.NanoDb.ToString());
                    }
                }
            }
            else
            {
                foreach (BidirectionalResult bidirResult in olmBidir.BidirectionalResults)
                {
                    string id = ParametersData.GetExistingIdValue(LinkGroupId, Mxp.Module.Common.Summary.Services.GetFormattedIntWavelength(bidirResult.Wavelength));

                    // Each wavelength is judged by its own validator, so loss and ORL statuses use
                    // that wavelength's limits.
                    var thresholdValidatorWav = thresholdsValidator.GetValidator(bidirResult.Wavelength);

                    XmlNode variableGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "linkDetails", id);
                    if (olmBidir.MeasurementAB.OtdrTraceType == OtdrTraceType.Coherent)
                    {
                        AddResultElement(variableGroupNode, OtdrFormatter.CurrentFormatter.FormatExactWavelength(bidirResult.Wavelength, false), "wavelength", Unit.nm.ToString());
                    }
                    else
                    {
                        AddResultElement(variableGroupNode, Mxp.Module.Common.Summary.Services.GetFormattedWavelength(bidirResult.Wavelength), "wavelength", Unit.nm.ToString());
                    }
                    AddResultElement(variableGroupNode, ResultsData.GetLinkLoss(bidirResult.Loss), "linkLoss", Unit.NanoDb.ToString());
                    AddResultElement(variableGroupNode, ResultsData.GetLinkLossStatus(bidirResult.Loss, thresholdValidatorWav), "linkLossStatus");
                    // The ORL element also carries a comment produced from the same ORL value.
                    AddResultElement(variableGroupNode, ResultsData.GetLinkOrl(bidirResult.Orl), "linkOrl", Unit.NanoDb.ToString(), ResultsData.GetLinkOrlComment(bidirResult.Orl));
                    AddResultElement(variableGroupNode, ResultsData.GetLinkOrlStatus(bidirResult.Orl, thresholdValidatorWav), "linkOrlStatus");
                }
            }

            // Certification details are written only when at least one threshold name exists, with
            // one group per entry of the detailed status.
            if (olmBidir.Thresholds.Names.Length > 0)
            {
                foreach (KeyValuePair<string, Ralsanex.Kernos.MeasureState> linkResult in olmBidir.GetDetailedStatus())
                {
                    string thresholdIdentification = linkResult.Key;

                    XmlNode variableGroupNode;

                    // The CUSTOM and OPM keys are shown with localized labels in a certification
                    // group without an ID. Any other key, such as a standard name, gets a
                    // generated unique ID kept in CertificationGroupIds.
                    if (linkResult.Key == "CUSTOM")
                    {
                        thresholdIdentification = Ralsanex.Otdr.Globalization.Properties.Resources.CUSTOM_PASS_FAIL_THRESHOLDS;
                        variableGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "certificationDetails");
                    }
                    else if (linkResult.Key == "OPM")
                    {
                        thresholdIdentification = Ralsanex.Otdr.Globalization.Properties.Resources.TC_POWER_METER_THRESHOLDS;
                        variableGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "certificationDetails");
                    }
                    else
                    {
                        string id = ParametersData.CreateUniqueRandomID(CertificationGroupIds, linkResult.Key);
                        variableGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "certificationDetails", id);
                    }
                    
                    // States other than Done or Aborted leave the status empty.
                    string status = string.Empty;
                    if (linkResult.Value == Ralsanex.Kernos.MeasureState.Done)
                    {
                        status = "true";
                    }
                    else if (linkResult.Value == Ralsanex.Kernos.MeasureState.Aborted)
                    {
                        status = "false";
                    }
                    AddResultElement(variableGroupNode, status, thresholdIdentification);
                }
            }
        }

        private void BuildElementResults(XmlNode testVariableResultsNode, OlmBidirectionalMeasurement olmBidir, ThresholdsValidator thresholdsValidator, int olmDataIndex)
        {

            if (!OlmDataList[olmDataIndex].HasBidirResult)
                return; // In case file does not have Bidir Measurements we do not include result tag in the summary xml
            //set the index number that will be added in the summary
            int currentLinkElementIndex = 0;

            // With no link elements, one empty elementDetails group with index "0" is still
            // written, and element processing stops.
            if(olmBidir.LinkElements == null || olmBidir.LinkElements.Count==0)
            {
                GetVariableResultGroupElementNode(testVariableResultsNode, "elementDetails", string.Empty, "0");
                return;
            }

            foreach (LinkElement linkElement in olmBidir.LinkElements)
            {
                // Hidden elements are skipped before the index increment at the loop end. Visible
                // elements are therefore numbered 0, 1, 2… without gaps.
                if(linkElement.Hidden)  //Hide the link element in the summary if it is hidden explicitly 
                   continue;

                foreach (OlmPhysicalEvent physicalEvent in linkElement.PhysicalEvents)
                {
                    // Each physical event of an element is a separate wavelength, so it gets its
                    // own validator and its own element group.
                    ThresholdsValidator thresholdElementValidator = thresholdsValidator.GetValidator(physicalEvent.Wavelength);
                    string id = ParametersData.GetExistingIdValue(ElementGroupId, Mxp.Module.Common.Summary.Services.GetFormattedIntWavelength(physicalEvent.Wavelength));
                    // The group is keyed by the wavelength ID plus the element index. For example,
                    // an element with events at two wavelengths yields two groups sharing one
                    // index.
                    XmlNode variableGroupNode = GetVariableResultGroupElementNode(testVariableResultsNode, "elementDetails", id, currentLinkElementIndex.ToString(CultureInfo.InvariantCulture));
                    BuildElementResult(variableGroupNode, linkElement, physicalEvent, thresholdElementValidator, olmBidir.LinkElements, currentLinkElementIndex);


                    // Sub-element numbering restarts for each physical event. It counts visible
                    // sub-elements whether or not they have an event at this wavelength.
                    int subElementIndex = 0;
                    foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                    {
                        if(subLinkElement.Hidden)  //Hide the link subelement in the summary if it is hidden explicitly 
                            continue;

                        foreach (OlmPhysicalEvent subElementPhysicalEvent in subLinkElement.PhysicalEvents)
                        {
                            // Only sub-element events at the parent event's wavelength are
                            // written. The tolerance is so small that it amounts to an exact
                            // match.
                            if (Math.Abs(physicalEvent.Wavelength - subElementPhysicalEvent.Wavelength) < 0.000000000000000001)
                            {
                                variableGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "subElementDetails", id, currentLinkElementIndex.ToString(CultureInfo.InvariantCulture), subElementIndex.ToString(CultureInfo.InvariantCulture));
                                BuildSubElementResult(variableGroupNode, linkElement, subLinkElement, subElementPhysicalEvent, thresholdElementValidator);
                            }
                        }
                        subElementIndex++;
                    }
                    // The fiber section before an element is written only for elements after the
                    // first visible one, and only when that section exists.
                    if (currentLinkElementIndex != 0 && linkElement.PreviousFiberSectionVisible != null)
                        BuildSectionResult(testVariableResultsNode, linkElement, physicalEvent, thresholdElementValidator, olmBidir.LinkElements, currentLinkElementIndex, linkElement.PreviousFiberSectionVisible.Length);
                }
                // Runs once per visible element after all of its wavelengths, so every event of
                // one element shares the same index.
                currentLinkElementIndex++; // All element are visible index is updated                
            }
        }

        /// <summary>
        /// Returns the filename for the current measure.
        /// If we are generating a batch of measures, they would all have
        /// the same filename as they all have the same OLM/KX measure file,
        /// except they would have different extensions. This method makes
        /// sure that a different filename is provided for each measure, and
        /// that it is the proper one for the measure being described.
        /// </summary>
        /// <returns>The new filename.</returns>
        private string GetFilename(int index)
        {
            //If we are exporting multiple pdfs, use the name stored in splitmeasures
            if (Metadata.GenerateSplitMeasures && SplitMeasures != null && SplitMeasures.Count > index)
            {
                if (!SplitMeasures[index].FileName.EndsWith("pdf"))
                {
                    return SplitMeasures[index].FileName;
                }
                return SplitMeasures[index].FileName.Substring(0, SplitMeasures[index].FileName.Length - 3) + "iolmbdr";
            }
            // Same rule for the file name list, which is used when split measures give no name for
            // this index.
            if (filenameList != null && filenameList.Count > index)
            {
                if (!filenameList[index].EndsWith("pdf"))
                {
                    return filenameList[index];
                }
                return filenameList[index].Substring(0, filenameList[index].Length - 3) + "iolmbdr";
            }
            // Last fallback: one shared file name for all measurements.
            return Metadata.FileName;
        }

        /// <summary>
        /// Builds the test variable results blob section.
        /// </summary>
        /// <param name="testResultNode">The testResult Node.</param>
        /// <param name="type">The type number of the trace included in this Data.</param>
        /// <param name="olmDataIndex">index of olm measure to analyze</param>
        protected void BuildVariableResultsBlob(XmlNode testResultNode, string type, int olmDataIndex)
        {
            // The file name here is picked by the OlmData position, not by the running summary
            // counter used for the test-info file name.
            string fileName = GetFilename(olmDataIndex);

            XmlNode blobNode = GetVariableResultsBlobNode(testResultNode);
            // add the olm file
            AddResultBlobNode(blobNode, type, fileName);
            // Without measure images, one image entry with an empty file name is written so that
            // the image entry type still appears.
            if (MeasureImages == null)
            {
                AddResultBlobNode(blobNode, "204", string.Empty);
                return;
            }
            foreach (MeasureImage image in MeasureImages)
            {
                // if we are working with two bidir measures, analyze whether the image is from link 1 or link 2
                if (OlmDataList.Count > 1)
                {
                    if (olmDataIndex == 1)
                    {
                        if (image.FileName.Contains("Link2"))
                            AddResultBlobNode(blobNode, "204", image.FileName);
                    }
                    else
                    {
                        if (image.FileName.Contains("Link1"))
                            AddResultBlobNode(blobNode, "204", image.FileName);
                    }
                }
                else if (image.FileName.Contains(fileName.Substring(0, fileName.Length-8))) // .iolmbdr is 8 characters long this way we can take .pdf
                    AddResultBlobNode(blobNode, "204", image.FileName);
            }
        }
        #endregion //Builders

    }
}
