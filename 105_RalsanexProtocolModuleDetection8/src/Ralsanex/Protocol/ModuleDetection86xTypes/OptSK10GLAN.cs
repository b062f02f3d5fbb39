using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: 10G LAN.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSK10GLAN : ProtocolOptionDescription
    {
        public OptSK10GLAN(int index)
            : base("SK-10GLAN", "10GLAN", "10G LAN", index)
        {
        }
    }
}
