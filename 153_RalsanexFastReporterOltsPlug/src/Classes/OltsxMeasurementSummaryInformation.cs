/*
 * Builds the summary for one loss-test measurement as four field groups: results, test parameters,
 * test settings and link definition. The constructor calls the four builders in that order and
 * stores the groups, and GetSummaryGroups hands them out. The results group comes from
 * revalidating the duplex measure through the shared formatter and validator. It picks one fiber's
 * results by duplex direction and adds link length, acquisition status, analysis version and
 * per-wavelength loss fields. The other groups read the test configuration of the legacy reader
 * object, and when that object is not a legacy measurement they carry fewer fields or none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Extensions;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Thresholds;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.Probe.Remote;
using Ralsanex.FastReporter.Probe.Remote.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using Ralsanex.Oltsx.UI.UserControls;
using OltsMeasurement = Ralsanex.Oltsx.OltsMeasurement;
using PassFail = Ralsanex.Oltsx.PassFail;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Convert = System.Convert;


namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    /// <summary>
    /// Holds the finished groups for one measurement, so each new measurement needs a new instance.
    /// </summary>
    class OltsxMeasurementSummaryInformation

    {
        /// <summary>
        /// Filled once by the constructor and returned as the same instance, so callers that change
        /// it change this summary.
        /// </summary>
        private readonly GroupCollection summaryGroupCollection = new GroupCollection();
        /// <summary>
        /// Working list for the results group, recreated by BuildResultInfo and appended to by
        /// AddLossField; AddLossField needs BuildResultInfo to have set it first.
        /// </summary>
        private FieldCollection resultTableContentList;

        public OltsxMeasurementSummaryInformation(Measure measure, Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            // Group order here is the order callers receive: Results, TestParameters,
            // TestSettings, LinkDefintion.
            summaryGroupCollection.Add(BuildResultInfo(measure, measurement));
            summaryGroupCollection.Add(BuildTestParameterInfo(measurement));
            summaryGroupCollection.Add(BuildTestSettingsInfo(measurement));
            summaryGroupCollection.Add(BuildLinkDefinitionInfo(measurement));
        }

        internal Group BuildResultInfo(Measure measure, Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            // Reset on every call so the loss fields from an earlier call do not carry over.
            resultTableContentList = new FieldCollection();
            OltsxMeasurement oltsxMeasurement = measurement as OltsxMeasurement;
            OltsMeasurement legacyOltsMeasurement = measurement.MeasurementReaderObject as OltsMeasurement;
            // Without the newer measurement type there is no duplex measure to validate, so the
            // results group stays empty.
            if (oltsxMeasurement == null)
            {
                return new Group("Results", resultTableContentList);
            }

            Measure measureDoup = oltsxMeasurement.DuplexMeasurement;

            // Formatter and validator are shared current instances, and the settings written here
            // stay in effect for later users of them.
            var formatter = OltsFormatter.CurrentFormatter;
            formatter.AutoFormatDistance = true;
            formatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            var validator = OltsValidator.CurrentValidator;
            validator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
            // Validation is rerun here rather than read from stored verdicts, so length and loss
            // verdicts follow the current distance unit and the average/worst loss setting.
            MeasureResults measureResults = validator.ValidateMeasure(measureDoup, true, Ralsanex.Oltsx.UnitRole.Main);

            MeterInfo mi = measureResults.LengthInfo;

            string value = formatter.FormatDistance(mi.Value, withUnit: false);
            // Remote-to-main duplex tests read the second fiber's results and every other
            // direction reads the first; all loss fields below use this choice.
            FiberResults results1 = oltsxMeasurement.DuplexMeasurementDirection == DuplexDirection.RemoteToMain ?
                measureResults.Fiber2Results : measureResults.Fiber1Results;

            ContractLayer.Field linkLength = new
                ContractLayer.Field("LinkLength", Resource.LinkLength,
                value, ServiceRepository.ApplicationSetting.DistanceUnit.ToString())
            {
                IsReadOnly = true
            };
            linkLength.SetVerdict(OltsFileProcessing.GetPassFailStatus(mi.PassFail));
            resultTableContentList.Add(linkLength);

            // Completion status exists only on the legacy reader object, so the field is left out
            // when that object is missing.
            if (legacyOltsMeasurement != null)
            {
                ContractLayer.Field acquisitionStatus = new ContractLayer.Field("AcquisitionStatus", Resource.AcquisitionStatus,
                legacyOltsMeasurement.CompletionStatus.ToString()) { IsReadOnly = true };
                resultTableContentList.Add(acquisitionStatus);
            }

            // Stays "-" when the custom ID list is null or empty.
            string analysisVersion = "-";
            // AnalysisVersion
            if (measure.CustomIDConfigurationList != null && measure.CustomIDConfigurationList.Count > 0)
            {
                // Matches the ID case-insensitively by lowercasing both sides, so
                // "AnalysisVersion" and "analysisversion" both match.
                var customID = measure.CustomIDConfigurationList.FirstOrDefault(id =>
               {
                   OltsCustomIDConfiguration oltsCustomID = id as OltsCustomIDConfiguration;
                   return oltsCustomID != null && oltsCustomID.ID.ToString().ToLower().Equals("analysisVersion".ToLower());
               });

                // A matching entry whose value is "-" counts as absent and falls through to the
                // software version.
                if (customID != null && customID.Value != "-")
                {
                    analysisVersion = customID.Value;
                }
                else if (measure.SoftwareVersions[0].FileVersion != null)
                {
                    // Builds the text from the header resource plus the first software version in
                    // 2-component and 4-component form.
                    analysisVersion =
                        string.Format(Resource.AnalysisVersionFmt,
                            Resource.OLTSHeader,
                            measure.SoftwareVersions[0].FileVersion.ToString(2),
                            measure.SoftwareVersions[0].FileVersion.ToString(4));
                }
            }
            ContractLayer.Field analysisVersionField = new
                ContractLayer.Field("analysisVersion", Resource.AnalysisVersion, analysisVersion)
            {
                IsReadOnly = true
            };
            resultTableContentList.Add(analysisVersionField);

            // Loss fields need the wavelengths of the legacy object, so without it the group ends
            // after the analysis version.
            if (legacyOltsMeasurement == null)
            {
                return new Group("Results", resultTableContentList);
            }

            // Average Linkloss:
            ContractLayer.Field linkLoss = null;
            ValueFormula valueFormula = results1.LossFormula;

            // Any direction other than AB_BA is treated as one-way and shows plain link-loss rows,
            // one per used wavelength.
            if (measurement.Direction != global::Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB_BA)
            {
                foreach (var usedWavelength in legacyOltsMeasurement.WavelengthsUsed)
                {
                    AddLossField(results1, ref linkLoss, usedWavelength, RowGroup.LinkLoss, global::Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.Oneway);
                }
                return new Group("Results", resultTableContentList);
            }

            foreach (var usedWavelength in legacyOltsMeasurement.WavelengthsUsed)
            {
                // In bidirectional mode, an Average formula selects average-loss rows; every other
                // formula value selects worst-loss rows.
                var rowGroup = valueFormula == ValueFormula.Average ? RowGroup.AvgLinkLoss : RowGroup.WorstLinkLoss;
                AddLossField(results1, ref linkLoss, usedWavelength, rowGroup, global::Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB_BA);
            }
            return new Group("Results", resultTableContentList);
        }

        /// <summary>
        /// Adds one loss field for one wavelength to resultTableContentList; linkLoss is
        /// overwritten on each call and ends up holding the last field added.
        /// </summary>
        private void AddLossField(FiberResults results1, ref ContractLayer.Field linkLoss,
            double usedWavelength, RowGroup rowGroup, global::Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection measurementDirection)
        {
            string strLinkLoss;
            Verdict linkLossVerdict = Verdict.Unknown;

            // There should be only 1 result per wavelength.
            var resultRows = results1.Rows.Where(row => row.Wavelength.Value == usedWavelength && row.Group == rowGroup).ToList();

            // Wavelengths are in metres; for example 1.31E-6 × 10^9 becomes 1310, and
            // Convert.ToInt32 rounds, so small floating errors such as 1309.9999 still give 1310.
            int iWavelength = Convert.ToInt32(usedWavelength * Math.Pow(10, 9));
            string strWavelength = "(" + iWavelength.ToString() + " nm)";

            // No row, a missing A-to-B meter info or a NaN value shows "---" with an Unknown
            // verdict.
            if (resultRows.Count > 0 && resultRows[0].ABMeterInfo != null && !double.IsNaN(resultRows[0].ABMeterInfo.Value))
            {
                // Two decimals, for example 0.456 becomes "0.46".
                strLinkLoss = string.Format("{0:0.00}", resultRows[0].ABMeterInfo.Value);
                // The verdict is looked up by the integer nanometre wavelength, not by the row
                // found above.
                linkLossVerdict = OltsFileProcessing.GetPassFailStatus(OltsFileProcessing.GetLinkLossStatus(measurementDirection, results1, iWavelength));
            }
            else
            {
                strLinkLoss = "---";
            }

            switch (rowGroup)
            {
                case RowGroup.AvgLinkLoss:
                    // Field keys combine the row kind with the wavelength, for example
                    // "Average_1310", so each wavelength gets its own key.
                    linkLoss = new ContractLayer.Field("Average_" + iWavelength.ToString(),
                        Resource.AverageLoss + " " + strWavelength, strLinkLoss, "dB", 2);
                    break;
                case RowGroup.WorstLinkLoss:
                    linkLoss = new ContractLayer.Field("WorstLoss_" + iWavelength.ToString(),
                        Resource.WorstLoss + " " + strWavelength, strLinkLoss, "dB", 2);
                    break;
                case RowGroup.LinkLoss:
                    linkLoss = new ContractLayer.Field("LinkLoss_" + iWavelength.ToString(),
                        Resource.LinkLoss + " " + strWavelength, strLinkLoss, "dB", 2);
                    break;
            }

            linkLoss.SetVerdict(linkLossVerdict);
            linkLoss.IsReadOnly = true;
            resultTableContentList.Add(linkLoss);
        }

        private static Group BuildTestParameterInfo(Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            FieldCollection testParameterTableContentList = new FieldCollection();

            OltsMeasurement legacyOltsMeasurement = measurement.MeasurementReaderObject as OltsMeasurement;
            string strFiberTypes = string.Empty;
            if (legacyOltsMeasurement != null)
            {
                // Converts each wavelength to whole nanometres and joins them as, for example,
                // "1310 nm; 1550 nm"; the value is empty when there is no legacy object.
                var wavelengthList = legacyOltsMeasurement.WavelengthsUsed.Select(wavelength => Convert.ToInt32(wavelength * Math.Pow(10, 9)));
                foreach (int wlength in wavelengthList)
                {
                    if (string.IsNullOrEmpty(strFiberTypes))
                    {
                        strFiberTypes = wlength.ToString() + " nm";
                    }
                    else
                    {
                        strFiberTypes += "; " + wlength.ToString() + " nm";
                    }
                }
            }
            ContractLayer.Field wavelength = new ContractLayer.Field("Wavelength", Resource.Wavelengths,
                strFiberTypes)
            {
                IsReadOnly = true
            };

            testParameterTableContentList.Add(wavelength);

            // Configuration name
            string configName = string.Empty;
            // The configuration name stays empty if either the legacy object or its test
            // configuration is missing.
            if (legacyOltsMeasurement != null && legacyOltsMeasurement.TestConfiguration != null)
            {
                configName = legacyOltsMeasurement.TestConfiguration.Name;
            }

            ContractLayer.Field configurationName = new ContractLayer.Field("Configurationname", Resource.CONFIGURATION_NAME, configName)
            {
                IsReadOnly = true
            };
            testParameterTableContentList.Add(configurationName);

            return new Group("TestParameters", testParameterTableContentList);
        }

        internal static Group BuildTestSettingsInfo(Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            FieldCollection testSettingsTableContentList = new FieldCollection();
            // The test method field is added even when the rest of this group is skipped.
            testSettingsTableContentList.Add(CreateTestMethodField(measurement)); // Test Method

            OltsMeasurement legacyOltsMeasurement = measurement.MeasurementReaderObject as OltsMeasurement;
            if (legacyOltsMeasurement == null)
            {
                return new Group("TestSettings", testSettingsTableContentList);
            }

            OltsTestConfiguration testConfig = legacyOltsMeasurement.TestConfiguration;
            // Stays false for one-way measurements, because only the bidirectional field sets it.
            bool isWorstLoss = false;
            if (measurement.Direction == global::Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB_BA)
            {
                // Bidirectional field, only enable for bidirectional measurement
                testSettingsTableContentList.Add(GetBidirectionalLossField(testConfig, out isWorstLoss));
            }

            // Unidirectional field
            testSettingsTableContentList.Add(CreateUnidirPassFailField(testConfig, isWorstLoss, measurement.Direction == global::Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB_BA));
            return new Group("TestSettings", testSettingsTableContentList);

        }

        private static ContractLayer.Field CreateTestMethodField(Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            string strValue = string.Empty;
            // Measurement type "OLTS" gets the single label, a type equal to the Loss resource
            // gets the duplex label, and any other type gets an empty value.
            if (measurement.MeasurementType == "OLTS")
            {
                strValue = "FasTest";
            }
            else if (measurement.MeasurementType == Resource.Loss)
            {
                strValue = "FasTest Duplex";
            }

            ContractLayer.Field testMethod = new ContractLayer.Field("TestMethod", Resource.TEST_METHOD,
                strValue)
            {
                IsReadOnly = true
            };
            return testMethod;
        }

        private static ContractLayer.OptionField GetBidirectionalLossField(OltsTestConfiguration config, out bool isWorstLoss)
        {
            isWorstLoss = false;
            List<string> bidirectionalLoss = new List<string>();
            FillBidirectionalLoss(bidirectionalLoss);

            string strValue;
            // Only the Worst formula selects Worst and sets the out flag; every other formula
            // shows Average.
            if (config.BidirLossFormula == ValueFormula.Worst)
            {
                strValue = Resource.Worst;
                isWorstLoss = true;
            }
            else
            {
                strValue = Resource.Average;
            }

            ContractLayer.OptionField bidirectionalLossField = new ContractLayer.OptionField(bidirectionalLoss,
                "BidirectionalLoss", Resource.BidirectionalLoss)
            {
                Value = strValue,
                IsReadOnly = !config.ActiveCertification
            };

            return bidirectionalLossField;
        }

        private static ContractLayer.Field CreateUnidirPassFailField(
            OltsTestConfiguration config, bool isWorstLoss, bool isBidir)
        {
            List<string> unBidirectionalPassFail = new List<string>();
            unBidirectionalPassFail.Add(Resource.Yes);
            unBidirectionalPassFail.Add(Resource.No);
            ContractLayer.OptionField isUnidirectionalPassFailField = new ContractLayer.OptionField(
                unBidirectionalPassFail, "UnidirPassFail", Resource.UnidirPassFail)
            {
                Value = config.UnidirectionalPassFail ? Resource.Yes : Resource.No,
                IsReadOnly = !config.ActiveCertification || isWorstLoss || !isBidir
            };
            return isUnidirectionalPassFailField;
        }

        private static void FillBidirectionalLoss(List<string> bidirectionalLoss)
        {
            // Option order Worst, Average must contain the text values that
            // GetBidirectionalLossField assigns.
            bidirectionalLoss.Add(Resource.Worst);
            bidirectionalLoss.Add(Resource.Average);
        }

        private static Group BuildLinkDefinitionInfo(Ralsanex.FastReporter.ContractLayer.IMeasurement measurement)
        {
            FieldCollection linkDefintion = new FieldCollection();

            OltsMeasurement legacyOltsMeasurement = measurement.MeasurementReaderObject as OltsMeasurement;
            List<string> fiberTypeList = new List<string>();
            // Without a legacy object the link-definition group is returned empty.
            if (legacyOltsMeasurement != null)
            {
                // The option list is chosen from the configured type's text, while the shown value
                // comes from GetFiberTypeAsString; both use the same FiberTypes value.
                FillFiberType(fiberTypeList, legacyOltsMeasurement.TestConfiguration.FiberTypes.ToString());
                ContractLayer.OptionField fiberType =
                    new ContractLayer.OptionField(fiberTypeList, "FiberType", ServiceRepository.ResourceManager.GetString("FiberType"))
                    {
                        Value = OltsFileProcessing.GetFiberTypeAsString(legacyOltsMeasurement.TestConfiguration.FiberTypes)
                    };
                linkDefintion.Add(fiberType);

                double connections = legacyOltsMeasurement.TestConfiguration.NbConnectors;
                ContractLayer.RangeField numberOfConnections = new ContractLayer.RangeField("NumberOfConnections", ServiceRepository.ResourceManager.GetString("NumberOfConnections"),
                    connections, string.Empty, 0, 2, 99, 2);
                linkDefintion.Add(numberOfConnections);

                double splices = legacyOltsMeasurement.TestConfiguration.NbSplices;
                ContractLayer.RangeField numberOfSplice = new ContractLayer.RangeField("NumberOfSplice", ServiceRepository.ResourceManager.GetString("NumberOfSplice"),
                    splices, string.Empty, 0, 0, 99, 0);
                linkDefintion.Add(numberOfSplice);
            }

            Group linkDefinitionGroup = new Group("LinkDefintion", linkDefintion);
            return linkDefinitionGroup;
        }

        public GroupCollection GetSummaryGroups()
        {
            return this.summaryGroupCollection;
        }

        /// <summary>
        /// Fills the option field list with the fiber types of the given fiber family.
        /// </summary>
        private static void FillFiberType(List<string> fiberTypeList, string fiberType)
        {
            // Exact, case-sensitive match on the four multimode names; any other text, including
            // an empty one, gets the singlemode list.
            if (fiberType.Equals("OM1") || fiberType.Equals("OM2") || fiberType.Equals("OM3") || fiberType.Equals("OM4"))
            {
                // Each multimode option pairs the type with its core size: 62.5 µm for OM1 and 50
                // µm for OM2 to OM4.
                fiberTypeList.Add(string.Format(Resources.MultimodeString, "OM1", "62.5 µm"));
                fiberTypeList.Add(string.Format(Resources.MultimodeString, "OM2", "50 µm"));
                fiberTypeList.Add(string.Format(Resources.MultimodeString, "OM3", "50 µm"));
                fiberTypeList.Add(string.Format(Resources.MultimodeString, "OM4", "50 µm"));
            }
            else
            {
                fiberTypeList.Add(string.Format(Resources.SinglemodeString, "OS1"));
                fiberTypeList.Add(string.Format(Resources.SinglemodeString, "OS2"));
            }
        }
    }
}
