using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: OTU1.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKOTU1 : ProtocolOptionDescription
    {
        public OptSKOTU1(int index)
            : base("SK-OTU1", "OTU1", "OTU1", index)
        {
        }
    }
}
