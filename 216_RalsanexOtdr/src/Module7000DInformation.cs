using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A 7000D module: its boards, versions, calibration dates, power class and family.
    /// </summary>
    [Serializable]
    public class Module7000DInformation : ModuleInformation
    {
        public Module7000DInformation()
        {
        }

        [CLSCompliant(false)]
        protected Module7000DInformation(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public string FpgaVersion { get; set; }
        public string PcbVersion { get; set; }
        public string PcbSerialNumber { get; set; }
        public string ProductVersion { get; set; }
        public DateTime LastCalibrationDate { get; set; }
        public string CpuPcbVersion { get; set; }
        public string CpuPcbSerialNumber { get; set; }
        public string PowerMeterVersion { get; set; }
        public string PowerMeterSerialNumber { get; set; }
        public DateTime UserLastCalibrationDate { get; set; }
        public PowerLevel PowerLevel { get; set; }
        public ModuleFamily OtdrFamily { get; set; }
        public int NumberOfOutputPorts { get; set; }
    }
}
