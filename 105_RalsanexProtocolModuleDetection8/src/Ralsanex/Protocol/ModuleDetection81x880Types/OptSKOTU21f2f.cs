using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: OTU1f/OTU2f.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKOTU21f2f : ProtocolOptionDescription
    {
        public OptSKOTU21f2f(int index)
            : base("SK-OTU21F2F", "OTU21F2F", "OTU1f/OTU2f", index)
        {
        }
    }
}
