using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: Traffic generation, multiple streams.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKTrafficGenMultipleStream : ProtocolOptionDescription
    {
        public OptSKTrafficGenMultipleStream(int index)
            : base("SK-MULTIPLE-STREAMS", "MULTIPLE_STREAMS", "Traffic generation, multiple streams", index)
        {
        }
    }
}
