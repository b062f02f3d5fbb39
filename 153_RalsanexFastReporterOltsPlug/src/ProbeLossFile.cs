/*
 * Builds loss-test files from optical probe data. Each power-meter measure in the data becomes an
 * OLTS measurement in the file's measurement list, and the fiber count is set to one once any
 * measurement exists. The identifier-info override yields an empty string.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Probe;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.OltsPlug
{
    class ProbeLossFile : BaseProbeFile
    {
        //.ctors
        public ProbeLossFile(OpticalData probeOptFile, string fileName, MeasurementDirection fileDirection, IFastReporterServicesProvider fastReporterServices)
            : base(probeOptFile, fileName, fileDirection, fastReporterServices)
        { }

        public ProbeLossFile(ITestFile testFile, IFastReporterServicesProvider fastReporterServices)
            : base(testFile, fastReporterServices)
        { }

        /// <summary>
        /// Initializes the test file's measurements
        /// <seealso cref="Measurements"/>
        /// </summary>
        protected override void InitMeasurements(OpticalData probeOptFile)
        {
            foreach (PMMeasure PMMeasure in probeOptFile.PMMeasures)
            {
                // Each measurement receives a reference to this file as well as its source
                // measure.
                IMeasurement measurement = new OltsMeasurment(PMMeasure, this);
                Measurements.Add(measurement);
            }
            // When the probe data holds no measures, this method leaves FiberCount unchanged.
            if (this.Measurements.Count > 0)
                FiberCount = 1;
        }

        /// <summary>
        /// <see cref="BaseTestFile.UpdateIdentifierInfo()"/>
        /// </summary>
        protected override string UpdateIdentifierInfo()
        {
            // Loss files produce no identifier text.
            return string.Empty;
        }
    }
}
