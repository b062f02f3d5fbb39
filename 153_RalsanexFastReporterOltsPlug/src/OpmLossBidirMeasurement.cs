/*
 * Builds a bidirectional power-meter loss measurement from an A-to-B and a B-to-A optical
 * measurement of one test file. The constructor sets the base fields and then runs the build steps
 * in a fixed order: measurement data, window status, summary, results, thresholds.
 */
using System;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Optical.OPM;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.OltsPlug.Classes;

namespace Ralsanex.FastReporter.OltsPlug
{
    internal sealed class OpmLossBidirMeasurement : OpmBaseLossMeasurement
    {
        /// <summary>
        /// The base call reads ApplicationSetting and MatchingService from ServiceRepository, so
        /// its FastReporterHaService must be assigned before any instance is created.
        /// </summary>
        public OpmLossBidirMeasurement(OpticalMeasurement opticalMeasurementAb, OpticalMeasurement opticalMeasurementBa, ITestFile testFile) : base(testFile, ServiceRepository.ApplicationSetting, ServiceRepository.MatchingService)
        {
            MeasurementReaderObject = opticalMeasurementAb;
            MeasurementType = Resources.Loss_MF_BDR;
            AcquisitionDateTime = DateTime.Now;
            MeasurementReferenceUnit = OltsMeasurementunit.dBm;
            Direction = testFile.Direction;
            BuildFilterString();
            // The B-to-A side is set before the build calls so they can reach it through this
            // object, but after BuildFilterString, which therefore sees only the A-to-B side.
            MeasurementReaderObjectBA = opticalMeasurementBa;

            BuildMeasurementData();
            MeasurementWindowInfo.Status.Value = BuildMeasurementWindowStatus().Value;

            BuildSummaryInformation();
            BuildResultInformation();
            BuildThreshold();
        }

        public object MeasurementReaderObjectBA { get; }

        protected override void BuildResultInformation()
        {
            // Clearing first leaves a single directional table even if this runs more than once.
            MeasurementResultData.Clear();
            MeasurementResultData.Add(OpmLossBidirResultInformation.BuildOltsDirectionalTable(this));
        }

        protected override void BuildThreshold()
        {
            MeasurementThresholds = OpmLossThresholdInformation.BuildThresholdInformation(this);
        }

        protected override void BuildSummaryInformation()
        {
            var group = new Groups(Resources.Summary, OpmMfLossSummaryInformation.FillOpmMfSummaryInformation(MeasurementReaderObject as OpticalMeasurement));
            MeasurementData.Add(group);
        }
    }
}
