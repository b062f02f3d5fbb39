using Ralsanex.Common.Models;
using Ralsanex.Opm.Measurements;
using Newtonsoft.Json;
using System;

namespace Ralsanex.Opm.LiveMeasurements
{
    /// <summary>
    /// Values live in the bindable store read by Get and written by Set, keyed by property.
    /// </summary>
    public abstract class LiveMeasurement : BindableObject
    {
        #region public properties

        /// <summary>
        /// Name of the object.
        /// </summary>
        public string Name
        {
            // Get and Set are used without an explicit key, so each property relies on its own
            // name as the key.
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// DateTimeOffset of the object.
        /// </summary>
        public DateTimeOffset Timestamp
        {
            get => Get<DateTimeOffset>();
            set => Set(value);
        }

        /// <summary>
        /// Module ID of the object
        /// </summary>
        public string ModuleId
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// MeasurementType of the measurement.
        /// </summary>
        public MeasurementType MeasurementType
        {
            get => Get<MeasurementType>();
            set => Set(value);
        }

        /// <summary>
        /// Upstream Status of the measurement.
        /// </summary>
        public UpstreamStatus UpstreamStatus
        {
            get => Get<UpstreamStatus>();
            set => Set(value);
        }
        #endregion
    }
}
