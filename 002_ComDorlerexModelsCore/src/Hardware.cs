namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Information about the hardware that participated in the test.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Hardware")]
    public class Hardware
    {
        /// <summary>
        /// Gets or sets the test unit's info.
        /// </summary>
        [DataMember(IsRequired = true)]
        public UnitInfo UnitA { get; set; }

        /// <summary>
        /// Gets or sets the remote unit's info.
        /// </summary>
        [DataMember(IsRequired = false)]
        public UnitInfo UnitB { get; set; }
    }
}
