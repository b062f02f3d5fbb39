using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: Traffic generation.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKTrafficGen : ProtocolOptionDescription
    {
        public OptSKTrafficGen(int index)
            : base("SK-TRAFFIC-GEN", "TRAFFIC_GEN", "Traffic generation", index)
        {
        }
    }
}
