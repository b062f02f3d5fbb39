using System;
using Ralsanex.Opm.Modules;
using Newtonsoft.Json;
using Ralsanex.Common.Models;
using Ralsanex.Common.GeolocationUtil;
using SQLite;

namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Base for stored loss and power measurements. Verdict is computed by each subclass.
    /// </summary>
    public abstract class Measurement : BindableObject, IIdentity<Guid>
    {
        public abstract Verdict Verdict { get; }

        protected Measurement(
            Guid id,
            string name,
            DateTimeOffset timestamp,
            Module module,
            MeasurementType measurementType)
        {
            Id = id;
            Name = name;
            Timestamp = timestamp;
            Module = module;
            MeasurementType = measurementType;
        }

        /// <summary>
        /// The module is passed in separately because the stored model holds only ModuleId. Null
        /// identification or geolocation stays null.
        /// </summary>
        protected Measurement(MeasurementSqLiteModel measurement, Module module)
        {
            Id = measurement.Id;
            Name = measurement.Name;
            Timestamp = measurement.Timestamp;
            Module = module;
            MeasurementType = measurement.MeasurementType;
            Identification = measurement.Identification != null ? new Identification(measurement.Identification) : null;
            Geolocation = measurement.Geolocation != null ? new Geolocation(measurement.Geolocation) : null;
            // A Guid, not nullable, so the empty Guid stands for "no job". The same holds for
            // TestPointId.
            JobId = measurement.JobId;
            TestPointId = measurement.TestPointId;
        }

        /// <summary>
        /// Gets the unique identifier of the configuration.
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// Gets or sets the name of the configuration.
        /// </summary>
        public string Name
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets the timestamp of the measurement.
        /// </summary>
        public DateTimeOffset Timestamp { get; }

        /// <summary>
        /// Gets the module where the test is processed.
        /// </summary>
        public Module Module { get; }

        /// <summary>
        /// Gets the type of measurement.
        /// </summary>
        public MeasurementType MeasurementType { get; }

        /// <summary>
        /// Gets or sets the identification information.
        /// </summary>
        public Identification Identification { get; set; }

        /// <summary>
        /// Gets or sets the geolocation information at the time of measurement.
        /// </summary>
        public Geolocation Geolocation { get; set; }

        /// <summary>
        /// Gets or sets the job id reference is any.
        /// </summary>
        public Guid JobId { get; set; }

        /// <summary>
        /// Gets or sets the test point id reference in any.
        /// </summary>
        public Guid TestPointId { get; set; }

        /// <summary>
        /// Module must not be null, since its Id becomes the stored ModuleId.
        /// </summary>
        protected void FillDataModel(MeasurementSqLiteModel measurement)
        {
            measurement.Id = Id;
            measurement.Name = Name;
            measurement.Timestamp = Timestamp;
            measurement.Identification = Identification?.ToDataModel();
            measurement.Geolocation = Geolocation?.ToDataModel();
            measurement.MeasurementType = MeasurementType;
            measurement.ModuleId = Module.Id;
            measurement.JobId = JobId;
            measurement.TestPointId = TestPointId;
        }
    }

    /// <summary>
    /// SQLite row for a measurement. The nested objects are marked Ignore and are stored through
    /// the JSON string properties instead.
    /// </summary>
    public abstract class MeasurementSqLiteModel : IIdentity<Guid>
    {
        /// <summary>
        /// Gets the unique identifier of the measurement.
        /// </summary>
        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the configuration.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the module identification.
        /// </summary>
        public string ModuleId { get; set; }
        
        /// <summary>
        /// Gets or sets the job id reference is any.
        /// </summary>
        public Guid JobId { get; set; }
        
        /// <summary>
        /// Gets or sets the test point id reference in any.
        /// </summary>
        public Guid TestPointId { get; set; }

        /// <summary>
        /// Gets the timestamp of the measurement.
        /// </summary>
        public DateTimeOffset Timestamp { get; set; }

        /// <summary>
        /// Gets the type of measurement.
        /// </summary>
        public MeasurementType MeasurementType { get; set; }

        /// <summary>
        /// Gets the identification information if any.
        /// </summary>
        [Ignore]
        public IdentificationJsonModel Identification { get; set; }
        /// <summary>
        /// This is the column that is actually stored. A null Identification serializes to the JSON
        /// text "null", which reads back as null.
        /// </summary>
        public string IdentificationJson
        {
            get => JsonConvert.SerializeObject(Identification);
            set => Identification = JsonConvert.DeserializeObject<IdentificationJsonModel>(value);
        }

        /// <summary>
        /// Gets the geolocation information at the time of measurement.
        /// </summary>
        [Ignore]
        public DataGeolocation Geolocation { get; set; }
        /// <summary>
        /// Geolocation is persisted as JSON in this column, the same way as IdentificationJson.
        /// </summary>
        public string GeolocationJson
        {
            get => JsonConvert.SerializeObject(Geolocation);
            set => Geolocation = JsonConvert.DeserializeObject<DataGeolocation>(value);
        }
    }
}
