using System.Collections.Generic;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// How a plug-in describes one measurement type it reads: its name, type key, file extensions,
    /// open-dialog filters (with the direction each gives) and fields of application. The host keeps them in its
    /// settings in binary form (CustomSettings.SupportedMeasurements).
    /// </summary>
    [System.Serializable]
    public class SupportedMeasurementTypeInfo
    {
        public string Name { get; set; }
        public string SupportedMeasurementType { get; set; }
        public List<string> SupportedExtensions { get; set; } = new List<string>();
        public Dictionary<string, MeasurementDirection> SupportedFilterIndex { get; set; } = new Dictionary<string, MeasurementDirection>();
        public List<FieldOfApplication> SupportedFoa { get; set; } = new List<FieldOfApplication>();

        public override string ToString()
        {
            return Name;
        }
    }
}
