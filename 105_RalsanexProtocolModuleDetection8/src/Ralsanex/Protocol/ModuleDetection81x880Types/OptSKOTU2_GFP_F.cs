using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: OTU2 GFP-F.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKOTU2_GFP_F : ProtocolOptionDescription
    {
        public OptSKOTU2_GFP_F(int index)
            : base("SK-OTU2-GFP-F", "OTU2_GFP_F", "OTU2 GFP-F", index)
        {
        }
    }
}
