using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: DS3 FEAC.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKDS3_FEAC : ProtocolOptionDescription
    {
        public OptSKDS3_FEAC(int index)
            : base("SK-DS3-FEAC", "DS3_FEAC", "DS3 FEAC", index)
        {
        }
    }
}
