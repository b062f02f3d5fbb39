using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ProductOptions
{
    /// <summary>
    /// Software option of a protocol product's application: the FTB-1 user interface.
    /// Its index is the option's bit in the module's software option memory.
    /// </summary>
    [Serializable]
    public sealed class OptFtb1UserInterface : ProtocolOptionDescription
    {
        public OptFtb1UserInterface(int index)
            : base("SK-FTB1-UI", "FTB1_UI", "FTB-1 user interface", index)
        {
        }
    }
}
