using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: 1G electrical.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSK1GigElectrical : ProtocolOptionDescription
    {
        public OptSK1GigElectrical(int index)
            : base("SK-1GIG-ELECTRICAL", "1GIG_ELECTRICAL", "1G electrical", index)
        {
        }
    }
}
