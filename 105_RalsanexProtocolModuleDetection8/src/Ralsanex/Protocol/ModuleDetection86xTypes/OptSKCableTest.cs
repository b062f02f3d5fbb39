using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: Cable test.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKCableTest : ProtocolOptionDescription
    {
        public OptSKCableTest(int index)
            : base("SK-CABLE-TEST", "CABLE_TEST", "Cable test", index)
        {
        }
    }
}
