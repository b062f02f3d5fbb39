/*
 * Typed view over a live PPM measurement: job, test point and test configuration ids, the
 * configuration itself, pause and stored-measurement flags, the VflStatus and the current test
 * result. Every property hands its value to the base class's Get and Set under a string key equal
 * to the property's name.
 */
using System;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.TestConfigurations;

namespace Ralsanex.Ppm.LiveMeasurements
{
    public class PpmLiveMeasurement : LiveMeasurement
    {
        /// <summary>
        /// A getter and its setter must use the same key string, or reads would never see the value
        /// that was written.
        /// </summary>
        public Guid JobId
        {
            get => Get<Guid>("JobId");
            set => Set(value, "JobId");
        }

        public Guid TestPointId
        {
            get => Get<Guid>("TestPointId");
            set => Set(value, "TestPointId");
        }

        public Guid TestConfigId
        {
            get => Get<Guid>("TestConfigId");
            set => Set(value, "TestConfigId");
        }

        public PpmTestConfigDataModel TestConfig
        {
            get => Get<PpmTestConfigDataModel>("TestConfig");
            set => Set(value, "TestConfig");
        }

        public bool IsPaused
        {
            get => Get<bool>("IsPaused");
            set => Set(value, "IsPaused");
        }

        public bool HasStoredMeasurement
        {
            get => Get<bool>("HasStoredMeasurement");
            set => Set(value, "HasStoredMeasurement");
        }

        public VflStatus VflStatus
        {
            get => Get<VflStatus>("VflStatus");
            set => Set(value, "VflStatus");
        }
        
        public PpmTestResult TestResult
        {
            get => Get<PpmTestResult>("TestResult");
            set => Set(value, "TestResult");
        }
    }
}
