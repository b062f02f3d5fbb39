using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A 7000 module: its analog board, model number and revisions.
    /// </summary>
    [Serializable]
    public class Module7000Information : ModuleInformation
    {
        public Module7000Information()
        {
        }

        [CLSCompliant(false)]
        protected Module7000Information(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public string AnalogPcbNumber { get; set; }
        public int ModelNumber { get; set; }
        public string PcbRevision { get; set; }
        public string HardwareRevision { get; set; }
    }
}
