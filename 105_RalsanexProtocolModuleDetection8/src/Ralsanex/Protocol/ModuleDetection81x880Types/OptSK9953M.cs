using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection81x880Types
{
    /// <summary>
    /// Software option of an FTB-810/810G/880 module: 10 Gbit/s rate.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSK9953M : ProtocolOptionDescription
    {
        public OptSK9953M(int index)
            : base("SK-9953M", "9953M", "10 Gbit/s rate", index)
        {
        }
    }
}
