using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: DS1 FDL.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKDS1_FDL : ProtocolOptionDescription
    {
        public OptSKDS1_FDL(int index)
            : base("SK-DS1-FDL", "DS1_FDL", "DS1 FDL", index)
        {
        }
    }
}
