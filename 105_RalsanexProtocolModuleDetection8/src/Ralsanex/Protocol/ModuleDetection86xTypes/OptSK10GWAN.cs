using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: 10G WAN.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSK10GWAN : ProtocolOptionDescription
    {
        public OptSK10GWAN(int index)
            : base("SK-10GWAN", "10GWAN", "10G WAN", index)
        {
        }
    }
}
