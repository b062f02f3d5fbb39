using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: 100M optical.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSK100Optical : ProtocolOptionDescription
    {
        public OptSK100Optical(int index)
            : base("SK-100-OPTICAL", "100_OPTICAL", "100M optical", index)
        {
        }
    }
}
