/*
 * Holds a whole test configuration for one port: metadata, pulse tables, OTDR parameters,
 * thresholds, wavelengths, position and link results, as plain properties with no behavior.
 */
using Ralsanex.Kernos;
using System.Collections.Generic;

namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    public class TestConfigPayload
    {
        public string PortId { get; set; }
        public TestMetadata TestMetadata { get; set; }
        /// <summary>
        /// Custom and expected link elements are untyped objects, so their shape depends entirely
        /// on whoever fills them.
        /// </summary>
        public List<object> CustomElements { get; set; }
        public List<CustomSorPulseTable> CustomSorPulseTable { get; set; }
        public List<object> ExpectedLinkElements { get; set; }
        public bool GenerateReportingTraces { get; set; }
        public double LaunchFiberLength { get; set; }
        public string LaunchFiberLengthCalibrationMethod { get; set; }
        public bool LaunchFiberLengthRequired { get; set; }
        public bool LiveFiberTesting { get; set; }
        public double MacrobendDetectionThreshold { get; set; }
        public bool MacrobendTesting { get; set; }
        public string MeasurementType { get; set; }
        public int NumberOfConnectorsUsedForMaximumLinkLoss { get; set; }
        public int NumberOfSplicesUsedForMaximumLinkLoss { get; set; }
        public List<OtdrParameter> OtdrParameters { get; set; }
        public Thresholds Thresholds { get; set; }
        public List<double> WavelengthsUsed { get; set; }
        public GeoCoordinate GeoPosition { get; set; }
        /// <summary>
        /// This is the only list initialised here; the others stay null until assigned, so readers
        /// must check them.
        /// </summary>
        public List<LinkResult> LinkResults { get; set; } = new();
    }
}
