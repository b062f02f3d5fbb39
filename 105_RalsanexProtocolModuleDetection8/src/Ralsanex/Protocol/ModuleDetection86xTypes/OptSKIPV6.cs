using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: IPv6.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKIPV6 : ProtocolOptionDescription
    {
        public OptSKIPV6(int index)
            : base("SK-IPV6", "IPV6", "IPv6", index)
        {
        }
    }
}
