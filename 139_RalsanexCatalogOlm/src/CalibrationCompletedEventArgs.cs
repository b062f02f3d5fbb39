using Ralsanex.Olm;
using Ralsanex.Olm.Instrument;
using System;

namespace Ralsanex.Catalog.Olm
{
    public class CalibrationCompletedEventArgs : EventArgs
    {
        public bool FailOnDiagnostic { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this instance is aborted.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// Get the calibration type.
        /// </summary>
        public CalibrationType CalibrationType { get; private set; }

        /// <summary>
        /// Gets the diagnostics reports of the calibration.
        /// </summary>
        public LinkReportCollection CalibrationDiagnostics { get; private set; }

        /// <summary>
        /// The calibration result.
        /// </summary>
        public OlmMeasurement OlmMeasurement { get; private set; }

        /// <summary>
        /// Initializes a new instance of the CalibrationCompletedEventArgs class.
        /// </summary>
        public CalibrationCompletedEventArgs(
            bool aborted,
            CalibrationType type,
            bool failOnDiagnostic,
            LinkReportCollection calibrationDiagnostics,
            OlmMeasurement olmMeasurement)
        {
            Aborted = aborted;
            FailOnDiagnostic = failOnDiagnostic;
            CalibrationType = type;
             CalibrationDiagnostics = calibrationDiagnostics;
             OlmMeasurement = olmMeasurement;
        }
    }
}
