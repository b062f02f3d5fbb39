/*
 * Extends the shared Measurement base with PPM-specific data and moves it between three forms: a
 * device measurement, the live object and the SQLite row model. Values from a device measurement
 * are taken over as they stand. The SQLite model's JSON models are turned into PonMeasurement and
 * PpmTestResult objects. CreateDataModel reverses that conversion and then passes the model to the
 * base's FillDataModel. The verdict is derived from the test result, so a measurement without one
 * reports NotDone.
 */
using System;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Modules;
using Ralsanex.Ppm.TestConfigurations;

namespace Ralsanex.Ppm.Measurements
{
    public class PpmMeasurement : Ralsanex.Opm.Measurements.Measurement
    {
        public PpmMeasurement(Guid id, string name, DateTimeOffset timestamp, Module module, MeasurementType measurementType) : base(id, name, timestamp, module, measurementType)
        {
        }

        /// <summary>
        /// Takes the device measurement's PonMeasurement instances by reference, so later edits to
        /// either object show in the other. TestResult stays null here, which gives a NotDone
        /// verdict.
        /// </summary>
        public PpmMeasurement(Guid id, PpmDeviceMeasurement deviceMeasurement, Module module) : this(id, deviceMeasurement.Name, deviceMeasurement.Timestamp, module, deviceMeasurement.MeasurementType)
        {
            JobId = deviceMeasurement.JobId;
            TestPointId = deviceMeasurement.TestPointId;
            TestConfig = deviceMeasurement.TestConfig;
            UpstreamStatus = deviceMeasurement.UpstreamStatus;
            UpstreamSignal = deviceMeasurement.UpstreamSignal;
            ReferenceIsEdited = deviceMeasurement.ReferenceIsEdited;
            PowerPonMeasurement = deviceMeasurement.PowerPonMeasurement;
            ReferencePonMeasurement = deviceMeasurement.ReferencePonMeasurement;
        }

        public PpmMeasurement(PpmMeasurementSqLiteModel measurement, Module module) : base(measurement, module)
        {
            TestConfig = measurement.TestConfig;
            UpstreamStatus = measurement.UpstreamStatus;
            UpstreamSignal = measurement.UpstreamSignal;
            ReferenceIsEdited = measurement.ReferenceIsEdited;
            // Each JSON model is converted only when present. A row with no reading or no result
            // therefore keeps null here instead of failing inside the converting constructor.
            PowerPonMeasurement = measurement.PowerPonMeasurement != null ? new PonMeasurement(measurement.PowerPonMeasurement) : null;
            ReferencePonMeasurement = measurement.ReferencePonMeasurement != null ? new PonMeasurement(measurement.ReferencePonMeasurement) : null;
            TestResult = measurement.TestResult != null ? new PpmTestResult(measurement.TestResult, measurement.MeasurementType) : null;
        }

        public PpmTestConfigDataModel TestConfig { get; set; }

        public UpstreamStatus UpstreamStatus { get; set; }

        public Signal UpstreamSignal { get; set; }

        public bool ReferenceIsEdited { get; set; }

        public PonMeasurement PowerPonMeasurement { get; set; }

        public PonMeasurement ReferencePonMeasurement { get; set; }

        public PpmTestResult TestResult { get; set; }

        /// <summary>
        /// With TestResult null, the ?. yields null and ?? picks NotDone. Otherwise the result's
        /// own Verdict is returned.
        /// </summary>
        public override Ralsanex.Opm.Measurements.Verdict Verdict => TestResult?.Verdict ?? Ralsanex.Opm.Measurements.Verdict.NotDone;

        public PpmMeasurementSqLiteModel CreateDataModel()
        {
            var model = new PpmMeasurementSqLiteModel
            {
                TestConfig = TestConfig,
                UpstreamStatus = UpstreamStatus,
                UpstreamSignal = UpstreamSignal,
                ReferenceIsEdited = ReferenceIsEdited,
                PowerPonMeasurement = PowerPonMeasurement?.ToDataModel(),
                ReferencePonMeasurement = ReferencePonMeasurement?.ToDataModel(),
                TestResult = TestResult?.ToDataModel()
            };

            FillDataModel(model);
            return model;
        }
        
    }
}
