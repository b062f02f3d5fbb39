using System;
using Ralsanex.Opm.Measurements;
using Ralsanex.Common.Models;

namespace Ralsanex.Opm.TestConfigurations
{
    /// <summary>
    /// Base for test configurations. Subclasses restore their own fields from a data model and
    /// write them back through FillDataModel.
    /// </summary>
    public abstract class TestConfig : BindableObject
    {
        protected TestConfig(Guid id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Chains to the Guid constructor so Id stays get-only and is set exactly once. The data
        /// model must not be null.
        /// </summary>
        protected TestConfig(TestConfigDataModel testConfigData) : this(testConfigData.Id)
        {
            Name = testConfigData.Name;
            Description = testConfigData.Description;
            MeasurementType = testConfigData.MeasurementType;
        }

        /// <summary>
        /// Gets the unique identifier of the test configuration.
        /// </summary>
        public Guid Id { get; }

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

        /// <summary>
        /// Copies only the shared fields. A subclass must call this from its own conversion and
        /// then add its specific fields.
        /// </summary>
        protected void FillDataModel(TestConfigDataModel testConfigData)
        {
            testConfigData.Id = Id;
            testConfigData.Name = Name;
            testConfigData.Description = Description;
            testConfigData.MeasurementType = MeasurementType;
        }

        /// <summary>
        /// Equality compares Id and content, so two instances with the same Id but a different name
        /// are not equal. GetHashCode is not overridden here, so hashed collections do not follow
        /// this equality.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is TestConfig that
                && Id == that.Id
                && Name == that.Name
                && Description == that.Description
                && MeasurementType == that.MeasurementType;
        }
    }
}
