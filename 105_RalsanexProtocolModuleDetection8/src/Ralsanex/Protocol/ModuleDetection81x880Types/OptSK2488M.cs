using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: 2.5 Gbit/s rate.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSK2488M : ProtocolOptionDescription
    {
        public OptSK2488M(int index)
            : base("SK-2488M", "2488M", "2.5 Gbit/s rate", index)
        {
        }
    }
}
