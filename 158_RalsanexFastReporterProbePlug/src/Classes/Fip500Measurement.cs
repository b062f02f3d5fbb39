/*
 * Builds the report model for one FIP500 probe measurement from a test file and, when given, its
 * optical measurement. Each constructor sets the type to "FIP" and the direction to Unknown, then
 * builds the filter lists, the measurement data and the result information, in that order.
 * Building the measurement data reads the optical measurement, adds a summary page, flags duplex
 * connectors and derives the status and zone thresholds. The job-file constructor adds the file
 * details only after these build steps have run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Models;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Olts.CommonClasses;
using Ralsanex.FastReporter.Probe.Classes;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.FastReporter.Probe.FIP500.Result;
using Ralsanex.FastReporter.Probe.FIP500.Thresholds;
using Ralsanex.FastReporter.ProbePlug.Properties;

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    internal sealed class Fip500Measurement : BaseFipMeasurement
    {
        /// <summary>
        /// This constructor does not set MeasurementReaderObject, so any optical data must come
        /// from the base class; otherwise the verdict step in BuildMeasurementData is skipped.
        /// </summary>
        public Fip500Measurement(ITestFile testFile)
            : base(testFile, ServiceRepository.ApplicationSetting, ServiceRepository.MatchingService)
        {
            MeasurementType = "FIP";
            Direction = MeasurementDirection.Unknown;
            BuildFilterString();
            BuildMeasurementData();
            BuildResultInformation();
        }

        /// <summary>
        /// The chained constructor's body runs first, so every Build step has finished before
        /// JobFileDetails is created here and none of them can read it.
        /// </summary>
        internal Fip500Measurement(ITestFile testFile, TestPointInformation testPointInformation, string filePath,
            OpticalMeasurement opticalMeasurement)
            : this(testFile, opticalMeasurement)
        {
            JobFileDetails = new JobFileData();
            // These three save-as filters appear in this order in the save dialog: json,
            // compressed json, fip.
            JobFileDetails.SaveAsSupportedExtensions.Add(string.Format("{0}(*.json)|*.json", Resources.ProbeFiles));
            JobFileDetails.SaveAsSupportedExtensions.Add(string.Format("{0}(*.json.gz)|*.json.gz", Resources.ProbeFiles));
            JobFileDetails.SaveAsSupportedExtensions.Add(string.Format("{0}(*.fip)|*.fip", Resources.ProbeFiles));
            JobFileDetails.FilePath = filePath;
            JobFileDetails.TestIdentifierName = testPointInformation.ResultName;
            JobFileDetails.DataReaderObject = testPointInformation;
        }

        private Fip500Measurement(ITestFile testFile, OpticalMeasurement opticalMeasurement)
            : base(testFile, ServiceRepository.ApplicationSetting, ServiceRepository.MatchingService)
        {
            MeasurementType = "FIP";
            Direction = MeasurementDirection.Unknown;
            // The reader object must be set before BuildMeasurementData runs, because that method
            // casts it to get the verdict and identifiers.
            MeasurementReaderObject = opticalMeasurement;

            BuildFilterString();
            BuildMeasurementData();
            BuildResultInformation();
        }

        private void BuildFilterString()
        {
            // "FIP" is the plug's own filter group; the other four groups come from shared
            // builders keyed by localized names.
            FilterInfo = new Dictionary<string, List<string>>
            {
                { "FIP", BuildFipFilterString() },
                { Common.Properties.Resources.MeasurementLocation, FilterStrings.BuildLocationFilterString() },
                { Common.Properties.Resources.MeasurementInstruments, FilterStrings.BuildInstrumentsFilterString() },
                { Common.Properties.Resources.MeasurementJob, FilterStrings.BuildJobFilterString() },
                { Common.Properties.Resources.MeasurementOperators, FilterStrings.BuildOperatorsFilterString() }
            };
        }

        private static List<string> BuildFipFilterString()
        {
            return new List<string>
            {
                Common.Properties.Resources.Status,
                Common.Properties.Resources.Identifiers,
                Common.Properties.Resources.Type,
                Common.Properties.Resources.Direction,
                Common.Properties.Resources.TestDateTime
            };
        }

        protected override void BuildResultInformation()
        {
            FiberResults = Fip500ResultInformation.BuildResultInformation(this);
        }

        public override void BuildMeasurementData()
        {
            // The "as" cast gives null when no optical measurement is attached or it is of another
            // type.
            var opticalMeasurement = MeasurementReaderObject as OpticalMeasurement;

            // A local job file is read through its concrete type to get its file name; any other
            // test file uses the interface.
            var fileName = TestFile is BaseLocalJobFile
                ? ((BaseLocalJobFile)TestFile).FileName
                : TestFile.FileName;

            CustomIdentifier.FillFirstCustomIdentifier(opticalMeasurement, Common.Properties.Resources.CABLE_ID);
            base.BuildMeasurementData();

            var fip500SummaryPage = new Groups("ProbeSummaryPage", Fip500SummaryInformation.GetFip500SummaryInformation(this));

            var isDuplexMeasurement = false;
            // Duplex is detected only when the summary page's connector type display text equals
            // the duplex resource string; the flag is also passed to the threshold builder below.
            if (fip500SummaryPage.GroupsList[Common.Properties.Resources.TestParameter].Fields["CONNECTORTYPE"].DisplayValue.Equals(Resources.DuplexConnectorFip500))
            {
                isDuplexMeasurement = true;
                CustomProperties.Add("IsDuplexMeasurement", true);
            }

            MeasurementData.Add(fip500SummaryPage);

            MeasurementWindowInfo.FullFileName.Value = fileName;

            if (opticalMeasurement != null)
            {
                // Without an optical measurement, Status keeps whatever value it already had.
                Status = FipStatusCalculation.ConvertVerdict(opticalMeasurement.GlobalVerdict);
            }

            MeasurementWindowInfo.Status.Value = FipStatusCalculation.GetStatus(Status);
            // The direction text is always Unknown, matching what the constructors set.
            MeasurementWindowInfo.Direction.Value = Common.Utilities.GetDirectionString(MeasurementDirection.Unknown);
            MeasurementWindowInfo.PlugSpecificFields = BuildMeasurementWindowFields();
            ZoneThresholds = Fip500MeasurementThresholds.BuildThresholds(this, isDuplexMeasurement);
        }

        private FieldCollection BuildMeasurementWindowFields()
        {
            var plugFields = new FieldCollection();

            MeasurementWindowIdentificationInformation.AddIdentificationInfoToMeasurementWindow(plugFields, this);
            
            return plugFields;
        }


    }
}
