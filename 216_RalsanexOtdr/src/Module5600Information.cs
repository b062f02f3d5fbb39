using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A 5600 module: its FPGA version and calibration date.
    /// </summary>
    [Serializable]
    public class Module5600Information : ModuleInformation
    {
        public string FpgaVersion { get; set; }
        public DateTime CalibrationDate { get; set; }
    }
}
