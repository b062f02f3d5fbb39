namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents the length as it appears inside the cable assembly and its formatted value.
    /// </summary>
    [Serializable]
    [DataContract(Name = "FiberLengthInfo")]
    public class FiberLengthInfo
    {
        /// <summary>
        /// Gets or sets the length as it appears in the cable assembly, expressed in meters.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double? Length { get; set; }

        /// <summary>
        /// Gets or sets the length as it appears in the cable assembly, expressed in meters, formatted as inputted in the Terminal app.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string? FormattedLength { get; set; }
    }
}
