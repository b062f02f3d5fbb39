using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ModuleDetection86xTypes
{
    /// <summary>
    /// Software option of an Ethernet (86x) test set: Remote system control, third party.
    /// Its index is the option's bit in the module's software option memory; its name follows
    /// "SK_" in a saved configuration's list of options.
    /// </summary>
    [Serializable]
    public sealed class OptSKRscThirdParty : ProtocolOptionDescription
    {
        public OptSKRscThirdParty(int index)
            : base("SK-RSC-THIRD-PARTY", "RSC_THIRD_PARTY", "Remote system control, third party", index)
        {
        }
    }
}
