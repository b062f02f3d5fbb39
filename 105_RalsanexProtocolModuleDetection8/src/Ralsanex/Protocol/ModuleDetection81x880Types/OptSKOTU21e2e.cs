using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: OTU1e/OTU2e.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKOTU21e2e : ProtocolOptionDescription
    {
        public OptSKOTU21e2e(int index)
            : base("SK-OTU21E2E", "OTU21E2E", "OTU1e/OTU2e", index)
        {
        }
    }
}
