using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: OTN intrusive through mode.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKOTN_INTR_THRU : ProtocolOptionDescription
    {
        public OptSKOTN_INTR_THRU(int index)
            : base("SK-OTN-INTR-THRU", "OTN_INTR_THRU", "OTN intrusive through mode", index)
        {
        }
    }
}
