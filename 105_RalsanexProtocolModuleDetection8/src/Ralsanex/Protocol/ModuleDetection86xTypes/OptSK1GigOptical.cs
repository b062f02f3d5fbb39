using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: 1G optical.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSK1GigOptical : ProtocolOptionDescription
    {
        public OptSK1GigOptical(int index)
            : base("SK-1GIG-OPTICAL", "1GIG_OPTICAL", "1G optical", index)
        {
        }
    }
}
