using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A 5600 module: its FPGA version and calibration date.
    /// </summary>
    [Serializable]
    public class Module5600Information : ModuleInformation
    {
        public Module5600Information()
        {
        }

        [CLSCompliant(false)]
        protected Module5600Information(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public string FpgaVersion { get; set; }
        public DateTime CalibrationDate { get; set; }
    }
}
