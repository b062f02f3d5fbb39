using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: Ethernet through mode.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKEthThru : ProtocolOptionDescription
    {
        public OptSKEthThru(int index)
            : base("SK-ETH-THRU", "ETH_THRU", "Ethernet through mode", index)
        {
        }
    }
}
