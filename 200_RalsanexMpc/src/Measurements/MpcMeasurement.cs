using Ralsanex.Mpc.Instruments;
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Modules;

using Newtonsoft.Json;

using SQLite;

using System;

namespace Ralsanex.Mpc.Measurements
{
    /// <summary>
    /// Holds specific data, aggregated data and KPIs for a measurement done on the MPC.
    /// </summary>
    public class MpcMeasurement : Measurement
    {
        /// <summary>
        /// Creates a new instance of the MPC measurement result based on the provided id, name and measurement type.
        /// </summary>
        /// <param name="id">The measurement id.</param>
        /// <param name="name">The measurement name.</param>
        /// <param name="timestamp">The measurement timestamp.</param>
        /// <param name="module">The module the measurement has been done with.</param>
        /// <param name="measurementType">The measurement type.</param>
        public MpcMeasurement(Guid id, string name, DateTimeOffset timestamp, Module module, MeasurementType measurementType) : base(id, name, timestamp, module, measurementType)
        {
        }

        /// <summary>
        /// Creates a new instance of the MPC measurement result based on the provided data model.
        /// </summary>
        /// <param name="measurement">The data model to create the MPC measurement result from.</param>
        /// <param name="module">The module the measurement has been done with.</param>
        public MpcMeasurement(MpcMeasurementSqLiteModel measurement, Module module) : base(measurement, module)
        {
            // The test config object is shared with the stored model, not copied.
            TestConfig = measurement.TestConfig;
            DetectorKind = measurement.DetectorKind;
            // A channel that was never measured stays null after loading instead of becoming an
            // empty reading.
            TxChannel = measurement.TxChannel != null ? new MpcChannel(measurement.TxChannel) : null;
            RxChannel = measurement.RxChannel != null ? new MpcChannel(measurement.RxChannel) : null;
            // The measurement type is passed along because the stored channel results are rebuilt
            // with it.
            TestResult = measurement.TestResult != null ? new MpcTestResult(measurement.TestResult, measurement.MeasurementType) : null;
        }

        /// <summary>
        /// Gets and sets the test config.
        /// </summary>
        public MpcTestConfigDataModel TestConfig { get; set; }

        /// <summary>
        /// Gets and sets the detector kind.
        /// </summary>
        public DetectorKind DetectorKind { get; set; }

        /// <summary>
        /// Gets and sets the TX channel measurement result
        /// </summary>
        public MpcChannel TxChannel { get; set; }

        /// <summary>
        /// Gets and sets the RX channel measurement result
        /// </summary>
        public MpcChannel RxChannel { get; set; }

        /// <summary>
        /// Gets and sets the test result.
        /// </summary>
        public MpcTestResult TestResult { get; set; }

        /// <summary>
        /// Gets the verdict of the measurement.
        /// </summary>
        public override Verdict Verdict => TestResult?.Verdict ?? Verdict.Unknown;

        /// <summary>
        /// Creates a data model from the current instance.
        /// </summary>
        /// <returns>Returns the data model.</returns>
        public MpcMeasurementSqLiteModel CreateDataModel()
        {
            // Absent channels and results become null in the model and are written to their JSON
            // columns as nulls.
            var dataModel = new MpcMeasurementSqLiteModel
            {
                TestConfig = TestConfig,
                DetectorKind = DetectorKind,
                TxChannel = TxChannel?.ToDataModel(),
                RxChannel = RxChannel?.ToDataModel(),
                TestResult = TestResult?.ToDataModel(),
            };
            // The base fields are filled after the MPC-specific ones are set.
            FillDataModel(dataModel);

            return dataModel;
        }
    }
}
