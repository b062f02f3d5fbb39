using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.ProductOptions
{
    /// <summary>
    /// Software option of a protocol product's application: the full test report.
    /// Its index is the option's bit in the module's software option memory.
    /// </summary>
    [Serializable]
    public sealed class OptFullReport : ProtocolOptionDescription
    {
        public OptFullReport(int index)
            : base("SK-FULL-REPORT", "FULL_REPORT", "Full report", index)
        {
        }
    }
}
