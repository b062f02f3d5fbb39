using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// One measurement of an opened file, as the plug-ins key the measurements they add to or remove from a matched
    /// (bidirectional) set: its file, its measurement id, its type and the wavelengths it holds.
    /// </summary>
    public class MeasurementInfo
    {
        public MeasurementInfo(string wavelength, string fileName, int measurementId, string measurementType)
            : this(new List<string> { wavelength }, fileName, measurementId, measurementType)
        {
        }

        public MeasurementInfo(List<string> wavelengths, string fileName, int measurementId, string measurementType)
        {
            Wavelengths = wavelengths ?? new List<string>();
            FileName = fileName;
            MeasurementId = measurementId;
            MeasurementType = measurementType;
        }

        public List<string> Wavelengths { get; }

        public string FileName { get; }

        public int MeasurementId { get; }

        public string MeasurementType { get; }
    }
}
