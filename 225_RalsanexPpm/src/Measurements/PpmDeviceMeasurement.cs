/*
 * Carries the fields a PpmMeasurement is built from: identifiers, upstream state, the test
 * configuration, and the power and reference PON readings. Clone copies scalar fields directly and
 * deep-copies both PonMeasurements through a JSON round trip, so changing a clone's readings
 * leaves the source's readings untouched.
 */
using System;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.TestConfigurations;

namespace Ralsanex.Ppm.Measurements
{
    public class PpmDeviceMeasurement
    {
        public string Name { get; set; }

        public DateTimeOffset Timestamp { get; set; }

        public MeasurementType MeasurementType { get; set; }

        public Guid JobId { get; set; }

        public Guid TestPointId { get; set; }

        public UpstreamStatus UpstreamStatus { get; set; }

        public Signal UpstreamSignal { get; set; }

        public bool ReferenceIsEdited { get; set; }

        public PpmTestConfigDataModel TestConfig { get; set; }

        public PonMeasurement PowerPonMeasurement { get; set; }

        public PonMeasurement ReferencePonMeasurement { get; set; }
        
        /// <summary>
        /// TestConfig is copied by reference, so a clone and its source share one
        /// PpmTestConfigDataModel. A null PON measurement copies to null.
        /// </summary>
        public PpmDeviceMeasurement Clone()
        {
            return new PpmDeviceMeasurement
            {
                Name = Name,
                Timestamp = Timestamp,
                MeasurementType = MeasurementType,
                JobId = JobId,
                TestPointId = TestPointId,
                UpstreamStatus = UpstreamStatus,
                UpstreamSignal = UpstreamSignal,
                ReferenceIsEdited = ReferenceIsEdited,
                TestConfig = TestConfig,
                PowerPonMeasurement = PonMeasurementExtensions.Copy(PowerPonMeasurement),
                ReferencePonMeasurement = PonMeasurementExtensions.Copy(ReferencePonMeasurement)
            };
        }
    }
}
