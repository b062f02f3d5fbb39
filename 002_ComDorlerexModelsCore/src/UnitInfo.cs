namespace Com.Dorlerex.Models.Core
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Information about a test unit.
    /// </summary>
    [Serializable]
    [DataContract(Name = "UnitInfo")]
    public class UnitInfo
    {
        /// <summary>
        /// Gets or sets the model name of the unit.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ModelName { get; set; }

        /// <summary>
        /// Gets or sets the serial number of the unit.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the manufacturing date of the unit.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? ManufacturingDate { get; set; }

        /// <summary>
        /// Gets or sets the number of optical ports possessed by this module.
        /// We utilize this to identify multifiber testing across many modules
        /// and to enable multifiber testing across modules.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NumberOfOutputPorts { get; set; }

        /// <summary>
        /// Gets or sets optical module's last calibration date.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? LastCalibrationDate { get; set; }
    }
}
