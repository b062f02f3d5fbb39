/*
 * Turns one optical inspection result, with any attached power-meter readings, into XML summary
 * nodes on the base class Document. The constructor wraps the incoming OpticalData in one of three
 * IFipData adapters: a single CmaxV2 measure, a legacy CmaxV2MultiMeasures set, or a
 * CmaxV2MultiMeasures3Images record. It then builds at once: CMAX test-info nodes with test
 * information, parameters and results, and then, in split mode only, one extra test-info node per
 * PMMeasure. Builders share the readonly fields set in the constructor, and pmFormatter carries a
 * power unit that OPM steps set before formatting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Reporting;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Mxp.Module.Common.Artifacts;
using Measure = Ralsanex.Kernos.Optical.Measure;
using TestInfoData = Ralsanex.Fip.Reporting.TestInfoData;

namespace Ralsanex.Mxp.Module.Fip.Summary
{
    /// <summary>
    /// All the work runs from the constructor, so a FipSummary has its full XML content as soon as
    /// it has been created; there is no separate build call to make afterwards.
    /// </summary>
    internal class FipSummary : SummaryBase
    {
        /// <summary>
        /// Taken from PMFormatter.CurrentFormatter and then given a new PowerUnit by several OPM
        /// builders; whatever unit it holds when a formatting call runs is the unit that call uses,
        /// so the order of those builders matters.
        /// </summary>
        private PMFormatter pmFormatter;
        /// <summary>
        /// The adapter chosen in the constructor. Builders often read this field directly even when
        /// they also receive an IFipData argument; that argument is this same object except in the
        /// legacy per-fiber loop, where each fiber gets its own SfData.
        /// </summary>
        private readonly IFipData fipData;
        private readonly Metadata metadata;
        private readonly MeasureImages measureImages;
        private readonly SplitMeasures splitMeasures;
        /// <summary>
        /// Computed by ResultsData.HasMultiMeasures from the raw data; it chooses between the
        /// layout parameter and focusCategory, and between the multi-fiber and single-fiber result
        /// branches.
        /// </summary>
        private readonly bool hasMultiMeasures;
        /// <summary>
        /// Only set when the three-image format was detected, so inside the multi-measure branch it
        /// separates the per-fiber FiberResult format from the legacy per-measure one.
        /// </summary>
        private readonly bool isNewMultiMeasureFormat;

        internal FipSummary(string summaryName, OpticalData fipData, Metadata metadata, MeasureImages measureImages, SplitMeasures splitMeasures) : base(summaryName)
        {
            // The order of the type tests decides the adapter: a CmaxV2MultiMeasures object is
            // checked first, then the three-image format through IsCmaxV2MultiMeasures3Images, and
            // anything else is treated as single-measure data whose first Measure must be a
            // CmaxV2Measure.
            if (fipData is CmaxV2MultiMeasures)
            {
                this.fipData = new MfDataLegacy(fipData);
            }
            else if (fipData.IsCmaxV2MultiMeasures3Images())
            {
                this.fipData = new MfData(fipData);
                isNewMultiMeasureFormat = true;
            }
            else
            {
                this.fipData = new SfData(fipData);
            }

            this.metadata = metadata;
            this.measureImages = measureImages;
            this.splitMeasures = splitMeasures;
            // Taken from the raw OpticalData rather than from the adapter, so it does not depend
            // on which wrapper was picked above.
            this.hasMultiMeasures = Ralsanex.Fip.Reporting.ResultsData.HasMultiMeasures(fipData);

            // All fields must be assigned before these two calls, since both read them; the
            // formatter is prepared first because the OPM builders run inside BuildSummary and use
            // it.
            InitializeOpmFormatters();
            BuildSummary();
        }

        private void InitializeOpmFormatters()
        {
            pmFormatter = PMFormatter.CurrentFormatter;

            if (metadata.PowerUnit != default(Unit))
            {
                pmFormatter.PowerUnit = metadata.PowerUnit;
            }

            // The infinity symbols are only changed when the formatter's Power object is a
            // CultureInfo; for any other object the method stops here and formatting is left as it
            // was.
            CultureInfo cultureInfo = pmFormatter.Power as CultureInfo;

            if (cultureInfo == null)
            {
                return;
            }

            // Infinite powers then print as "Low" and "High" in place of the culture's infinity
            // signs, e.g. negative infinity reads "Low". Setting these properties on a read-only
            // NumberFormatInfo throws InvalidOperationException, so the culture returned here has
            // to be writable.
            cultureInfo.NumberFormat.NegativeInfinitySymbol = "Low";
            cultureInfo.NumberFormat.PositiveInfinitySymbol = "High";
        }

        private void BuildSummary()
        {
            var testSummaryNode = GetTestSummaryNode();
            // The CMAX pass runs first and returns its adapter, which the OPM pass reuses for the
            // job, cable and comment fields of every power-meter test-info node.
            BuildAllOpmInfo(testSummaryNode, BuildAllCmaxInfo(testSummaryNode));
        }

        private IFipData BuildAllCmaxInfo(XmlNode testSummaryNode)
        {
            var index = 0;

            // In split mode one test-info node is written per CmaxV2Measure that GetAllCmaxV2
            // returns: data holding three CmaxV2Measure entries yields three nodes, while MfData,
            // whose list is always empty, yields none. Each pass hands over the same fipData; only
            // index changes, and it only chooses the file name.
            if (metadata.GenerateSplitMeasures)
            {
                foreach (var measure in fipData.GetAllCmaxV2())
                {
                    BuildCmaxInfo(testSummaryNode, fipData, index);
                    index++;
                }
            }
            else
            {
                // Outside split mode exactly one CMAX test-info node is written, with index 0.
                BuildCmaxInfo(testSummaryNode, fipData, index);
            }
            
            // Returned so BuildSummary can pass the same adapter on to BuildAllOpmInfo.
            return fipData;
        }

        private void BuildCmaxInfo(XmlNode testSummaryNode, IFipData measure, int measureIndex)
        {
            var testInfoNode = GetTestInfoNode(testSummaryNode);

            // GetFilename receives the index, the split flag, the split list and the base file
            // name; the index is the only argument that differs between split nodes, and it is
            // what gives each of them its own file name.
            var filename = ResultsData.GetFilename(measureIndex, metadata.GenerateSplitMeasures,
                                                    splitMeasures, metadata.FileName);

            BuildTestInfo(testInfoNode, measure, filename);
            BuildParameters(testInfoNode, measure);
            BuildResults(testInfoNode, measure, filename);
        }

        private void BuildTestInfo(XmlNode testInfoNode, IFipData fipMeasure, string filename)
        {
            // Every section below adds fields to the same test-information node; the call order
            // sets the order of the fields, with the identifiers placed between the FIP
            // information and the test equipment.
            var testInformationNode = GetTestInformationNode(testInfoNode);

            BuildTestInfoSystemFields(testInformationNode, fipMeasure, filename);
            BuildTestInfoJobInformation(testInformationNode, fipMeasure);
            BuildTestInfoCableFiberInformation(testInformationNode, fipMeasure);
            BuildTestInfoFipInformation(testInformationNode, fipMeasure);
            BuildTestInfoIdentifiers(testInformationNode, fipMeasure);
            BuildTestInfoTestEquipment(testInformationNode, fipMeasure);
            BuildTestInfoDateTimeFields(testInformationNode, fipMeasure);
        }

        private void BuildTestInfoSystemFields(XmlNode testInformationNode, IFipData fipMeasure, string filename)
        {
            // Constant test name and version numbers mark this node as a FIP inspection result;
            // the PMMeasure overload of BuildTestInfoSystemFields writes a different name and
            // major number.
            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECCMAX");
            AddTestInfoElement(testInformationNode, "major-number", "5");
            AddTestInfoElement(testInformationNode, "minor-number", "2001");

            // This element takes two values: the FIP serial number and the host serial number,
            // both read from unit A. Unit B's pair is written later with the test equipment.
            AddTestInfoElement(testInformationNode, "unit-serial-number",
                                TestInfoData.GetFipSerialNumber(fipMeasure.UnitA()),
                                TestInfoData.GetHostSerialNumber(fipMeasure.UnitA()));

            AddTestInfoElement(testInformationNode, "customer-name", Common.Summary.TestInfoData.GetCustomerName(fipMeasure.JobInformation()));
            AddTestInfoElement(testInformationNode, "job-id", Common.Summary.TestInfoData.GetJobId(fipMeasure.JobInformation()));
            AddTestInfoElement(testInformationNode, "contractor-name", Common.Summary.TestInfoData.GetCompanyName(fipMeasure.JobInformation()));

            // The operator id is always written as "0", whatever the operator names hold.
            AddTestInfoElement(testInformationNode, "operator-id", "0");
            // The comparison is against the type of the optical data wrapped by fipData, not the
            // wrapper object itself.
            if (fipData.OpticalData().GetType() != typeof(CmaxV2MultiMeasures))
            {
                AddTestInfoElement(testInformationNode, "comment", fipMeasure.Comment());
            }
            // Falls back to the metadata file name when GetFilename gave null or an empty string,
            // so outside split mode the base file name is still recorded.
            AddTestInfoElement(testInformationNode, "file-name", !string.IsNullOrEmpty(filename)? filename: metadata.FileName);

            // Both values come from the measure's DateTime: a timestamp and a test date that
            // GetTestDate formats using the metadata.
            AddTestInfoElement(testInformationNode, "timestamp",
                Common.Summary.TestInfoData.GetTimeStamp(fipMeasure.DateTime()), Common.Summary.TestInfoData.GetTestDate(fipMeasure.DateTime(), metadata));
        }

        private void BuildTestInfoJobInformation(XmlNode testInformationNode, IFipData fipMeasure)
        {
            // Both operator names are written exactly as the adapter returns them, with no
            // fallback when one of them is empty.
            AddTestInfoElement(testInformationNode, "operator", fipMeasure.OperatorA());
            AddTestInfoElement(testInformationNode, "operator-b", fipMeasure.OperatorB());
        }

        private void BuildTestInfoCableFiberInformation(XmlNode testInformationNode, IFipData fipMeasure)
        {
            // Every lookup here is given the custom id list along with the cable or fiber
            // information; the boolean passed to GetLocation is the only thing that tells the
            // "location" element from "location-b".
            AddTestInfoElement(testInformationNode, "cable-id", Common.Summary.TestInfoData.GetCableId(fipMeasure.CableInformation(), fipMeasure.CustomIDList()));
            AddTestInfoElement(testInformationNode, "fiber-id",
                    Common.Summary.TestInfoData.GetFiberId(fipMeasure.FiberInformation(), fipMeasure.CustomIDList()));
            AddTestInfoElement(testInformationNode, "location", Common.Summary.TestInfoData.GetLocation(fipMeasure.FiberInformation(), fipMeasure.CustomIDList(), true));
            AddTestInfoElement(testInformationNode, "location-b", Common.Summary.TestInfoData.GetLocation(fipMeasure.FiberInformation(), fipMeasure.CustomIDList(), false));
        }

        private void BuildTestInfoFipInformation(XmlNode testInformationNode, IFipData fipMeasure)
        {
            // Frame() differs per adapter: SfData and MfDataLegacy pass the measure frame and the
            // optical data through TestInfoData.GetFrame with a "{0}|{1}" pattern, while MfData
            // returns the connector info frame as stored.
            AddTestInfoElement(testInformationNode, "connector-id", fipMeasure.ConnectorId());
            AddTestInfoElement(testInformationNode, "subset-id", fipMeasure.Frame());
        }

        private void BuildTestInfoTestEquipment(XmlNode testInformationNode, IFipData fipMeasure)
        {
            // Model name with firmware version, and serial with host serial, each go out as
            // two-value elements for both units; unit A's serial pair was already written with the
            // system fields.
            AddTestInfoElement(testInformationNode, "unit-id",
                                TestInfoData.GetFipModelName(fipMeasure.UnitA()),
                                TestInfoData.GetFipFirmwareVersion(fipMeasure.UnitA()));

            AddTestInfoElement(testInformationNode, "unit-id-b",
                                TestInfoData.GetFipModelName(fipMeasure.UnitB()),
                                TestInfoData.GetFipFirmwareVersion(fipMeasure.UnitB()));

            AddTestInfoElement(testInformationNode, "unit-serial-number-b",
                                TestInfoData.GetFipSerialNumber(fipMeasure.UnitB()),
                                TestInfoData.GetHostSerialNumber(fipMeasure.UnitB()));
        }

        private void BuildTestInfoDateTimeFields(XmlNode testInformationNode, IFipData fipMeasure)
        {
            // The whole section is skipped when HasValidResult is false, which for SfData and
            // MfDataLegacy requires an error-free analysis result and for MfData only requires an
            // AnalysisSetup.
            if (!fipMeasure.HasValidResult())
            {
                return;
            }

            AddTestInfoElement(testInformationNode, "calibration-date",
                    Common.Summary.TestInfoData.GetTimeStamp(fipMeasure.AnalysisDate()), Common.Summary.TestInfoData.GetTestDate(fipMeasure.AnalysisDate(), metadata));
            // calibration-date-b carries an empty first value and the analysis software version as
            // its second value, unlike calibration-date, which holds two date strings.
            AddTestInfoElement(testInformationNode, "calibration-date-b", string.Empty, fipMeasure.AnalysisSoftwareVersion());
        }

        private void BuildTestInfoIdentifiers(XmlNode testInformationNode, IFipData fipMeasure)
        {
            // Only MfDataLegacy ever wraps a CmaxV2MultiMeasures object, so only that adapter
            // reaches the multi-fiber identifier writer; the other adapters write their custom ids
            // through the shared BuildIdentifiers.
            var multiMeasures = fipData.OpticalData() as CmaxV2MultiMeasures;
            if (multiMeasures != null)
            {
                BuildIdentifiersForMultiFiber(testInformationNode, fipMeasure, multiMeasures);
            }
            else
            {
                BuildIdentifiers(testInformationNode, fipMeasure.CustomIDList(), fipMeasure.CustomIDConfigurationList());
            }
        }

        /// <summary>
        /// Numbers custom ids from 1 in list order, skipping entries with empty names without using
        /// up a number. The entry whose number equals GetCustomIdIndex() + 1 gets the first and
        /// last fiber identifiers in place of its own value: with index 1 and names "A", "", "B",
        /// "A" becomes custom-id-1 and "B" becomes custom-id-2 with the fiber range. An index of -1
        /// turns this off.
        /// </summary>
        private void BuildIdentifiersForMultiFiber(XmlNode testInformationNode, IFipData fipMeasure, CmaxV2MultiMeasures multiMeasures)
        {
            var fiberIdNumber = fipMeasure.GetCustomIdIndex();
            // MeasuresInfo needs at least one entry, since both its first and last entries are
            // read before any custom id is looked at.
            var firstFiberId = multiMeasures.MeasuresInfo[0].Identifier;
            var lastFiberId = multiMeasures.MeasuresInfo[multiMeasures.MeasuresInfo.Count - 1].Identifier;
            var counter = 1;
            string identifier;

            // The custom id list wins whenever it has entries; the configuration list is only used
            // when the custom id list is null or empty, and nothing at all is written when both
            // are.
            if (fipMeasure.CustomIDList() != null && fipMeasure.CustomIDList().Count > 0)
            {
                foreach (var customId in fipMeasure.CustomIDList())
                {
                    if (string.IsNullOrEmpty(customId.Name))
                    {
                        continue;
                    }
                    identifier = fiberIdNumber != -1 && counter == fiberIdNumber + 1
                        ? Common.Summary.TestInfoData.ConcatIdentifier(customId.Name, firstFiberId, lastFiberId)
                        : Common.Summary.TestInfoData.ConcatIdentifier(customId.Name, customId.Value);
                    AddTestInfoElement(testInformationNode, "custom-id-" + counter, identifier);
                    counter++;
                }
            }
            else if (fipMeasure.CustomIDConfigurationList() != null && fipMeasure.CustomIDConfigurationList().Count > 0)
            {
                foreach (var customId in fipMeasure.CustomIDConfigurationList())
                {
                    if (string.IsNullOrEmpty(customId.Name))
                    {
                        continue;
                    }
                    identifier = fiberIdNumber != -1 && counter == fiberIdNumber + 1
                        ? Common.Summary.TestInfoData.ConcatIdentifier(customId.Name, firstFiberId, lastFiberId)
                        : Common.Summary.TestInfoData.ConcatIdentifier(customId.Name, customId.Value);

                    AddTestInfoElement(testInformationNode, "custom-id-" + counter, identifier);
                    counter++;
                }
            }
        }

        private void BuildParameters(XmlNode testInfoNode, IFipData fipMeasure)
        {
            var testParameterNode = GetTestParametersNode(testInfoNode);

            // Parameters taken from the analysis setup need a valid result; for an invalid one
            // only the format flags, layout or focus, connector type, cladding and direction are
            // written.
            if (fipMeasure.HasValidResult())
            {
                AddParameterElement(testParameterNode, fipMeasure.AnalysisSetup().Name, "testConfiguration");
                AddParameterElement(testParameterNode, fipMeasure.AnalysisSetup().IsCustom.ToString(CultureInfo.InvariantCulture), "testConfigurationCustom");
                AddParameterElement(testParameterNode, fipMeasure.AnalysisSetup().PolishingType.ToString(), "polishingType");

                // An angle-polished connector adds an "APC" suffix to the fiber type, so a fiber
                // type that prints as X is written as "X APC"; any other polish writes X alone.
                if (fipMeasure.AnalysisSetup().PolishingType.Equals(PolishingType.AnglePhysicalContact))
                {
                    AddParameterElement(testParameterNode, string.Format("{0} {1}", fipMeasure.AnalysisSetup().FiberType.ToString(), "APC"), "fiberType");
                }
                else
                {
                    AddParameterElement(testParameterNode, fipMeasure.AnalysisSetup().FiberType.ToString(), "fiberType");
                }

                AddParameterElement(testParameterNode, fipMeasure.AnalysisSetup().AnalysisSensitivityMode.ToString(), "analysisMode");
            }

            // Only the MfData adapter gets the three analysis flags; for SfData and MfDataLegacy
            // the cast gives null and these parameters are left out.
            var mfDataLegacy = fipMeasure as MfData;

            if (mfDataLegacy != null)
            {
                AddParameterElement(testParameterNode, mfDataLegacy.IsInspectionTested().ToString(), "inspectionAnalysis");
                AddParameterElement(testParameterNode, mfDataLegacy.IsContinuityTested().ToString(), "continuityAnalysis");
                AddParameterElement(testParameterNode, mfDataLegacy.IsPolarityTested().ToString(), "polarityAnalysis");
            }

            // Multi-measure data writes the connector layout in place of focusCategory, never
            // both; layout comes from the connector's arrangement formula, and for a formula the
            // table does not know it is an empty string.
            if (hasMultiMeasures)
            {
                AddParameterElement(testParameterNode, fipData.GetMultiMeasuresLayout(), "layout");
            }
            else
            {
                AddParameterElement(testParameterNode, fipMeasure.FocusLikeliness().ToString(), "focusCategory");
            }

            AddParameterElement(testParameterNode, fipMeasure.AnalysisSetupBase().ConnectorType.ToString(), "connectorType");
            // Cladding size is written with the invariant culture, so the decimal separator does
            // not follow the machine culture, and it is tagged with the um unit.
            AddParameterElement(testParameterNode, fipMeasure.AnalysisSetupBase().CladdingSize.ToString(CultureInfo.InvariantCulture), "claddingDiameter", Unit.um.ToString());
            AddParameterElement(testParameterNode, ResultsData.GetDirection(fipMeasure.FiberInformation()), "direction");
        }

        private void BuildResults(XmlNode testInfoNode, IFipData fipMeasure, string filename)
        {
            // Fixed results, variable results and the file and image blob are built in that order
            // under one result node per test-info node.
            var testResultNode = GetTestResultNode(testInfoNode);
            BuildFixedResults(testResultNode, fipMeasure);
            BuildVariableResults(testResultNode, fipMeasure);
            BuildVariableResultsBlob(testResultNode, filename);
        }

        private void BuildFixedResults(XmlNode testResultNode, IFipData fipMeasure)
        {
            var testFixedResultsNode = GetFixedResultsNode(testResultNode);
            // Both values come from the adapter; MfData reports the global status as "True",
            // "False" or "Unknown", while the other adapters use ResultsData.GetGlobalPassFail.
            AddResultElement(testFixedResultsNode, fipMeasure.GetGlobalPassFail(), "globalStatus");
            AddResultElement(testFixedResultsNode, fipMeasure.GetColumnName(), "columnName");
        }

        private void BuildVariableResults(XmlNode testResultNode, IFipData fipMeasure)
        {
            // One of three content paths runs: the new multi-fiber format, the legacy multi-fiber
            // format, or single-fiber areas when the result is valid. OPM results are added after
            // any of them and write nothing when there are no power-meter measures.
            var testVariableResultsNode = GetVariableResultsNode(testResultNode);

            if (hasMultiMeasures)
            {
                if (isNewMultiMeasureFormat)
                {
                    BuildAnalysisResults(testVariableResultsNode, fipMeasure);
                    // The per-fiber data is the first Measure of the optical data cast to
                    // CmaxV2MultiMeasures3Images, the same object the MfData adapter wraps, so
                    // analysis summaries and fiber details describe one record.
                    BuildMultiFiberResults(testVariableResultsNode, ((Collection<Measure>)fipData.OpticalData().Measures)[0]
                                                                        as CmaxV2MultiMeasures3Images);
                }
                else
                {
                    BuildMultiFiberResults(testVariableResultsNode, fipData.OpticalData() as CmaxV2MultiMeasures);
                }
            }
            else if(fipMeasure.HasValidResult())
            {
                // Single-fiber areas use group id 0 and no zone limit, so every zone of the setup
                // is written.
                BuilAreaResults(testVariableResultsNode, fipMeasure, 0, false);
            }
            BuildOpmResults(testVariableResultsNode);
        }

        /// <summary>
        /// Walks the fiber positions in MeasuresInfo but stops at the end of the CmaxV2 list, so
        /// only as many fibers as both lists cover are written; e.g. 12 positions and 10 measures
        /// write fibers 1 to 10.
        /// </summary>
        private void BuildMultiFiberResults(XmlNode testVariableResultsNode, CmaxV2MultiMeasures multiMeasures)
        {
            var cmavs2 = multiMeasures.GetAllCmaxV2();
            
            for (var index = 0; index < multiMeasures.MeasuresInfo.Count; index++)
            {
                if (index >= cmavs2.Count)
                {
                    break;
                }

                // Each fiber is wrapped in its own SfData so the single-measure helpers can read
                // it; fiber numbers start at 1, while the single-fiber path uses 0.
                var measure = new SfData(cmavs2[index].AsOpticalData());
                BuildFiberResults(testVariableResultsNode, measure, index + 1, multiMeasures.MeasuresInfo[index].Identifier);

                // Fiber details are always written; zone areas are added only when that fiber's
                // own analysis finished without error.
                if (cmavs2[index].HasValidResult())
                {
                    BuilAreaResults(testVariableResultsNode, measure, index + 1, true);
                }
            }
        }

        private void BuildMultiFiberResults(XmlNode testVariableResultsNode, CmaxV2MultiMeasures3Images multiMeasures)
        {
            // FiberResults and MeasuresInfo are read with the same index, so entry n of one must
            // describe the same fiber as entry n of the other. Fibers without a captured image are
            // skipped but keep their number, so numbering can have gaps, e.g. 1, 2 and 4.
            for (var index = 0; index < multiMeasures.FiberResults.Count; index++)
            {
                if (multiMeasures.FiberResults[index].CapturedImage == null)
                {
                    continue;
                }

                // The focus level of the first image is given to every fiber, and continuity is
                // reported only when the connector's analysis configuration has the
                // ContinuityAnalysis bit set.
                BuildFiberResults(testVariableResultsNode,
                        multiMeasures.FiberResults[index], index + 1, multiMeasures.MeasuresInfo[index].Identifier,
                        multiMeasures.MFImages[0].FocusLikeliness, (multiMeasures.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.ContinuityAnalysis) != 0);

                BuilAreaResults(testVariableResultsNode, multiMeasures.FiberResults[index], index + 1, true, multiMeasures.AnalysisSetup);
            }
        }

        private void BuildFiberResults(XmlNode testVariableResultsNode, FiberResult fiberResult, int currentIndex, string identifier,
                    FocusLikeliness focusLikeLiness, bool isContinuitySupported)
        {
            // fiberStatus is added only when analysis results exist, hold at least one zone and
            // report no error; otherwise the group has id, name and focus, plus continuity and
            // comments where they apply.
            var variableResultGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "fiberDetails",
                                            currentIndex.ToString(CultureInfo.InvariantCulture));

            AddResultElement(variableResultGroupNode, currentIndex.ToString(CultureInfo.InvariantCulture), "fiberId");
            AddResultElement(variableResultGroupNode, identifier, "fiberName");
            AddResultElement(variableResultGroupNode, focusLikeLiness.ToString(), "focusLevel");

            if (fiberResult.MFAnalysisResults != null && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults != null
                && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0 && fiberResult.MFAnalysisResults.AnalysisError == AnalysisError.NoError)
            {
                AddResultElement(variableResultGroupNode,
                        Common.Summary.Services.GetStatus(fiberResult.MFAnalysisResults.Pass), "fiberStatus");
            }

            if (isContinuitySupported)
            {
                AddResultElement(variableResultGroupNode, fiberResult.Continuity.ToString(), "continuity");
            }

            if (!string.IsNullOrEmpty(fiberResult.Comment))
            {
                AddResultElement(variableResultGroupNode, fiberResult.Comment, "comments");
            }
        }

        private void BuildFiberResults(XmlNode testVariableResultsNode, IFipData measure, int currentIndex, string identifier)
        {
            // Unlike the FiberResult overload, the status here is written whenever a setup result
            // exists, without looking at its AnalysisError, and no continuity element is ever
            // written.
            var variableResultGroupNode = GetVariableResultGroupNode(testVariableResultsNode, "fiberDetails",
                                            currentIndex.ToString(CultureInfo.InvariantCulture));

            AddResultElement(variableResultGroupNode, currentIndex.ToString(CultureInfo.InvariantCulture), "fiberId");
            AddResultElement(variableResultGroupNode, identifier, "fiberName");
            AddResultElement(variableResultGroupNode, measure.FocusLikeliness().ToString(), "focusLevel");

            if (measure.AnalysisSetup() != null && measure.AnalysisSetup().Result != null)
            {
                AddResultElement(variableResultGroupNode,
                        Common.Summary.Services.GetStatus(measure.AnalysisSetup().Result.Pass), "fiberStatus");
            }

            if (!string.IsNullOrEmpty(measure.Comment()))
            {
                AddResultElement(variableResultGroupNode, measure.Comment(), "comments");
            }
        }

        private void BuilAreaResults(XmlNode testVariableResultsNode, IFipData fipMeasure, int currentIndex, bool isMultiFiber)
        {
            // Writes one area-details group per zone of the analysis setup, keyed by fiber index
            // and a 1-based zone number. Multi-fiber data keeps only the first two zones: with
            // four zones, areas 1 and 2 are written and the method returns when zoneCounter
            // reaches 3. Groups are appended to the variable-results node itself and are tied to
            // their fiber and zone only through attributes.
            var zoneCounter = 1;
            foreach (var fiberZoneAnalysisResult in fipMeasure.AnalysisSetup().Zones)
            {
                if (isMultiFiber && zoneCounter > 2)
                {
                    return;
                }

                var areaGroupNode = GetAreaGroupNode(testVariableResultsNode, "area-details",
                                           currentIndex.ToString(CultureInfo.InvariantCulture),
                                           zoneCounter.ToString(CultureInfo.InvariantCulture));
                AddResultElement(areaGroupNode, zoneCounter.ToString(CultureInfo.InvariantCulture), "areaID");
                AddResultElement(areaGroupNode, fiberZoneAnalysisResult.Name, "areaName");
                AddResultElement(areaGroupNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(fiberZoneAnalysisResult.InternalDiameter), "areaInternalDiameterUm", Unit.um.ToString());
                AddResultElement(areaGroupNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(fiberZoneAnalysisResult.ExternalDiameter), "areaExternalDiameterUm", Unit.um.ToString());

                // The criteria count computed for the zone both goes into areaCriteriaCount and
                // sets how many area-sub-details groups the loop below writes.
                var maxCriteriaCount = Ralsanex.Fip.Reporting.ResultsData.GetMaxCriteriaCount(fiberZoneAnalysisResult);

                AddResultElement(areaGroupNode, maxCriteriaCount.ToString(CultureInfo.InvariantCulture), "areaCriteriaCount");
                AddResultElement(areaGroupNode, Common.Summary.Services.GetStatus(fiberZoneAnalysisResult.IsScratchPass()), "statusScratches");
                AddResultElement(areaGroupNode, Common.Summary.Services.GetStatus(fiberZoneAnalysisResult.IsDefectPass()), "statusDefects");

                // Criteria groups and the active-zone group are only written when at least one of
                // the two analyses is active for this zone; otherwise the zone gets its
                // area-details group alone.
                if (fiberZoneAnalysisResult.IsDefectsAnalysisActive
                    || fiberZoneAnalysisResult.IsScratchesAnalysisActive)
                {
                    for (var criteriaIndex = 0; criteriaIndex < maxCriteriaCount; criteriaIndex++)
                    {
                        var areaCriterionGroupNode = GetAreaCriteriaGroupNode(testVariableResultsNode, "area-sub-details",
                                        currentIndex.ToString(CultureInfo.InvariantCulture),
                                        zoneCounter.ToString(CultureInfo.InvariantCulture),
                                        (criteriaIndex + 1).ToString(CultureInfo.InvariantCulture));

                        AddResultElement(areaCriterionGroupNode, (criteriaIndex + 1).ToString(CultureInfo.InvariantCulture), "criteriaIndex");

                        // A sub-details group may hold scratch data, defect data, both or neither:
                        // with a count of 3, two scratch criteria and one defect criterion, group
                        // 1 gets both, group 2 only scratches, and group 3 only its criteriaIndex.
                        if (criteriaIndex < fiberZoneAnalysisResult.ScratchesCriteria.Count
                            && fiberZoneAnalysisResult.IsScratchesAnalysisActive)
                        {
                            BuildAreaScratchesResults(areaCriterionGroupNode, fiberZoneAnalysisResult.ScratchesCriteria[criteriaIndex]);
                        }

                        if (criteriaIndex < fiberZoneAnalysisResult.DefectsCriteria.Count
                            && fiberZoneAnalysisResult.IsDefectsAnalysisActive)
                        {
                            BuildAreaDefectsResults(areaCriterionGroupNode, fiberZoneAnalysisResult.DefectsCriteria[criteriaIndex]);
                        }
                    }

                    // The active-zone group repeats the area's id, name, diameters, criteria count
                    // and both statuses under another name; it only exists for zones where an
                    // analysis is active.
                    var activeZone = GetActiveZoneNode(testVariableResultsNode, "active-zone-details",
                                           currentIndex.ToString(CultureInfo.InvariantCulture),
                                           zoneCounter.ToString(CultureInfo.InvariantCulture));
                    AddResultElement(activeZone, zoneCounter.ToString(CultureInfo.InvariantCulture), "areaID");
                    AddResultElement(activeZone, fiberZoneAnalysisResult.Name, "areaName");
                    AddResultElement(activeZone, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(fiberZoneAnalysisResult.InternalDiameter), "areaInternalDiameterUm", Unit.um.ToString());
                    AddResultElement(activeZone, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(fiberZoneAnalysisResult.ExternalDiameter), "areaExternalDiameterUm", Unit.um.ToString());

                    var activeMaxCriteriaCount = Ralsanex.Fip.Reporting.ResultsData.GetMaxCriteriaCount(fiberZoneAnalysisResult);

                    AddResultElement(activeZone, activeMaxCriteriaCount.ToString(CultureInfo.InvariantCulture), "areaCriteriaCount");
                    AddResultElement(activeZone, Common.Summary.Services.GetStatus(fiberZoneAnalysisResult.IsScratchPass()), "statusScratches");
                    AddResultElement(activeZone, Common.Summary.Services.GetStatus(fiberZoneAnalysisResult.IsDefectPass()), "statusDefects");
                }

                zoneCounter++;
            }
        }

        private void BuilAreaResults(XmlNode testVariableResultsNode, FiberResult fiberResult, int currentIndex, bool isMultiFiber, AnalysisSetup analysisSetup)
        {
            // Same layout as the IFipData overload, but zones come from the fiber's own
            // MFAnalysisResults and criteria from its Scratches and Defects lists; nothing is
            // written when those results are absent or report an error, and no active-zone group
            // is produced.
            var zoneCounter = 1;
            // MFAnalysisResults is checked for null first. The caller only skips
            // fibers without an image.
            if (fiberResult.MFAnalysisResults != null && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults != null && fiberResult.MFAnalysisResults.AnalysisError == AnalysisError.NoError)
            {
                foreach (var fiberZoneAnalysisResult in fiberResult.MFAnalysisResults.FiberZoneAnalysisResults)
                {
                    // The same two-zone limit applies: a multi-fiber call writes areas 1 and 2 at
                    // most.
                    if (isMultiFiber && zoneCounter > 2)
                    {
                        return;
                    }

                    var areaGroupNode = GetAreaGroupNode(testVariableResultsNode, "area-details",
                                               currentIndex.ToString(CultureInfo.InvariantCulture),
                                               zoneCounter.ToString(CultureInfo.InvariantCulture));

                    AddResultElement(areaGroupNode, zoneCounter.ToString(CultureInfo.InvariantCulture), "areaID");
                    AddResultElement(areaGroupNode, fiberZoneAnalysisResult.Name, "areaName");
                    AddResultElement(areaGroupNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(fiberZoneAnalysisResult.InternalDiameter), "areaInternalDiameterUm", Unit.um.ToString());
                    AddResultElement(areaGroupNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(fiberZoneAnalysisResult.ExternalDiameter), "areaExternalDiameterUm", Unit.um.ToString());

                    var maxCriteriaCount1 = Ralsanex.Fip.Reporting.ResultsData.GetMaxCriteriaCount(fiberZoneAnalysisResult);

                    AddResultElement(areaGroupNode, maxCriteriaCount1.ToString(CultureInfo.InvariantCulture), "areaCriteriaCount");
                    AddResultElement(areaGroupNode, Common.Summary.Services.GetStatus(fiberZoneAnalysisResult.IsScratchPass()), "statusScratches");
                    AddResultElement(areaGroupNode, Common.Summary.Services.GetStatus(fiberZoneAnalysisResult.IsDefectPass()), "statusDefects");

                    if (fiberZoneAnalysisResult.IsDefectsAnalysisActive
                        || fiberZoneAnalysisResult.IsScratchesAnalysisActive)
                    {
                        for (var criteriaIndex = 0; criteriaIndex < maxCriteriaCount1; criteriaIndex++)
                        {
                            var areaCriterionGroupNode = GetAreaCriteriaGroupNode(testVariableResultsNode, "area-sub-details",
                                    currentIndex.ToString(CultureInfo.InvariantCulture),
                                    zoneCounter.ToString(CultureInfo.InvariantCulture),
                                    (criteriaIndex + 1).ToString(CultureInfo.InvariantCulture));

                            AddResultElement(areaCriterionGroupNode, (criteriaIndex + 1).ToString(CultureInfo.InvariantCulture), "criteriaIndex");

                            if (criteriaIndex < fiberZoneAnalysisResult.Scratches.Count
                                && fiberZoneAnalysisResult.IsScratchesAnalysisActive)
                            {
                                BuildAreaScratchesResults(areaCriterionGroupNode, fiberZoneAnalysisResult.Scratches[criteriaIndex]);
                            }

                            if (criteriaIndex < fiberZoneAnalysisResult.Defects.Count
                                && fiberZoneAnalysisResult.IsDefectsAnalysisActive)
                            {
                                BuildAreaDefectsResults(areaCriterionGroupNode, fiberZoneAnalysisResult.Defects[criteriaIndex]);
                            }
                        }
                    }

                    zoneCounter++;
                }
            }
        }

        private void BuildAreaScratchesResults(XmlNode testVariableCriteriaNode, Criterion<Scratch> criterion)
        {
            // Writes one scratch criterion: the minimum and maximum sizes, converted like
            // diameters and tagged um, go into the internal and external diameter elements,
            // followed by the imperfection count, the pass status and the converted tolerance
            // count.
            AddResultElement(testVariableCriteriaNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(criterion.MinimumSize),
                "internalDiameterScratches", Unit.um.ToString());
            AddResultElement(testVariableCriteriaNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(criterion.MaximumSize),
                "externalDiameterScratches", Unit.um.ToString());
            AddResultElement(testVariableCriteriaNode, criterion.Results.Imperfections.Count.ToString(CultureInfo.InvariantCulture),
                "countScratches");
            AddResultElement(testVariableCriteriaNode, Common.Summary.Services.GetStatus(criterion.Results.Pass), "statusScratches");
            AddResultElement(testVariableCriteriaNode, Ralsanex.Fip.Reporting.ResultsData.ConvertThreshold(criterion.ToleranceCount), "thresholdScratches");
        }

        private void BuildAreaDefectsResults(XmlNode testVariableCriteriaNode, Criterion<Defect> criterion)
        {
            // Defect counterpart of BuildAreaScratchesResults with the same five elements, each
            // name ending in Defects.
            AddResultElement(testVariableCriteriaNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(criterion.MinimumSize),
                "internalDiameterDefects", Unit.um.ToString());
            AddResultElement(testVariableCriteriaNode, Ralsanex.Fip.Reporting.ResultsData.ConvertFiberDiameter(criterion.MaximumSize),
                "externalDiameterDefects", Unit.um.ToString());
            AddResultElement(testVariableCriteriaNode, criterion.Results.Imperfections.Count.ToString(CultureInfo.InvariantCulture),
                "countDefects");
            AddResultElement(testVariableCriteriaNode, Common.Summary.Services.GetStatus(criterion.Results.Pass), "statusDefects");
            AddResultElement(testVariableCriteriaNode, Ralsanex.Fip.Reporting.ResultsData.ConvertThreshold(criterion.ToleranceCount), "thresholdDefects");
        }

        private void BuildOpmResults(XmlNode testVariableResultsNode)
        {
            // Adds one pmDetails group per wavelength of every PMMeasure. opmCounter advances once
            // per PMMeasure, not per wavelength, so the readings of one PMMeasure share its group
            // id and differ by formatted wavelength; two PMMeasures with wavelengths w1 and w2
            // give groups (0,w1), (0,w2), (1,w1), (1,w2).
            if (fipData.PMMeasures().Count <= 0)
            {
                return;
            }
            
            CmaxV2MultiMeasures mf = null;
            
            // The fiber identifier is looked up only when the data's exact type is
            // CmaxV2MultiMeasures; for any other data opmFiberId stays empty and customIdName is
            // left out.
            if (fipData.OpticalData().GetType() == typeof(CmaxV2MultiMeasures))
            {
                mf = fipData.OpticalData() as CmaxV2MultiMeasures;
            }

            var opmCounter = 0;
            foreach (var pmData in fipData.PMMeasures())
            {
                foreach (var opmData in pmData.Measures)
                {
                    var formattedWavelength = Common.Summary.Services.GetFormattedWavelength(opmData.Wavelength);
                    var opmFiberId = string.Empty;
                    if (mf != null)
                    {
                        // The PMMeasure at position n takes the identifier of MeasuresInfo[n], so
                        // MeasuresInfo needs at least as many entries as there are PMMeasures.
                        opmFiberId = mf.MeasuresInfo[opmCounter].Identifier;
                    }
                    
                    var testOpmVariableResultNode = GetVariableResultGroupNode(testVariableResultsNode, "pmDetails", 
                                                        opmCounter.ToString(CultureInfo.InvariantCulture), formattedWavelength);

                    BuildOpmResult(testOpmVariableResultNode, opmFiberId, pmData, opmData);
                }
                opmCounter++;
            }
        }

        private void BuildOpmResult(XmlNode testVariableResultNode, string fiberId, PMMeasure pmMeasure, PMMeasureData opm)
        {
            // customIdName is only written for legacy multi-fiber data, where BuildOpmResults
            // supplied a non-empty identifier.
            if (!string.IsNullOrEmpty(fiberId))
            {
                AddResultElement(testVariableResultNode, fiberId, "customIdName");
            }
            AddResultElement(testVariableResultNode, Common.Summary.Services.GetFormattedWavelength(opm.Wavelength), "wavelength", Unit.nm.ToString());
            
            var serialNumber = string.Empty;
            var modelName = string.Empty;

            // If there is a unitA, use it
            if (pmMeasure.UnitA != null)
            {
                serialNumber = pmMeasure.UnitA.SerialNumber;
                modelName = pmMeasure.UnitA.ModelName;
            }
            // Otherwise, use unitB
            else if (pmMeasure.UnitB != null)
            {
                serialNumber = pmMeasure.UnitB.SerialNumber;
                modelName = pmMeasure.UnitB.ModelName;
            }

            AddResultElement(testVariableResultNode, serialNumber, "serialNumber");
            AddResultElement(testVariableResultNode, modelName, "model");

            // The formatter unit is set again for every reading from the metadata unit and the
            // reading's measurement unit, so each reading formats in its own unit rather than in
            // one left behind by an earlier call.
            pmFormatter.PowerUnit = OpmData.GetUnit(metadata.PowerUnit, opm.MeasurementUnit);
            var unit = pmFormatter.PowerUnit;
            var applyMinAbsolutePowerThreshold = false;

            // The first threshold whose wavelength equals the reading's within 1e-18 decides the
            // flag; with no thresholds or no match it stays false and no minimum value is written.
            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (var threshold in pmMeasure.Thresholds.Elements)
                {
                    if (Math.Abs(threshold.Wavelength - opm.Wavelength) < 1e-18)
                    {
                        applyMinAbsolutePowerThreshold = threshold.MinimumPower.Applicable;
                        break;
                    }
                }
            }

            AddResultElement(testVariableResultNode, applyMinAbsolutePowerThreshold.ToString(CultureInfo.InvariantCulture),
                "applyMinAbsolutePowerThreshold");

            if (applyMinAbsolutePowerThreshold)
            {
                // The unit is passed by ref, so the threshold call can change the unit written
                // beside the value. AbsolutePower mode is passed so the threshold can be picked for that
                // mode.
                var minAbsolutePowerThreshold = OpmData.GetMinPowerThreshold(pmFormatter, pmMeasure.Thresholds,
                                                                    opm.Wavelength, opm.MeasurementMode == PMMeasurementMode.AbsolutePower, ref unit);
                AddResultElement(testVariableResultNode, minAbsolutePowerThreshold, "minAbsolutePowerThreshold", unit.ToString());
            }

            // unit is restored from the formatter before the maximum lookup, because the minimum
            // threshold call may have changed it through ref.
            unit = pmFormatter.PowerUnit;
            var applyMaxAbsolutePowerThreshold = false;

            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (var threshold in pmMeasure.Thresholds.Elements)
                {
                    if (Math.Abs(threshold.Wavelength - opm.Wavelength) < 1e-18)
                    {
                        applyMaxAbsolutePowerThreshold = threshold.MaximumPower.Applicable;
                        break;
                    }
                }
            }

            AddResultElement(testVariableResultNode, applyMaxAbsolutePowerThreshold.ToString(CultureInfo.InvariantCulture),
                "applyMaxAbsolutePowerThreshold");

            if (applyMaxAbsolutePowerThreshold)
            {
                var maxAbsolutePowerThreshold = OpmData.GetMaxPowerThreshold(pmFormatter, pmMeasure.Thresholds,
                                                                    opm.Wavelength, opm.MeasurementMode == PMMeasurementMode.AbsolutePower, ref unit);
                AddResultElement(testVariableResultNode, maxAbsolutePowerThreshold, "maxAbsolutePowerThreshold", unit.ToString());
            }
        
            // Arguments are evaluated left to right: GetFormattedPower sets unit, unit.ToString()
            // is taken next, and only then does GetFormattedPowerForReport overwrite unit, so the
            // unit label always comes from the first call.
            AddResultElement(testVariableResultNode, OpmData.GetFormattedPower(pmFormatter, opm,
                    pmMeasure.DetectorType, out unit), "powerAbsolute", unit.ToString(),
                OpmData.GetFormattedPowerForReport(pmFormatter, opm, pmMeasure.DetectorType, out unit));
            AddResultElement(testVariableResultNode, OpmData.GetPowerStatus(opm), "powerAbsoluteStatus");

            // The reference power is always labelled dBm, whatever unit the absolute power was
            // given above.
            AddResultElement(testVariableResultNode,
                OpmData.GetFormattedReferencePower(pmFormatter, opm, pmMeasure.DetectorType), "reference", Unit.dBm.ToString());
        }

        private void BuildAnalysisResults(XmlNode testVariableResultsNode, IFipData fipMeasure)
        {
            // Only reached in the new multi-measure format, where fipMeasure is the MfData
            // adapter; each pair of elements is written only when its analysis bit is set in the
            // connector's configuration.
            var measure = fipMeasure as MfData;
            var testAnalysisResultNode = GetVariableResultGroupNode(testVariableResultsNode, "analysisResult");

            if (measure.IsInspectionTested())
            {
                AddResultElement(testAnalysisResultNode, measure.GetInspectionPassFail(), "inspectionStatus");
                AddResultElement(testAnalysisResultNode, measure.GetInspection(), "inspectionSummary");
            }

            if (measure.IsPolarityTested())
            {
                AddResultElement(testAnalysisResultNode, measure.GetPolarity(), "polarity");
                AddResultElement(testAnalysisResultNode, measure.GetPassFailPolarity(), "polarityStatus");
            }

            if (measure.IsContinuityTested())
            {
                AddResultElement(testAnalysisResultNode, measure.GetContinuity(), "continuitySummary");
                AddResultElement(testAnalysisResultNode, measure.GetContinuityPassFail(), "continuityStatus");
            }
        }

        private void BuildVariableResultsBlob(XmlNode testResultNode, string filename)
        {
            // The first blob entry is the result file itself, typed from the metadata file name.
            // Image entries follow: in split mode with a split list, the images
            // GetImageFilenameList returns for this file; otherwise every image in measureImages.
            // A null source gives one image entry with an empty name, while an empty list gives
            // none.
            var resultsBlobNode = GetVariableResultsBlobNode(testResultNode);
            AddResultBlobNode(resultsBlobNode, ResultsData.GetCmaxFileType(metadata.FileName), filename);

            // Split mode without a split list falls through to the measureImages branch.
            if (metadata.GenerateSplitMeasures && splitMeasures != null)
            {
                var imagesList = ResultsData.GetImageFilenameList(filename, splitMeasures);

                if (imagesList == null)
                {
                    AddResultBlobNode(resultsBlobNode, "204", string.Empty);
                    return;
                }

                foreach (var imageFilename in imagesList)
                {
                    AddResultBlobNode(resultsBlobNode, "204", imageFilename);
                }
            }
            
            else
            {
                if (measureImages == null)
                {
                    AddResultBlobNode(resultsBlobNode, "204", string.Empty);
                    return;
                }

                foreach (var imageFilename in measureImages)
                {
                    AddResultBlobNode(resultsBlobNode, "204", imageFilename.FileName);
                }
            }
        }

        private XmlNode GetAreaGroupNode(XmlNode parentNode, string nameValue, string idValue, string areaIdValue)
        {
            // The variable-result element is appended to its parent before its attributes are
            // added; name, group-id and areaId tie it to its fiber and zone.
            var node = Document.CreateElement("variable-result");
            parentNode.AppendChild(node);

            var name = Document.CreateAttribute("name");
            name.Value = nameValue;
            node.Attributes.Append(name);

            var id = Document.CreateAttribute("group-id");
            id.Value = idValue;
            node.Attributes.Append(id);

            var areaId = Document.CreateAttribute("areaId");
            areaId.Value = areaIdValue;
            node.Attributes.Append(areaId);

            return node;
        }

        private XmlNode GetAreaCriteriaGroupNode(XmlNode parentNode, string nameValue, string idValue, string areaIdValue, string criteriaIdValue)
        {
            // Adds a criteriaId to the area attributes, so a sub-details group is identified by
            // fiber, zone and 1-based criterion number.
            var node = Document.CreateElement("variable-result");
            parentNode.AppendChild(node);

            var name = Document.CreateAttribute("name");
            name.Value = nameValue;
            node.Attributes.Append(name);

            var id = Document.CreateAttribute("group-id");
            id.Value = idValue;
            node.Attributes.Append(id);

            var areaId = Document.CreateAttribute("areaId");
            areaId.Value = areaIdValue;
            node.Attributes.Append(areaId);

            var criteriaId = Document.CreateAttribute("criteriaId");
            criteriaId.Value = criteriaIdValue;
            node.Attributes.Append(criteriaId);

            return node;
        }

        private XmlNode GetActiveZoneNode(XmlNode parentNode, string nameValue, string idValue, string areaIdValue)
        {
            // Builds the same element shape as GetAreaGroupNode; only the name given by the caller
            // tells active-zone groups apart from area groups.
            var node = Document.CreateElement("variable-result");
            parentNode.AppendChild(node);

            var name = Document.CreateAttribute("name");
            name.Value = nameValue;
            node.Attributes.Append(name);

            var id = Document.CreateAttribute("group-id");
            id.Value = idValue;
            node.Attributes.Append(id);

            var areaId = Document.CreateAttribute("areaId");
            areaId.Value = areaIdValue;
            node.Attributes.Append(areaId);

            return node;
        }

        private void BuildAllOpmInfo(XmlNode testSummaryNode, IFipData fipMeasure)
        {
            // Power-meter test-info nodes are only written in split mode and only when PM measures
            // exist; outside split mode the readings appear only as pmDetails groups inside the
            // CMAX results.
            if (!metadata.GenerateSplitMeasures || fipData.PMMeasures() == null || fipData.PMMeasures().Count == 0)
            {
                return;
            }

            var index = 0;
            // Indexes start again at 0, so the n-th PMMeasure passes the same arguments to
            // GetFilename as the n-th CMAX measure did.
            foreach (var measure in fipData.PMMeasures())
            {
                BuildOpmInfo(testSummaryNode, measure, index, fipMeasure);
                index++;
            }
        }

        /// <summary>
        /// Builds one power-meter test-info node from the shared FIP header data plus the
        /// PMMeasure's own units, date, per-wavelength parameters and readings.
        /// </summary>
        private void BuildOpmInfo(XmlNode testSummaryNode, PMMeasure measure, int measureIndex, IFipData fipMeasure)
        {
            var testInfoNode = GetTestInfoNode(testSummaryNode);

            var filename = ResultsData.GetFilename(measureIndex, metadata.GenerateSplitMeasures, splitMeasures, metadata.FileName);

            BuildTestInfo(testInfoNode, fipMeasure, measure, filename);
            BuildParameters(testInfoNode, measure);
            BuildResults(testInfoNode, measure, filename);
        }

        private void BuildTestInfo(XmlNode testInfoNode, IFipData fipMeasure, PMMeasure pmMeasure, string filename)
        {
            // The power-meter header has no FIP information, identifiers or calibration dates; job
            // and cable fields still come from the FIP adapter.
            var testInformationNode = GetTestInformationNode(testInfoNode);
            BuildTestInfoSystemFields(testInformationNode, fipMeasure, filename, pmMeasure);
            BuildTestInfoJobInformation(testInformationNode, fipMeasure);
            BuildTestInfoCableFiberInformation(testInformationNode, fipMeasure);
            BuildTestInfoTestEquipment(testInformationNode, pmMeasure);
        }

        private void BuildTestInfoSystemFields(XmlNode testInformationNode, IFipData fipMeasure, string filename, PMMeasure pmMeasure)
        {
            // A different test name and major number mark this node as a power-meter test, while
            // the minor number matches the CMAX node.
            AddTestInfoElement(testInformationNode, "test-name", "com.dorlerex.ECOLTSOPM");
            AddTestInfoElement(testInformationNode, "major-number", "2");
            AddTestInfoElement(testInformationNode, "minor-number", "2001");

            // Only one serial number value is written here, from the PMMeasure's unit A, instead
            // of the serial and host serial pair.
            AddTestInfoElement(testInformationNode, "unit-serial-number", TestInfoData.GetSerialNumber(pmMeasure.UnitA));

            AddTestInfoElement(testInformationNode, "customer-name", Common.Summary.TestInfoData.GetCustomerName(fipMeasure.JobInformation()));
            AddTestInfoElement(testInformationNode, "job-id", Common.Summary.TestInfoData.GetJobId(fipMeasure.JobInformation()));
            AddTestInfoElement(testInformationNode, "contractor-name", Common.Summary.TestInfoData.GetCompanyName(fipMeasure.JobInformation()));

            AddTestInfoElement(testInformationNode, "operator-id", "0");
            // Unlike the CMAX header, the comment is written for every data type and the file name
            // has no metadata fallback.
            AddTestInfoElement(testInformationNode, "comment", fipMeasure.Comment());
            AddTestInfoElement(testInformationNode, "file-name", filename);

            // Timestamp and test date come from the power-meter measure's DateTime, not from the
            // FIP measure.
            AddTestInfoElement(testInformationNode, "timestamp",
                Common.Summary.TestInfoData.GetTimeStamp(pmMeasure.DateTime),
                Common.Summary.TestInfoData.GetTestDate(pmMeasure.DateTime, metadata));
        }

        private void BuildTestInfoTestEquipment(XmlNode testInformationNode, PMMeasure pmMeasure)
        {
            // Model names and unit B's serial are single values here, read straight from the
            // PMMeasure units.
            AddTestInfoElement(testInformationNode, "unit-id", TestInfoData.GetModelName(pmMeasure.UnitA));
            AddTestInfoElement(testInformationNode, "unit-id-b", TestInfoData.GetModelName(pmMeasure.UnitB));
            AddTestInfoElement(testInformationNode, "unit-serial-number-b", TestInfoData.GetSerialNumber(pmMeasure.UnitB));
        }

        private void BuildParameters(XmlNode testInfoNode, PMMeasure pmMeasure)
        {
            var testParameterNode = GetTestParametersNode(testInfoNode);

            foreach (var pm in pmMeasure.Measures)
            {
                // One wavelengthGroup parameter group per reading, identified by its formatted
                // wavelength.
                var testParamOpmNode = GetParameterGroupNode(testParameterNode, "wavelengthGroup", Common.Summary.Services.GetFormattedWavelength(pm.Wavelength));
                BuildOpmParameters(testParamOpmNode, pmMeasure, pm);
            }
        }

        private void BuildOpmParameters(XmlNode testParamOpmNode, PMMeasure pmMeasure, PMMeasureData opm)
        {
            // Threshold parameters are always formatted in dBm, whatever the metadata unit is, and
            // that unit stays on pmFormatter afterwards; BuildOpmResultForSplits sets no unit
            // itself and formats with whatever unit the formatter holds at that point.
            pmFormatter.PowerUnit = Unit.dBm;
            var unit = Unit.dBm;

            var applyMinAbsolutePowerThreshold = false;

            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (var threshold in pmMeasure.Thresholds.Elements)
                {
                    // Same first-match lookup as in BuildOpmResult, with the same 1e-18 wavelength
                    // tolerance and the flag left false when nothing matches.
                    if (Math.Abs(threshold.Wavelength - opm.Wavelength) < 1e-18)
                    {
                        applyMinAbsolutePowerThreshold = threshold.MinimumPower.Applicable;
                        break;
                    }
                }
            }

            AddParameterElement(testParamOpmNode, applyMinAbsolutePowerThreshold.ToString(CultureInfo.InvariantCulture),
                "applyMinAbsolutePowerThreshold");

            if (applyMinAbsolutePowerThreshold)
            {
                // The unit label here goes through Convert.UnitToString with the unit's numeric
                // value, while the combined CMAX result path labels thresholds with
                // Unit.ToString().
                AddParameterElement(testParamOpmNode,
                    OpmData.GetMinPowerThreshold(pmFormatter, pmMeasure.Thresholds, opm.Wavelength, opm.MeasurementMode == PMMeasurementMode.AbsolutePower, ref unit),
                    "minAbsolutePowerThreshold", Ralsanex.Kernos.Convert.UnitToString((int)unit, true));
            }

            // Reset to dBm because the ref call above may have changed unit before the maximum
            // threshold is looked up.
            unit = Unit.dBm;

            var applyMaxAbsolutePowerThreshold = false;

            if (pmMeasure.Thresholds != null && pmMeasure.Thresholds.Elements.Count > 0)
            {
                foreach (var threshold in pmMeasure.Thresholds.Elements)
                {
                    if (Math.Abs(threshold.Wavelength - opm.Wavelength) < 1e-18)
                    {
                        applyMaxAbsolutePowerThreshold = threshold.MaximumPower.Applicable;
                        break;
                    }
                }
            }

            AddParameterElement(testParamOpmNode, applyMaxAbsolutePowerThreshold.ToString(CultureInfo.InvariantCulture),
                "applyMaxAbsolutePowerThreshold");

            if (applyMaxAbsolutePowerThreshold)
            {
                AddParameterElement(testParamOpmNode,
                    OpmData.GetMaxPowerThreshold(pmFormatter, pmMeasure.Thresholds, opm.Wavelength, opm.MeasurementMode == PMMeasurementMode.AbsolutePower, ref unit),
                    "maxAbsolutePowerThreshold", Ralsanex.Kernos.Convert.UnitToString((int)unit, true));
            }
        }

        private void BuildResults(XmlNode testInfoNode, PMMeasure pmMeasure, string filename)
        {
            // Power-meter results are an empty fixed-results node, the per-wavelength readings and
            // a blob naming only the result file.
            var testResultNode = GetTestResultNode(testInfoNode);
            BuildFixedResults(testResultNode);
            BuildVariableResults(testResultNode, pmMeasure);
            BuildVariableResultsBlobForSplits(testResultNode, filename);
        }

        private void BuildFixedResults(XmlNode testResultNode)
        {
            // Only asks for the fixed-results node; no result elements are ever added to it for
            // power-meter nodes.
            GetFixedResultsNode(testResultNode);
        }

        private void BuildVariableResults(XmlNode testResultNode, PMMeasure pmMeasure)
        {
            var testVariableResultsNode = GetVariableResultsNode(testResultNode);
            BuilOpmResultsForSplits(testVariableResultsNode, pmMeasure);
        }

        private void BuilOpmResultsForSplits(XmlNode testVariableResultsNode, PMMeasure pmMeasure)
        {
            // Groups are identified by wavelength alone, with no counter, since each split node
            // holds the readings of a single PMMeasure.
            foreach (var opmData in pmMeasure.Measures)
            {
                var formattedWavelength = Common.Summary.Services.GetFormattedWavelength(opmData.Wavelength);
                var testOpmVariableResultNode = GetVariableResultGroupNode(testVariableResultsNode, "pmDetails", formattedWavelength);
                BuildOpmResultForSplits(testOpmVariableResultNode, pmMeasure, opmData);
            }
        }

        private void BuildOpmResultForSplits(XmlNode testVariableResultNode, PMMeasure pmMeasure, PMMeasureData opm)
        {
            Unit unit;

            // The report-form power is requested without an out unit here, so the unit label comes
            // from GetFormattedPower alone.
            AddResultElement(testVariableResultNode, OpmData.GetFormattedPower(pmFormatter, opm,
                    pmMeasure.DetectorType, out unit), "powerAbsolute", Ralsanex.Kernos.Convert.UnitToString((int)unit, true),
                OpmData.GetFormattedPowerForReport(pmFormatter, opm, pmMeasure.DetectorType));
            AddResultElement(testVariableResultNode, OpmData.GetPowerStatus(opm), "powerAbsoluteStatus");
            AddResultElement(testVariableResultNode,
                OpmData.GetFormattedReferencePower(pmFormatter, opm, pmMeasure.DetectorType), "reference", Unit.dBm.ToString());
        }

        private void BuildVariableResultsBlobForSplits(XmlNode testResultNode, string filename)
        {
            var resultsBlobNode = GetVariableResultsBlobNode(testResultNode);
            // Split power-meter nodes list only the result file, with no image entries after it.
            AddResultBlobNode(resultsBlobNode, ResultsData.GetCmaxFileType(metadata.FileName), filename);
        }

        /// <summary>
        /// Adapter for single-measure data: every per-measure field is read from the first entry of
        /// Measures, which the constructor casts to CmaxV2Measure, so that entry must be one.
        /// </summary>
        public class SfData : IFipData
        {
            private CmaxV2Measure measure;
            private OpticalData data;

            public SfData(OpticalData opticalData)
            {
                data = opticalData;
                measure = (CmaxV2Measure)((Collection<Measure>)opticalData.Measures)[0];
            }

            public JobInformation JobInformation()
            {
                return measure.JobInformation;
            }

            /// <summary>
            /// Returns every CmaxV2Measure in the data in order, skipping entries of other types;
            /// measures [CmaxV2, other, CmaxV2] give a two-item list.
            /// </summary>
            public List<CmaxV2Measure> GetAllCmaxV2()
            {
                var measures = new List<CmaxV2Measure>();
                if (measure != null)
                {
                    for (var index = 0; index < data.Measures.Count; index++)
                    {
                        CmaxV2Measure cmaxV2Measure = null;

                        if (data.Measures.Count > 0)
                        {
                            cmaxV2Measure = data.Measures[index] as CmaxV2Measure;
                        }

                        if (cmaxV2Measure != null)
                        {
                            measures.Add(cmaxV2Measure);
                        }
                    }
                }

                return measures;
            }

            public string Comment()
            {
                return measure.Comment;
            }

            public string OperatorA()
            {
                return measure.OperatorA;
            }

            public string OperatorB()
            {
                return measure.OperatorB;
            }

            public CableInformation CableInformation()
            {
                return measure.CableInformation;
            }

            public FiberInformation FiberInformation()
            {
                return measure.FiberInformation;
            }

            public CustomIDCollection CustomIDList()
            {
                return measure.CustomIDList;
            }

            public string ConnectorId()
            {
                return measure.ConnectorId;
            }

            public string Frame()
            {
                // The frame is combined with the optical data through GetFrame using a "{0}|{1}"
                // pattern, the same pattern MfDataLegacy uses.
                return TestInfoData.GetFrame(measure.Frame, data, "{0}|{1}");
            }

            public int GetCustomIdIndex()
            {
                // -1 tells the multi-fiber identifier writer that no custom id is replaced by a
                // fiber range.
                return -1;
            }

            public CustomIDConfigurationCollection CustomIDConfigurationList()
            {
                return measure.CustomIDConfigurationList;
            }

            public DateTime AnalysisDate()
            {
                return measure.AnalysisDate;
            }

            public string AnalysisSoftwareVersion()
            {
                return measure.AnalysisSoftwareVersion;
            }

            public bool HasValidResult()
            {
                // A result counts only when the setup and its result both exist and the analysis
                // reported NoError.
                return measure.AnalysisSetup != null && measure.AnalysisSetup.Result != null &&
                        measure.AnalysisSetup.Result.AnalysisError == AnalysisError.NoError;
            }

            public UnitInformation UnitA()
            {
                return measure.UnitA;
            }

            public UnitInformation UnitB()
            {
                return measure.UnitB;
            }

            public DateTime DateTime()
            {
                return measure.DateTime;
            }

            public PMMeasure PMMeasure()
            {
                // Returns the first entry of the power-meter collection; the builders in this
                // class use PMMeasures() and not this method.
                return data.PMMeasures[0];
            }

            public PMMeasureCollection PMMeasures()
            {
                return data.PMMeasures;
            }

            public string GetGlobalPassFail()
            {
                return Ralsanex.Fip.Reporting.ResultsData.GetGlobalPassFail(measure, data);
            }

            public string GetColumnName()
            {
                return Ralsanex.Fip.Reporting.ResultsData.GetColumnName(measure, data);
            }

            public int GetMultiMeasuresCount()
            {
                return Ralsanex.Fip.Reporting.ResultsData.GetMultiMeasuresCount(data);
            }

            public AnalysisSetup AnalysisSetup()
            {
                return measure.AnalysisSetup;
            }

            public FocusLikeliness FocusLikeliness()
            {
                return measure.FocusLikeliness;
            }

            public AnalysisSetupBase AnalysisSetupBase()
            {
                return measure.AnalysisSetupBase;
            }

            public OpticalData OpticalData()
            {
                return data;
            }

            public string GetMultiMeasuresLayout()
            {
                // Single measures have no connector layout, so the string is empty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Adapter for CmaxV2MultiMeasures: the set answers connector-level questions such as
        /// layout, fiber count and custom id index, while every per-measure field is read from one
        /// representative measure chosen in the constructor.
        /// </summary>
        public class MfDataLegacy : IFipData
        {
            private CmaxV2MultiMeasures measure;
            private CmaxV2Measure firstMeasure;
            private OpticalData data;

            public MfDataLegacy(OpticalData opticalData)
            {
                data = opticalData;
                measure = (CmaxV2MultiMeasures)opticalData;
                // The representative is the first measure with an error-free result; if none has
                // one, the first CmaxV2 measure is used, so the set must hold at least one
                // CmaxV2Measure.
                var cmaxV2Measures = GetAllCmaxV2();
                foreach (var cmaxV2 in cmaxV2Measures)
                {
                    if (cmaxV2.HasValidResult())
                    {
                        firstMeasure = cmaxV2;
                        break;
                    }
                }

                if (firstMeasure == null)
                {
                    firstMeasure = cmaxV2Measures[0];
                }
            }

            public JobInformation JobInformation()
            {
                return firstMeasure.JobInformation;
            }

            public List<CmaxV2Measure> GetAllCmaxV2()
            {
                var measures = new List<CmaxV2Measure>();
                if (measure != null)
                {
                    for (var index = 0; index < measure.Measures.Count; index++)
                    {
                        CmaxV2Measure cmaxV2measure = null;

                        if (measure.Measures.Count > 0)
                        {
                            cmaxV2measure = measure.Measures[index] as CmaxV2Measure;
                        }

                        if (cmaxV2measure != null)
                        {
                            measures.Add(cmaxV2measure);
                        }
                    }
                }

                return measures;
            }

            public string Comment()
            {
                return firstMeasure.Comment;
            }

            public string OperatorA()
            {
                return firstMeasure.OperatorA;
            }

            public string OperatorB()
            {
                return firstMeasure.OperatorB;
            }

            public CableInformation CableInformation()
            {
                return firstMeasure.CableInformation;
            }

            public FiberInformation FiberInformation()
            {
                return firstMeasure.FiberInformation;
            }

            public CustomIDCollection CustomIDList()
            {
                return firstMeasure.CustomIDList;
            }

            public string ConnectorId()
            {
                return firstMeasure.ConnectorId;
            }

            public string Frame()
            {
                return TestInfoData.GetFrame(firstMeasure.Frame, data, "{0}|{1}");
            }

            public int GetCustomIdIndex()
            {
                // Gives BuildIdentifiersForMultiFiber the position of the custom id that receives
                // the first and last fiber identifiers.
                return TestInfoData.GetCustomIdIndex(firstMeasure, measure);
            }

            public CustomIDConfigurationCollection CustomIDConfigurationList()
            {
                return firstMeasure.CustomIDConfigurationList;
            }

            public DateTime AnalysisDate()
            {
                return firstMeasure.AnalysisDate;
            }

            public string AnalysisSoftwareVersion()
            {
                return firstMeasure.AnalysisSoftwareVersion;
            }

            public bool HasValidResult()
            {
                return firstMeasure.AnalysisSetup != null && firstMeasure.AnalysisSetup.Result != null &&
                        firstMeasure.AnalysisSetup.Result.AnalysisError == AnalysisError.NoError;
            }

            public UnitInformation UnitA()
            {
                return firstMeasure.UnitA;
            }

            public UnitInformation UnitB()
            {
                return firstMeasure.UnitB;
            }

            public DateTime DateTime()
            {
                return firstMeasure.DateTime;
            }

            public PMMeasure PMMeasure()
            {
                return data.PMMeasures[0];
            }

            public string GetGlobalPassFail()
            {
                return Ralsanex.Fip.Reporting.ResultsData.GetGlobalPassFail(firstMeasure, data);
            }

            public string GetColumnName()
            {
                return Ralsanex.Fip.Reporting.ResultsData.GetColumnName(firstMeasure, data);
            }

            public int GetMultiMeasuresCount()
            {
                // With connector data the count is lines times fibers per line minus excluded
                // positions, e.g. 2 lines of 12 with 4 excluded gives 20; without a connector the
                // shared ResultsData count is used.
                if (measure.Connector != null)
                {
                    var excludedIndexes = measure.Connector.ExcludedIndexes;

                    return (int)(measure.Connector.NbLines * measure.Connector.NbFibersPerLine) - excludedIndexes.Count;
                }
                
                return Ralsanex.Fip.Reporting.ResultsData.GetMultiMeasuresCount(data);
            }

            public PMMeasureCollection PMMeasures()
            {
                return data.PMMeasures;
            }

            public AnalysisSetup AnalysisSetup()
            {
                return firstMeasure.AnalysisSetup;
            }

            public FocusLikeliness FocusLikeliness()
            {
                return firstMeasure.FocusLikeliness;
            }

            public AnalysisSetupBase AnalysisSetupBase()
            {
                return firstMeasure.AnalysisSetupBase;
            }

            public OpticalData OpticalData()
            {
                return data;
            }

            public string GetMultiMeasuresLayout()
            {
                // Maps the connector's arrangement formula to a display layout, e.g.
                // "Mf1x12_4y4n4y" becomes "1x12 [ 4 | 4 | 4 ]"; formulas not in the table give an
                // empty string. MfData holds the same table.
                switch (measure.Connector.ArrangementFormula)
                {
                    case "Mf1x8_8y":
                        return "1x8 [ 8 ]";
                    case "Mf1x12_1n10y1n":
                        return "1x12 [ 1 | 10 | 1 ]";
                    case "Mf1x12_2n8y2n":
                        return "1x12 [ 2 | 8 | 2 ]";
                    case "Mf1x12_4y4n4y":
                        return "1x12 [ 4 | 4 | 4 ]";
                    case "Mf1x12_12y":
                        return "1x12 [ 12 ]";
                    case "Mf1x16_16y":
                        return "1x16 [ 16 ]";
                    case "Mf2x12_2n20y2n":
                        return "2x12 [ 2 | 20 | 2 ]";
                    case "Mf2x12_8y8n8y":
                        return "2x12 [ 8 | 8 | 8 ]";
                    case "Mf2x12_24y":
                        return "2x12 [ 24 ]";
                    case "Mf2x16_32y":
                        return "2x16 [ 32 ]";
                    case "Mf4x12_48y":
                        return "4x12 [ 48 ]";
                    case "2[-2+8-2]":
                        return "2x12 [4 | 16 | 4 ]";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Adapter for the three-image multi-fiber format: the first Measure is cast to
        /// CmaxV2MultiMeasures3Images and connector-level data comes from its MFConnectorInfo. It
        /// also offers the inspection, polarity and continuity helpers that builders reach by
        /// casting to MfData.
        /// </summary>
        public class MfData : IFipData
        {
            private CmaxV2MultiMeasures3Images measure;
            private OpticalData data;

            public MfData(OpticalData opticalData)
            {
                data = opticalData;
                measure = (CmaxV2MultiMeasures3Images)((Collection<Measure>)opticalData.Measures)[0];
            }

            public JobInformation JobInformation()
            {
                return measure.JobInformation;
            }

            public List<CmaxV2Measure> GetAllCmaxV2()
            {
                // Always empty, so the split-mode CMAX loop writes no test-info node for this
                // format.
                return new List<CmaxV2Measure>();
            }

            public bool IsInspectionTested()
            {
                // Each Is*Tested method tests one bit of the connector's analysis configuration;
                // several bits can be set together, so any mix of the three analyses can be
                // reported.
                return (measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.InspectionAnalysis) !=
                        AnalysisConfiguration.None;
            }

            public bool IsPolarityTested()
            {
                return (measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.PolarityAnalysis) !=
                        AnalysisConfiguration.None;
            }

            public string GetPolarity()
            {
                return measure.MFConnectorInfo.Polarity.AsResultString(measure.MFConnectorInfo.PolarityExpected);
            }

            public string GetPassFailPolarity()
            {
                // No status when no polarity was expected; otherwise a pass exactly when the
                // measured polarity equals the expected one.
                if (measure.MFConnectorInfo.PolarityExpected != Polarity.Unknown)
                {
                    return measure.MFConnectorInfo.PolarityExpected == measure.MFConnectorInfo.Polarity
                        ? Common.Summary.Services.GetStatus(true)
                        : Common.Summary.Services.GetStatus(false);
                    
                }
                return string.Empty;
            }

            public bool IsContinuityTested()
            {
                return (measure.MFConnectorInfo.AnalysisConfiguration & AnalysisConfiguration.ContinuityAnalysis) !=
                        AnalysisConfiguration.None;
            }

            public string GetContinuity()
            {
                return measure.FiberResults.GetContinuityResultAsString();
            }

            public string GetContinuityPassFail()
            {
                // Continuity fails if any fiber is NoContinuity. Other continuity values,
                // including an empty result list, count as a pass.
                foreach (var fiberResult in measure.FiberResults)
                {
                    if (fiberResult.Continuity == Continuity.NoContinuity)
                    {
                        return Common.Summary.Services.GetStatus(false);
                    }
                }
                return Common.Summary.Services.GetStatus(true);
            }

            public string GetInspectionPassFail()
            {
                // No status without an analysis setup. Otherwise fails on the first fiber whose
                // analysis finished without error, has at least one zone and did not pass; fibers
                // with absent or failed analysis are ignored, so a set where every fiber errored
                // reports a pass.
                if (measure.AnalysisSetup == null)
                {
                    return string.Empty;
                }

                foreach (var fiberResult in measure.FiberResults)
                {
                    if (fiberResult.MFAnalysisResults != null && fiberResult.MFAnalysisResults.AnalysisError == AnalysisError.NoError
                        && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults != null
                        && fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0
                        && !fiberResult.MFAnalysisResults.Pass)
                    {
                        return Common.Summary.Services.GetStatus(false);
                    }
                }
                return Common.Summary.Services.GetStatus(true);
            }

            public string GetInspection()
            {
                return measure.FiberResults.GetInspectionResultAsString();
            }

            public string Comment()
            {
                return measure.Comment;
            }

            public string OperatorA()
            {
                return measure.OperatorA;
            }

            public string OperatorB()
            {
                return measure.OperatorB;
            }

            public CableInformation CableInformation()
            {
                return measure.CableInformation;
            }

            public FiberInformation FiberInformation()
            {
                return measure.FiberInformation;
            }

            public CustomIDCollection CustomIDList()
            {
                return measure.CustomIDList;
            }

            public string ConnectorId()
            {
                return measure.MFConnectorInfo.ConnectorId;
            }

            public string Frame()
            {
                return measure.MFConnectorInfo.Frame;
            }
            
            public int GetCustomIdIndex()
            {
                return -1;
            }
            
            public CustomIDConfigurationCollection CustomIDConfigurationList()
            {
                return measure.CustomIDConfigurationList;
            }

            public DateTime AnalysisDate()
            {
                return measure.MFConnectorInfo.AnalysisDate;
            }

            public string AnalysisSoftwareVersion()
            {
                return measure.MFConnectorInfo.AnalysisSoftwareVersion;
            }

            public bool HasValidResult()
            {
                // Only checks that an analysis setup exists; per-fiber errors are checked where
                // fiber results are written.
                return measure.AnalysisSetup != null;
            }

            public UnitInformation UnitA()
            {
                return measure.UnitA;
            }

            public UnitInformation UnitB()
            {
                return measure.UnitB;
            }

            public DateTime DateTime()
            {
                return measure.DateTime;
            }

            public PMMeasure PMMeasure()
            {
                return data.PMMeasures[0];
            }

            public PMMeasureCollection PMMeasures()
            {
                return data.PMMeasures;
            }

            public string GetGlobalPassFail()
            {
                // Turns the nullable global result into "True" or "False", and into "Unknown" when
                // it is null.
                var globalPassFail = data.GetGlobalPassFail(measure);

                if (globalPassFail != null)
                {
                    return globalPassFail.Value ? "True" : "False";
                }

                return "Unknown";
            }

            public string GetColumnName()
            {
                return Ralsanex.Fip.Reporting.ResultsData.GetColumnName(measure);
            }

            public int GetMultiMeasuresCount()
            {
                // Same arithmetic as MfDataLegacy, but always from MFConnectorInfo: 1 line of 12
                // with 2 excluded gives 10.
                var excludedIndexes = measure.MFConnectorInfo.ExcludedIndexes;

                return (int)(measure.MFConnectorInfo.NbLines * measure.MFConnectorInfo.NbFibersPerLine) - excludedIndexes.Count;
            }

            public string GetMultiMeasuresLayout()
            {
                switch (measure.MFConnectorInfo.ArrangementFormula)
                {
                    case "Mf1x8_8y":
                        return "1x8 [ 8 ]";
                    case "Mf1x12_1n10y1n":
                        return "1x12 [ 1 | 10 | 1 ]";
                    case "Mf1x12_2n8y2n":
                        return "1x12 [ 2 | 8 | 2 ]";
                    case "Mf1x12_4y4n4y":
                        return "1x12 [ 4 | 4 | 4 ]";
                    case "Mf1x12_12y":
                        return "1x12 [ 12 ]";
                    case "Mf1x16_16y":
                        return "1x16 [ 16 ]";
                    case "Mf2x12_2n20y2n":
                        return "2x12 [ 2 | 20 | 2 ]";
                    case "Mf2x12_8y8n8y":
                        return "2x12 [ 8 | 8 | 8 ]";
                    case "Mf2x12_24y":
                        return "2x12 [ 24 ]";
                    case "Mf2x16_32y":
                        return "2x16 [ 32 ]";
                    case "Mf4x12_48y":
                        return "4x12 [ 48 ]";
                    case "2[-2+8-2]":
                        return "2x12 [4 | 16 | 4 ]";
                    default:
                        return string.Empty;
                }
            }

            public AnalysisSetup AnalysisSetup()
            {
                return measure.AnalysisSetup;
            }

            public FocusLikeliness FocusLikeliness()
            {
                // Focus is taken from the first image only, and BuildMultiFiberResults gives the
                // same value to every fiber.
                return measure.MFImages[0].FocusLikeliness;
            }

            public AnalysisSetupBase AnalysisSetupBase()
            {
                return measure.AnalysisSetupBase;
            }

            public OpticalData OpticalData()
            {
                return data;
            }
        }

        /// <summary>
        /// Common view over the three data layouts, so builders can read header fields, results and
        /// power-meter data without branching on type; they still cast to MfData where
        /// format-specific analysis is needed.
        /// </summary>
        private interface IFipData
        {
            JobInformation JobInformation();
            List<CmaxV2Measure> GetAllCmaxV2();
            string Comment();
            string OperatorA();
            string OperatorB();
            CableInformation CableInformation();
            FiberInformation FiberInformation();
            CustomIDCollection CustomIDList();
            string ConnectorId();
            string Frame();
            int GetCustomIdIndex();
            CustomIDConfigurationCollection CustomIDConfigurationList();
            DateTime AnalysisDate();
            string AnalysisSoftwareVersion();
            bool HasValidResult();
            UnitInformation UnitA();
            UnitInformation UnitB();
            DateTime DateTime();
            PMMeasure PMMeasure();
            PMMeasureCollection PMMeasures();
            string GetGlobalPassFail();
            string GetColumnName();
            int GetMultiMeasuresCount();
            string GetMultiMeasuresLayout();
            AnalysisSetup AnalysisSetup();
            FocusLikeliness FocusLikeliness();
            AnalysisSetupBase AnalysisSetupBase();
            OpticalData OpticalData();
        }
    }
}
