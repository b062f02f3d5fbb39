/*
 * Identifies a measuring instrument by model, serial number and last calibration date. The
 * converter copies all three into hardware unit A.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Optical.PX1OpmConverter.PX1
{
    [DataContract(Name = "Unit")]
    public class Unit
    {
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string ModelName { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Non-nullable, so a missing date reads as DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public DateTime LastCalibrationDate { get; set; }
    }
}
