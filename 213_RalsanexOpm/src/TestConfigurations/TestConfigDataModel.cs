using System;
using Ralsanex.Common.Models;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.TestConfigurations
{
    /// <summary>
    /// Persisted shape of a test configuration. It is abstract, so every concrete configuration
    /// kind supplies its own storage model.
    /// </summary>
    public abstract class TestConfigDataModel : BindableObject, IIdentity<Guid>
    {
        /// <summary>
        /// Gets or sets the unique identifier of the test configuration.
        /// </summary>
        public Guid Id
        {
            get => Get<Guid>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the name of the test configuration.
        /// </summary>
        public string Name
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the description of the test configuration.
        /// </summary>
        public string Description
        {
            get => Get<string>();
            set => Set(value);
        }

        /// <summary>
        /// Gets or sets the measurement type.
        /// </summary>
        public MeasurementType MeasurementType
        {
            get => Get<MeasurementType>();
            set => Set(value);
        }
    }
}
