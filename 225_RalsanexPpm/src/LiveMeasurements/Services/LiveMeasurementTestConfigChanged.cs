/*
 * Carries one test configuration id in a settable property.
 */
using System;

namespace Ralsanex.Ppm.LiveMeasurements.Services
{
    public class LiveMeasurementTestConfigChanged
    {
        public Guid TestConfigId { get; set; }
    }
}
