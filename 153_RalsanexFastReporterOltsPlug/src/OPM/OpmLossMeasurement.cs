/*
 * Turns a loss measurement read from a test file into display data, and rebuilds that data when
 * the user edits a field. The constructor sets the type, unit and direction, then builds
 * everything once. BuildMeasurementData clears MeasurementData, fills the cable identifier and
 * runs the base build. It then fills the window fields and status, the result table, the summary
 * group and the thresholds, in that order. UpdateMeasurements writes an edited value into the
 * underlying OpmResult. For most keys it then reapplies thresholds and polarity, rebuilds all data
 * and refreshes the file window status and global verdict.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common.Properties;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.Olts.CommonClasses;

namespace Ralsanex.FastReporter.OltsPlug.OPM
{
    internal sealed class OpmLossMeasurement : OpmBaseLossMeasurement
    {
        /// <summary>
        /// The build runs inside the constructor, so the object is complete once created. The
        /// duplex flag is set only after that first build.
        /// </summary>
        public OpmLossMeasurement(ITestFile testFile) :
            base(testFile, ServiceRepository.ApplicationSetting, ServiceRepository.MatchingService)
        {
            MeasurementType = Resources.Loss_MF;
            MeasurementReferenceUnit = OltsMeasurementunit.dBm;
            Direction = testFile.Direction;
            BuildFilterString();
            BuildMeasurementData();
            OpmFileProcessing.SetIsDuplexMeasurement(this);
        }

        public override void BuildMeasurementData()
        {
            // The cast uses "as", so this is null when the reader object is not an
            // OpticalMeasurement.
            var opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;
            // Clearing first lets this method run repeatedly, from edits and refreshes, without
            // the summary group being appended twice.
            MeasurementData.Clear();
            CustomIdentifier.FillFirstCustomIdentifier(opticalMeasurement, Resources.CABLE_ID);
            base.BuildMeasurementData();
            MeasurementWindowInfo.PlugSpecificFields = BuildMeasurementWindowLossFields();
            // Only the Value is copied, so the existing Status object stays in place.
            MeasurementWindowInfo.Status.Value = BuildMeasurementWindowStatus().Value;
            BuildResultInformation();
            BuildSummaryInformation();
            BuildThreshold();
        }

        protected override void BuildResultInformation()
        {
            // The result list is rebuilt on each call and holds exactly one table, the directional
            // one.
            MeasurementResultData.Clear();
            MeasurementResultData.Add(OpmLossResultInformation.BuildOltsDirectionalTable(this));
        }

        protected override void BuildThreshold()
        {
            // The threshold collection is replaced as a whole on every build.
            MeasurementThresholds = OpmLossThresholdInformation.BuildThresholdInformation(this);
        }

        protected override void BuildSummaryInformation()
        {
            var summaryGroup = new Groups(Resources.Summary, OpmMfLossSummaryInformation.FillOpmMfSummaryInformation(MeasurementReaderObject as OpticalMeasurement));
            MeasurementData.Add(summaryGroup);
        }

        public override void UpdateMeasurements(Field field)
        {
            var opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;
            string editedFieldKeyName = field.Name;

            // Keys must match exactly, including case; any other name falls through to the base
            // class.
            switch (editedFieldKeyName)
            {
                case "Threshold":
                    BuildAndRefreshOtherWindows(opticalMeasurement);
                    break;

                case "Polarity":
                    var polarity = field;
                    // With no measurement, the edit is dropped with no rebuild and no modified
                    // flag.
                    if (opticalMeasurement == null)
                        return;
                    ((OpmResult)opticalMeasurement.Measurement).OpmResultData.Connectors.ExpectedConnectors.PolarityType = OpmFileProcessing.ConvertStringToPolarity(polarity);
                    BuildAndRefreshOtherWindows(opticalMeasurement);
                    break;

                case "Rowlayout":
                    // The cast gives null when the measurement is missing, but throws if
                    // Measurement is not an OpmResult.
                    var result = (OpmResult)opticalMeasurement?.Measurement;
                    if (result?.OpmResultData.Connectors == null)
                        return;
                    // Only the first row layout of the first expected connector is replaced, with
                    // the field value as text.
                    result.OpmResultData.Connectors.ExpectedConnectors.Connectors[0].RowLayouts[0] = field.Value.ToString();
                    BuildAndRefreshOtherWindows(opticalMeasurement);
                    break;

                case "DISTANCEUNIT":
                    // A unit change only rebuilds display data: no thresholds are reapplied and
                    // the file is not marked modified.
                    BuildMeasurementData();
                    break;

                case "NumberOfSplice":
                    if (opticalMeasurement != null)
                    {
                        var opmResult = (OpmResult)opticalMeasurement.Measurement;
                        if (opmResult?.OpmResultData?.LinkDefinition != null)
                        {
                            // Convert.ToInt32 accepts integer text such as "3" and throws
                            // FormatException for text like "2.5".
                            opmResult.OpmResultData.LinkDefinition.SpliceCount = Convert.ToInt32(field.Value.ToString());
                        }
                        else
                        {
                            // A new link definition gets only SpliceCount; ConnectorCount keeps
                            // its default.
                            opmResult.OpmResultData.LinkDefinition = new OltsLinkDefinition() { SpliceCount = Convert.ToInt32(field.Value.ToString()) };
                        }
                        BuildAndRefreshOtherWindows(opticalMeasurement);
                    }
                    // The file is marked modified even when there was no measurement to change.
                    TestFile.IsModified = true;
                    break;

                case "NumberOfConnections":
                    if (opticalMeasurement != null)
                    {
                        var opmResult = ((OpmResult)opticalMeasurement.Measurement);
                        if (opmResult?.OpmResultData?.LinkDefinition != null)
                        {
                            opmResult.OpmResultData.LinkDefinition.ConnectorCount = Convert.ToInt32(field.Value.ToString());
                        }
                        else
                        {
                            // A new link definition gets only ConnectorCount; SpliceCount keeps
                            // its default.
                            opmResult.OpmResultData.LinkDefinition = new OltsLinkDefinition() { ConnectorCount = Convert.ToInt32(field.Value.ToString()) };
                        }
                        BuildAndRefreshOtherWindows(opticalMeasurement);
                    }
                    // As with splices, the modified flag is set even without a measurement.
                    TestFile.IsModified = true;
                    break;

                case "FiberType":
                    FiberTypeModification(field, opticalMeasurement);
                    break;

                default:
                    base.UpdateMeasurements(field);
                    break;
            }
        }

        private void FiberTypeModification(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement != null)
            {
                var result = ((OpmResult)opticalMeasurement.Measurement);
                string fiberName = field.Value.ToString();
                // With no actual connectors, only the actual connectors are set, so the expected
                // connectors, polarity and row layouts are kept. This branch parses
                // the name with Enum.Parse, which throws when the text is not a FiberType member
                // name. The other branch uses GetFiberTypeAsEnum instead.
                if (result.OpmResultData.Connectors?.ActualConnectors == null)
                {
                    if (result.OpmResultData.Connectors == null)
                        result.OpmResultData.Connectors = new Connectors();
                    result.OpmResultData.Connectors.ActualConnectors = new CableAssembly()
                    {
                        Connectors = new Connector[]
                        {
                            new Connector()
                            {
                                FiberType = (FiberType)Enum.Parse(typeof(FiberType), fiberName)
                            }
                        }
                    };
                }
                else if (result?.OpmResultData?.Connectors?.ActualConnectors?.Connectors != null)
                {
                    result.OpmResultData.Connectors.ActualConnectors.Connectors[0].FiberType = OpmFileProcessing.GetFiberTypeAsEnum(fiberName);
                }

                //Modify Cabling and Network Application Thresholds
                if (result.OpmResultData?.ThresholdSet != null)
                {
                    if (result.OpmResultData?.ThresholdSet?.CablingThresholds != null || result.OpmResultData?.ThresholdSet?.NetworkAppThresholds != null)
                    {
                        // The key joins the measurement id text and the file name, for example
                        // "M1" and "a.json" give "M1a.json".
                        string key = MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName;
                        // Emptied so the update call fills the collection afresh.
                        MeasurementThresholds.Clear();
                        OpmLossThresholdInformation.UpdateCablingAndNetworkThresholds(result.OpmResultData.ThresholdSet.Name, opticalMeasurement, key, MeasurementThresholds);
                    }
                }
                // This rebuild calls BuildThreshold, which replaces MeasurementThresholds again
                // after the update above.
                BuildAndRefreshOtherWindows(opticalMeasurement);

            }
            // The file is marked modified even when no measurement was present.
            TestFile.IsModified = true;
        }

        /// <summary>
        /// Thresholds and the polarity check are applied to the result data before the rebuild, so
        /// the rebuilt tables reflect them. The file window status and the global verdict are then
        /// taken from the same TestFile.Status.
        /// </summary>
        private void BuildAndRefreshOtherWindows(OpticalMeasurement opticalMeasurement)
        {
            OpmFileProcessing.ApplyThresholds((opticalMeasurement?.Measurement as OpmResult)?.OpmResultData, ServiceRepository.ApplicationSetting);
            OpmLossThresholdInformation.ApplyPolarityThreshold((opticalMeasurement?.Measurement as OpmResult)?.OpmResultData);
            BuildMeasurementData();
            (TestFile as OpmTestFile)?.SetFileWindowStatus();
            TestFile.FileWindowInfo.Status.Value = OpmFileProcessing.GetStatus(TestFile.Status);
            // The verdict is derived from the file status, so the measurement and its file window
            // agree.
            opticalMeasurement.GlobalVerdict = OpmFileProcessing.GetGlobalVerdict(TestFile.Status);
        }
    }
}
