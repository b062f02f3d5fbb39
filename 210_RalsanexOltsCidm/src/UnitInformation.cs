using System;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// A test unit of an OLTS measurement in the exchange data model: identification, calibration, temperatures,
    /// features and firmware, and its sources. Written from its callers (HardwareInformation, ConverterCommon,
    /// JsonToOltsConverter); it carries what OltsUnitInformation holds.
    /// </summary>
    [Serializable]
    [DataContract(Name = "CidmUnitInformation")]
    public class UnitInformation : UnitInformationBrief
    {
        public override object Clone()
        {
            var clone = (UnitInformation)base.Clone();
            clone.Features = (string[])this.Features?.Clone();
            clone.FirmwareVersions = (string[])this.FirmwareVersions?.Clone();
            clone.Sources = (SourceCollection)this.Sources?.Clone();
            return clone;
        }

        [DataMember(IsRequired = false)]
        public double DetectorRegionTemperature { get; set; }

        [DataMember(IsRequired = false)]
        public double SourceRegionTemperature { get; set; }

        [DataMember(IsRequired = false)]
        public string[] Features { get; set; }

        [DataMember(IsRequired = false)]
        public string[] FirmwareVersions { get; set; }

        [DataMember(IsRequired = false)]
        public string SoftwareProductVersion { get; set; }

        [DataMember(IsRequired = false)]
        public SourceCollection Sources { get; set; }
    }
}
