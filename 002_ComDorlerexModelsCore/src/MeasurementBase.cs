namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Base class of the polymorphic measurements.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Measurement")]
    public class MeasurementBase
    {
        private string _type = string.Empty;

        /// <summary>
        /// Gets or sets the type identifier of the measurement. It cannot be null or empty.
        /// </summary>
        [DataMember(IsRequired = true)]
        [JsonPropertyName("__type")]
        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                // Null, empty and whitespace-only values are all refused. Type always holds a
                // non-empty value from the start, because the field starts empty and only this
                // setter changes it.
                if (value == null || string.IsNullOrWhiteSpace(value))
                {
                    // The text passed here becomes the parameter name of the exception, not its
                    // message.
                    throw new ArgumentNullException("The « Type » property cannot be null or empty");
                }

                _type = value;
            }
        }

        /// <summary>
        /// Gets or sets the subtype identifier of the measurement.
        /// </summary>
        [DataMember(IsRequired = false)]
        [JsonPropertyName("__subType")]
        public string SubType { get; set; }
    }
}
