using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// The identification of a test unit written in the brief of a measurement of the exchange data model. Written
    /// from its callers (HardwareInformationBrief, ConverterCommon.ToUnitInformationBrief).
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmUnitInformationBrief")]
    public class UnitInformationBrief : ICloneable
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        [DataMember(IsRequired = false)]
        public string ModelName { get; set; }

        [DataMember(IsRequired = false)]
        public string SerialNumber { get; set; }

        [DataMember(IsRequired = false)]
        public DateTime LastCalibrationDate { get; set; }
    }
}
