using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: Intrusive through mode.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKINTR_THRU : ProtocolOptionDescription
    {
        public OptSKINTR_THRU(int index)
            : base("SK-INTR-THRU", "INTR_THRU", "Intrusive through mode", index)
        {
        }
    }
}
